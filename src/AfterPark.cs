/*
 * Scores a parked car once. On its first Update it gives 30 or 40 coins based on the parking side
 * and the yaw. The coins go to the level tally, the saved total and its own points. It may then
 * trigger the win, and finally it removes itself.
 */
using UnityEngine;

public class AfterPark : MonoBehaviour {
	public string ParkSide;
	bool done;
	public int points;
		void Update()
		{
		// On the right side, a yaw above 180 earns 30 and a yaw below 180 earns 40, so 270 gives
		// 30 and 90 gives 40. A yaw of exactly 180 earns nothing but still marks the car as done.
		// The left side reverses both tests.
		if (ParkSide == "Right" && done == false) {
			if (this.transform.localEulerAngles.y > 180) {
				GameManager._gameManager.coinsnowCollected += 30;
				points += 30;
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 30);
				}
			if (this.transform.localEulerAngles.y < 180) {
				GameManager._gameManager.coinsnowCollected += 40;
				points += 40;
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 40);
				}
			done = true;
			if (GameManager._gameManager.coinsnowCollected >= GameManager._gameManager.Coinstocollect) {
				GameManager._gameManager.GameWinFunction ();
			}
				// Removing the component stops scoring, so no later frame can pay out again.
				Destroy (GetComponent<AfterPark> ());
			}
			if (ParkSide == "Left" && done == false) {
				if (this.transform.localEulerAngles.y < 180) {
				GameManager._gameManager.coinsnowCollected += 30;
				points += 30;
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 30);
				}
				if (this.transform.localEulerAngles.y > 180) {
				GameManager._gameManager.coinsnowCollected += 40;
				points += 40;
				PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 40);
				}
				done = true;
				if (GameManager._gameManager.coinsnowCollected >= GameManager._gameManager.Coinstocollect) {
					GameManager._gameManager.GameWinFunction ();
				}
				Destroy (GetComponent<AfterPark> ());
			}
		}
}

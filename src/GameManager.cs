/*
 * Runs a level through one shared instance reached via _gameManager. It sets the coin target from
 * the saved level, spawns streets on request until a win or loss, fills the progress bar, and
 * swaps the HUD for the win or game-over screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using System;
public class GameManager : MonoBehaviour {
	public static GameManager _gameManager;
	public GameObject[] StreetPrefabs;
	public Transform Playerp;
	public bool HitAnotherCar;
	public GameObject HUDUI;
	public GameObject LevelCompleteUI;
	public GameObject GameOverUI;
	public int CurrentLevelNo;
	public int Coinstocollect;
	public bool gameoverbool;
	public bool gamewinbool;
	public int coinsnowCollected;
	private float lastp;

	[Header("WhileGamePlay")]
	public Transform CurrentSpawnPos;
	public Text CurrentCoinsToEarn;
	public Image CoincCOllectedfill;
	public GameObject HitEffect;
	void Awake()
	{
		// Set in Awake so that other scripts can reach it from their Start and Update.
		_gameManager = this;
	}
	void OnEnable()
	{
		HUDUI.SetActive (true);
		LevelCompleteUI.SetActive (false);
		GameOverUI.SetActive (false);
		CurrentLevelNo = PlayerPrefs.GetInt ("LevelNo");

		// Level 0 needs 50 coins, and level 2 needs 150.
		Coinstocollect = (CurrentLevelNo + 1) * 50;
		CurrentCoinsToEarn.text = Coinstocollect.ToString ();

	}
	void Start(){
	}
	void Update () {
		// The integer counts are cast to float, so 30 of 50 coins fills the bar to 0.6.
		CoincCOllectedfill.fillAmount = (float)coinsnowCollected / Coinstocollect;
		}
	IEnumerator Spawn(Transform trans)
	{
		// No new streets are spawned once the level is won or lost.
		if(gameoverbool==false && gamewinbool==false)
		{
			// Always uses the first prefab, and each copy is named after the incremented spawn
			// count.
			GameObject go = Instantiate (StreetPrefabs [0]);
			go.transform.position = trans.position;
			Variables.prefabspawnned++;
			go.transform.name = Variables.prefabspawnned.ToString ();
		}
		yield return new WaitForSeconds (1);

	}
	public void SpawnCity(Transform trans)
	{
		StartCoroutine (Spawn (trans));
	}
	public void GameOverFunction()
	{
		HUDUI.SetActive (false);
		GameOverUI.SetActive (true);
		this.gameoverbool = true;
		AdManager.instance.showInterstitial ();
	}
	public void GameWinFunction()
	{
		AdManager.instance.showInterstitial ();
		this.gamewinbool = true;
		HUDUI.SetActive (false);
		LevelCompleteUI.SetActive (true);
		// Saved before the reload, so NextButton's reload reads the next level in OnEnable.
		PlayerPrefs.SetInt ("LevelNo",CurrentLevelNo+1);
	}
	public void RestartGame()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
	public void NextButton()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}
	public static IEnumerator WaitAndperform(float time,Action action)
	{
		yield return new WaitForSeconds (time);
		action ();
	}
	public void HomeButton()
	{
		SceneManager.LoadScene ("Home");
	}
}

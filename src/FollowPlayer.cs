/*
 * Holds this object at its starting offset from target. Pressing A drives the police car in and
 * ends the game.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	public Transform target;
	private Vector3 offset;
	public GameObject PoliceCar;
	private float time;
	bool stop;
	void Start () {
		offset = this.transform.position - target.position;
	}

	/// <summary>
	/// This runs after Update, so it tracks the target's position for this frame.
	/// </summary>
	void LateUpdate () {
		this.transform.position = target.position + offset;
		if (Input.GetKeyDown(KeyCode.A))
		{
			this.ShowPoliceCar ();
		}
	}
	public void ShowPoliceCar()
	{
		iTween.MoveTo(this.PoliceCar, iTween.Hash("z", 30, "islocal", true, "easetype", iTween.EaseType.easeOutQuad, "time", 2));
		// Game over comes at 1 second, midway through the 2-second move.
		StartCoroutine (GameManager.WaitAndperform (1, () => {
			GameManager._gameManager.GameOverFunction ();
		}));
	}

}

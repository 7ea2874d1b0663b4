/*
 * On Start, makes this street's SpawnPos the place where GameManager puts the next street.
 */
using UnityEngine;

public class CityPrefab : MonoBehaviour {
	public Transform SpawnPos;
	void Start () {
		GameManager._gameManager.CurrentSpawnPos = SpawnPos;
	}
}

/*
 * Any collider whose tag contains "City" that enters this trigger spawns the next street.
 */
using UnityEngine;

public class Destoyoncollision : MonoBehaviour {
	void OnTriggerEnter(Collider incoming)
	{
		if(incoming.tag.Contains("City"))
		{
			GameManager._gameManager.SpawnCity (GameManager._gameManager.CurrentSpawnPos);
		}
	}
}

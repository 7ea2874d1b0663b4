/*
 * Slides the object along z at Speed units per second, snapping it to (0,0,270) once z reaches 0
 * or less.
 */
using UnityEngine;

public class CityMover : MonoBehaviour {
	public float Speed;
	void Start () {
	
	}

	void Update () {
		if (this.transform.position.z <=0) {
			transform.position = new Vector3 (0,0,270);
			return;
		}
		transform.position += Vector3.forward * Speed * Time.deltaTime;
	}
}

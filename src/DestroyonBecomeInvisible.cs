/*
 * Destroys the parent object once this falls more than 20 units behind the FollowPlayer object
 * along z.
 */
using UnityEngine;

public class DestroyonBecomeInvisible : MonoBehaviour {
	void FixedUpdate()
	{
		if (this.transform.position.z< FindObjectOfType<FollowPlayer>().transform.position.z-20) {
			Destroy (this.transform.parent.gameObject);
						}
	}
}

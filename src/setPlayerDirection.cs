using UnityEngine;

public class SetPlayerDirection : MonoBehaviour {
    public ParkDirection p;
    void OnTriggerEnter(Collider incoming)
    {
        // Sets the direction on the first Player found, not necessarily the one that entered.
        if (incoming.name.Contains("Player"))
        {
            FindObjectOfType<Player>().parkD = p;
        }
    }
}

using UnityEngine;

public class SetPlayerDirection : MonoBehaviour {
    public ParkDirection p;
    void OnTriggerEnter(Collider incoming)
    {
        // Sets the direction on the Player that entered.
        if (incoming.name.Contains("Player"))
        {
            incoming.GetComponent<Player>().parkD = p;
        }
    }
}

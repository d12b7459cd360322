/*
 * When a Player-tagged collider enters this trigger, it moves the Player object to the
 * destination's x and y with z set to 0.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {
	public GameObject teleportdestination;

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Player")
        {
			GameObject player = GameObject.Find("Player");
            player.transform.position = new Vector3(teleportdestination.transform.position.x, teleportdestination.transform.position.y, 0);
        }
    }
}

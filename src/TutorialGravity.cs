/*
 * When a Player-tagged collider enters this trigger, it shows the gravity screen, sets timeScale
 * to 0 and disables the player's controls. The screen starts hidden.
 */
using UnityEngine;

public class TutorialGravity : MonoBehaviour {

	public GameObject gravityScreen;
	private Controls cntrls;
	
	void Start () {
		GameObject player = GameObject.Find("Player");
		cntrls = player.GetComponent<Controls>();
		gravityScreen.SetActive(false);
	}

    void OnTriggerEnter2D (Collider2D other)
    {
		
		if (other.tag == "Player")
        {
			gravityScreen.SetActive(true);
			Time.timeScale = 0;
			cntrls.enabled = false;
        }
    }

}

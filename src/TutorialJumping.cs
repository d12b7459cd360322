/*
 * When a Player-tagged collider enters this trigger, it shows the jumping screen, sets timeScale
 * to 0 and disables the player's controls. The screen starts hidden.
 */
using UnityEngine;

public class TutorialJumping : MonoBehaviour {

	public GameObject jumpingScreen;
	private Controls cntrls;
	
	void Start () {
		GameObject player = GameObject.Find("Player");
		cntrls = player.GetComponent<Controls>();
		jumpingScreen.SetActive(false);
	}

    void OnTriggerEnter2D (Collider2D other)
    {
		
		if (other.tag == "Player")
        {
			jumpingScreen.SetActive(true);
			Time.timeScale = 0;
			cntrls.enabled = false;
        }
    }

}

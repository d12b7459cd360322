/*
 * When a Player-tagged collider enters this trigger, it stops and hides the Player and shows the
 * game-over screen, unless an object named "gameoverScreen(Clone)" already exists. It then submits
 * the saved attempts count to KongregateAPI under "Attempts".
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public GameObject gameoverScreen;
	private int attempts;
	
	void Start () {

		gameoverScreen.SetActive(false);
		attempts = PlayerPrefs.GetInt("attempts");
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
	
		if (other.tag == "Player") 
		{
			GameObject Player = GameObject.Find ("Player");
			Controls playerControls = Player.GetComponent<Controls> ();
			playerControls.Speed = 0;

			if(GameObject.Find("gameoverScreen(Clone)") == null)
			{
				gameoverScreen.SetActive (true);
			}
			SpriteRenderer playerSpriteRenderer = Player.GetComponent<SpriteRenderer> ();
			playerSpriteRenderer.enabled = false;
			// Reads the saved count again, so deaths in this level are sent too.
			attempts = PlayerPrefs.GetInt("attempts");
			KongregateAPI.SubmitData("Attempts", attempts);
		}
	}
}

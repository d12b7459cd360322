/*
 * When a Player-tagged collider enters this trigger, it stops and hides the object named Player,
 * shows the fail screen, and adds one to the saved "attempts" count, which reads as 0 if it was
 * never set.
 */
using UnityEngine;

public class Fail : MonoBehaviour {

	public GameObject failScreen;
	private int attempts;
	

	void Start () 
	{
		failScreen.SetActive(false);
		attempts = PlayerPrefs.GetInt("attempts");
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") 
		{
			GameObject Player = GameObject.Find ("Player");
			Controls playerControls = Player.GetComponent<Controls> ();
			playerControls.Speed = 0;

			SpriteRenderer playerSpriteRenderer = Player.GetComponent<SpriteRenderer> ();
			playerSpriteRenderer.enabled = false;

			failScreen.SetActive (true);

			attempts = attempts + 1;
			PlayerPrefs.SetInt ("attempts", attempts);
		}
	}
}

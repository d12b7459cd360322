/*
 * When a Player-tagged collider enters this trigger, it stops the Player, saves "levelReached5" as
 * 1 so the level select opens level 6, shows the success screen unless "successScreen(Clone)"
 * exists, and hides the sprite.
 */
using UnityEngine;

public class LevelReached5 : MonoBehaviour {

	public GameObject successScreen;

	// Use this for initialization
	void Start () {
		successScreen.SetActive(false);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") 
		{
			GameObject Player = GameObject.Find ("Player");
			Controls playerControls = Player.GetComponent<Controls> ();
			playerControls.Speed = 0;
			
			PlayerPrefs.SetInt("levelReached5", 1);
			if(GameObject.Find("successScreen(Clone)") == null)
			{
				successScreen.SetActive (true);
			}
			SpriteRenderer playerSpriteRenderer = Player.GetComponent<SpriteRenderer> ();
			playerSpriteRenderer.enabled = false;
		}
	}
}

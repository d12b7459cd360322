/*
 * Each frame, pressing X respawns the Player at the spawn point: it restores speed 12, shows the
 * sprite, sets gravity back to 3 (flipping the sprite back if it was -3), hides the fail screen
 * and calls Refresh on every Saw-tagged object. Escape starts a fade-out through the _GM FadeIn,
 * then loads scene 7.
 */
using UnityEngine;
using System.Collections;

public class FailContinue : MonoBehaviour {

	public GameObject spawnpoint;
	public GameObject failScreen;
	public GameObject[] Saws;
		

	// Update is called once per frame
	void Update () 
	{
		// The saw list is rebuilt every frame, so saws that appear or disappear at runtime are
		// included in the reset.
		Saws = GameObject.FindGameObjectsWithTag ("Saw");

		if (Input.GetKeyDown (KeyCode.X)) 
		{
			GameObject Player = GameObject.Find ("Player");
			Player.transform.position = new Vector3 (spawnpoint.transform.position.x, spawnpoint.transform.position.y, 0);

			Controls playerControls = Player.GetComponent<Controls> ();
			playerControls.Speed = 12;

			SpriteRenderer playerSpriteRenderer = Player.GetComponent<SpriteRenderer> ();
			playerSpriteRenderer.enabled = true;

			if (playerControls.GetComponent<Rigidbody2D>().gravityScale == -3) 
			{
				playerControls.Flip();
			}

			playerControls.GetComponent<Rigidbody2D>().gravityScale = 3;

			failScreen.SetActive (false);
			for (int i = 0; i < Saws.Length; i++) 
			{
				SawMove sawMove = Saws[i].GetComponent<SawMove>();
				sawMove.Refresh();
			}
		}
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			StartCoroutine (FadeOut ());
		}
	}
	
	public IEnumerator FadeOut()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (7);
	}
}

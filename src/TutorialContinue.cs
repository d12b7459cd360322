using UnityEngine;

public class TutorialContinue : MonoBehaviour {
	public GameObject jumpingScreen;
	public GameObject gravityScreen;
	// Reference to Controls script so we can disable/enable during tutorial
	private Controls cntrls;
	
	// Use this for initialization
	void Start () {
		// Find returns null if no object is named "Player", which would make the GetComponent call
		// fail.
		GameObject player = GameObject.Find("Player");
		// Search for the Controls script
		cntrls = player.GetComponent<Controls>();
	} // end of Start
	
	// Update is called once per frame
	void Update () {
	// if a key is pressed...
		// Only a key that goes down counts, so a key held into the tip's trigger does not
		// close the tip.
		if(Input.anyKeyDown){
			// disable both tutorial images
			jumpingScreen.SetActive(false);
			gravityScreen.SetActive(false);
			
			// unfreeze time
			Time.timeScale = 1;
			
			// enable the player's movement controls
			cntrls.enabled = true;
		}// end of if any key pressed
	} // end of Update
} // end of TutorialContinue class

/*
 * Listens for keys. X hides the pause screen and restores volume, timeScale and the player's
 * controls. Escape restores the same state, then fades out and loads scene index 7.
 */
using UnityEngine;
using System.Collections;

public class PauseContinue : MonoBehaviour {
	
	public GameObject pauseScreen;

	private GameObject music;
	private AudioSource musicsource;
	private Controls cntrls;

	void Start()
	{
		GameObject music = GameObject.Find("Music");
		GameObject player = GameObject.Find("Player");
		musicsource = music.GetComponent<AudioSource>();
		
		cntrls = player.GetComponent<Controls>();

	}
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.X))
		{
			musicsource.volume = 1f;
			pauseScreen.SetActive(false);
			Time.timeScale = 1;
			cntrls.enabled = true;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			musicsource.volume = 1f;
			// Time must run again before the coroutine, because WaitForSeconds counts scaled time
			// and would never finish at timeScale 0.
			Time.timeScale = 1;
			cntrls.enabled = true;
			StartCoroutine(FadeOut());
		}
	}

	public IEnumerator FadeOut()
	{   
		var gm = GameObject.Find("_GM");
		float fadeTime = gm.GetComponent<FadeIn>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime-2.196f);
		Application.LoadLevelAsync(7);
	}
}

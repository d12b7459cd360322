/*
 * Pauses and resumes play from the Escape key or a click on this object, and swaps its sprite on
 * hover. Pausing drops the Music source to 0.3 volume, shows the pause screen, sets timeScale to 0
 * and disables the player's Controls. Resuming restores volume 1, timeScale 1 and the controls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour {
	public GameObject pauseScreen;
	public GameObject failScreen;
	public GameObject successScreen;
	private GameObject music;
	private GameObject player;

	private AudioSource musicsource;
	private SpriteRenderer sr;
	public Sprite newsprite;
	public Sprite oldsprite;
	private Controls cntrls;

	// Use this for initialization


	void Start () {
		GameObject music = GameObject.Find("Music");
		GameObject player = GameObject.Find("Player");
		musicsource = music.GetComponent<AudioSource>();
		pauseScreen.SetActive(false);

		sr = GetComponent<SpriteRenderer>();

		cntrls = player.GetComponent<Controls>();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape does nothing here while the pause screen shows. Otherwise it pauses from normal
		// play, or runs the resume branch when time is frozen or a fail or success screen is up.
		if (Input.GetKeyDown(KeyCode.Escape) && !pauseScreen.activeSelf)
		{
			if (Time.timeScale == 1 && !failScreen.activeSelf && !successScreen.activeSelf)
			{
				musicsource.volume = 0.3f;
				pauseScreen.SetActive(true);
				Time.timeScale = 0;
				cntrls.enabled = false;
			}
			else 
			{
				musicsource.volume = 1f;
				pauseScreen.SetActive(false);
				Time.timeScale = 1;
				cntrls.enabled = true;
			}
		}
	}

	void OnMouseDown()
	{
		if (Time.timeScale == 1 && !failScreen.activeSelf && !successScreen.activeSelf)
		{
			musicsource.volume = 0.3f;
			pauseScreen.SetActive(true);
			Time.timeScale = 0;
			cntrls.enabled = false;
		}
		else 
		{
			musicsource.volume = 1f;
			pauseScreen.SetActive(false);
			Time.timeScale = 1;
			cntrls.enabled = true;
		}
	}

	void OnMouseOver()
	{
		sr.sprite = newsprite;
	}

	void OnMouseExit()
	{
		sr.sprite = oldsprite;
	}
}

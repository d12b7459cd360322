/*
 * A keyboard menu over six level buttons. The selected button pulses in size, X fades out and
 * loads that button's scene, and the arrow keys move the selection along a fixed chain from 1 to
 * 6. Moving forward needs the previous level's levelReached key to be 1, while moving back is
 * always allowed.
 */
using UnityEngine;
using System.Collections;

public class SelectLevel : MonoBehaviour {

	public Transform Button1;
	public Transform Button2;
	public Transform Button3;
	public Transform Button4;
	public Transform Button5;
	public Transform Button6;

	/// <summary>
	/// Start sets only button1selected, and each move clears the current flag and sets its
	/// neighbour's, so exactly one button is selected at a time.
	/// </summary>
	private bool button1selected;
	private bool button2selected;
	private bool button3selected;
	private bool button4selected;
	private bool button5selected;
	private bool button6selected;

	/// <summary>
	/// Shared by all six buttons; a button is reset to this size when it is deselected, so it does
	/// not stay at a mid-pulse size.
	/// </summary>
	private Vector3 restingScale;

	/// <summary>
	/// Read as ints from PlayerPrefs and stored as floats; a missing key reads 0, which keeps that
	/// forward move locked.
	/// </summary>
	private float levelReached1;
	private float levelReached2;
	private float levelReached3;
	private float levelReached4;
	private float levelReached5;
	
	// Use this for initialization
	void Start () 
	{
		button1selected = true;
		// Button1's scale plus 0.2 per axis, so a scale of 1 gives a resting size of 1.2 for every
		// button.
		restingScale = Button1.transform.localScale + Vector3.one/5;
		levelReached1 = PlayerPrefs.GetInt ("levelReached1");
		levelReached2 = PlayerPrefs.GetInt ("levelReached2");
		levelReached3 = PlayerPrefs.GetInt ("levelReached3");
		levelReached4 = PlayerPrefs.GetInt ("levelReached4");
		levelReached5 = PlayerPrefs.GetInt ("levelReached5");
	}
	
	/// <summary>
	/// The pulse is amplitude * sin(time * 25 / period) / 30 on each axis; with the defaults of 1
	/// and 1, the scale swings ±0.033 around restingScale, about 25 / 2π ≈ 4 cycles per second.
	/// </summary>
	public float amplitude = 1.0f;
	public float period = 1.0f;
	void Update () 
	{
		float theta = Time.timeSinceLevelLoad * 25 / period;
		float distance = amplitude * Mathf.Sin(theta);
		
		if (button1selected == true) 
		{			
			// For example, with a restingScale of 1.2 and a distance of 0.5, the scale becomes 1.2
			// + 0.5 / 30 ≈ 1.217.
			Button1.transform.localScale = restingScale + Vector3.one * distance / 30;

			if (Input.GetKeyDown (KeyCode.X)) 
			{
				StartCoroutine (LoadLevel1());
			}

			if (Input.GetKeyDown (KeyCode.DownArrow)) 
			{
				if (levelReached1 == 1)
				{
					button1selected = false;
					button2selected = true;
					Button1.transform.localScale = restingScale;
				}
			}
		}

		// The blocks run in order from 1 to 6 within a frame, so after a forward move the new
		// button's block also runs in that same frame, while a backward move takes effect on the
		// next frame.
		if (button2selected == true) 
		{
			Button2.transform.localScale = restingScale + Vector3.one * distance / 30;
			if (Input.GetKeyDown (KeyCode.X)) 
			{
				StartCoroutine (LoadLevel2());
			}
			// Up goes back to button 1 with no check, and Right moves forward to 3 once
			// levelReached2 is set.
			if (Input.GetKeyDown (KeyCode.UpArrow)) 
			{
				button2selected = false;
				button1selected = true;
				Button2.transform.localScale = restingScale;
			}
			if (Input.GetKeyDown (KeyCode.RightArrow)) 
			{
				if (levelReached2 == 1)
				{
					button2selected = false;
					button3selected = true;
					Button2.transform.localScale = restingScale;
				}
			}
		}

		if (button3selected == true) 
		{
			Button3.transform.localScale = restingScale + Vector3.one * distance / 30;
			if (Input.GetKeyDown (KeyCode.X)) 
			{
				StartCoroutine (LoadLevel3());
			}
			// From button 3, the forward key is Up (gated by levelReached3), and Left goes back to
			// 2.
			if (Input.GetKeyDown (KeyCode.UpArrow)) 
			{
				if (levelReached3 == 1)
				{
					button3selected = false;
					button4selected = true;
					Button3.transform.localScale = restingScale;
				}
			}
			if (Input.GetKeyDown (KeyCode.LeftArrow)) 
			{
				button3selected = false;
				button2selected = true;
				Button3.transform.localScale = restingScale;
			}
		}

		if (button4selected == true) 
		{
			Button4.transform.localScale = restingScale + Vector3.one * distance / 30;
			if (Input.GetKeyDown (KeyCode.X)) 
			{
				StartCoroutine (LoadLevel4());
			}
			// Down goes back to 3, and Right moves forward to 5 once levelReached4 is set.
			if (Input.GetKeyDown (KeyCode.DownArrow)) 
			{
				button4selected = false;
				button3selected = true;
				Button4.transform.localScale = restingScale;
			}
			if (Input.GetKeyDown (KeyCode.RightArrow)) 
			{
				if (levelReached4 == 1)
				{
					button4selected = false;
					button5selected = true;
					Button4.transform.localScale = restingScale;
				}
			}
		}

		if (button5selected == true) 
		{
			Button5.transform.localScale = restingScale + Vector3.one * distance / 30;
			if (Input.GetKeyDown (KeyCode.X)) 
			{
				StartCoroutine (LoadLevel5());
			}
			if (Input.GetKeyDown (KeyCode.LeftArrow)) 
			{
				button5selected = false;
				button4selected = true;
				Button5.transform.localScale = restingScale;
			}
			// Down moves forward to 6 once levelReached5 is set.
			if (Input.GetKeyDown (KeyCode.DownArrow)) 
			{
				if (levelReached5 == 1)
				{
					button5selected = false;
					button6selected = true;
					Button5.transform.localScale = restingScale;
				}
			}
		}

		if (button6selected == true) 
		{
			Button6.transform.localScale = restingScale + Vector3.one * distance / 30;
			if (Input.GetKeyDown (KeyCode.X)) 
			{
				StartCoroutine (LoadLevel6());
			}
			// Button 6 ends the chain, so its only move is Up back to 5.
			if (Input.GetKeyDown (KeyCode.UpArrow)) 
			{
				button6selected = false;
				button5selected = true;
				Button6.transform.localScale = restingScale;
			}
		}
	}

	/// <summary>
	/// Each LoadLevel coroutine starts a fade-out on the _GM FadeIn, waits the returned fade speed
	/// minus 2.196 seconds (2 - 2.196 = -0.196 at FadeIn's field default), then loads the scene
	/// matching its button number.
	/// </summary>
	public IEnumerator LoadLevel1()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (1);
	}
	
	public IEnumerator LoadLevel2()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (2);
	}
	
	public IEnumerator LoadLevel3()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (3);
	}
	
	public IEnumerator LoadLevel4()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (4);
	}
	
	public IEnumerator LoadLevel5()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (5);
	}
	
	public IEnumerator LoadLevel6()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (6);
	}
}

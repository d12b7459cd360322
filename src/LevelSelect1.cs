/*
 * Clicking this object starts a fade-out through the _GM FadeIn, waits the returned fade speed
 * minus 2.196 seconds, then loads scene 1.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect1 : MonoBehaviour 
{
		
	void OnMouseDown()
	{
		StartCoroutine (LoadLevel1 ());
	}

	public IEnumerator LoadLevel1()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (1);
	}
}

/*
 * Any key press starts a fade-out through the _GM FadeIn, waits the returned fade speed minus
 * 2.196 seconds, then loads scene 7.
 */
using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour {
	

	// Update is called once per frame
	void Update () 
	{

		if (Input.anyKeyDown) 
		{
			StartCoroutine(FadeOut());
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

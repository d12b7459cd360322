/*
 * On X, fades out through the _GM object's FadeIn and loads scene index 7 2.196 seconds before the
 * fade time ends.
 */
using UnityEngine;
using System.Collections;

public class SuccessContinue : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.X))
		{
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

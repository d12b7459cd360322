/*
 * At start, if "levelReached1" is saved as 1, it moves this object to z -1 and the bridge to z 0.
 * An unset key reads as 0 and leaves both where they are. Clicking starts a fade-out through the
 * _GM FadeIn and then loads scene 2.
 */
using UnityEngine;
using System.Collections;

public class LevelSelect2 : MonoBehaviour {

	public Transform bridge;

	private int levelReached1;

	// Use this for initialization
	void Start () {
	
		levelReached1 = PlayerPrefs.GetInt ("levelReached1");
		if (levelReached1 == 1) 
		{
			transform.position = new Vector3 (transform.position.x, transform.position.y, -1);
			bridge.transform.position = new Vector3 (bridge.transform.position.x, bridge.transform.position.y, 0);
		}
	}
	
	void OnMouseDown()
	{
			StartCoroutine (FadeOut ());
	}
	
	public IEnumerator FadeOut()
	{
		GameObject gm = GameObject.Find ("_GM");
		var fadeTime = gm.GetComponent<FadeIn> ().BeginFade (1);
		yield return new WaitForSeconds (fadeTime - 2.196f);
		Application.LoadLevelAsync (2);
	}
}

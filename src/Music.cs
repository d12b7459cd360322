/*
 * Keeps this object alive across scene loads and restarts its AudioSource whenever it stops
 * playing.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	void Update () 
	{
		DontDestroyOnLoad (gameObject);
		if (!GetComponent<AudioSource>().isPlaying) 
		{
			GetComponent<AudioSource>().Play ();
		}
	}
}

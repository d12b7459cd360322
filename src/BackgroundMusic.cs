using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

	private float amp;

	private float[] smooth = new float[2];

	// Use this for initialization
	void Start () {
				for (int i = 0; i < 2; i++) {
						smooth [i] = 0.0f;
				}
		}
	
	// Update is called once per frame
	void Update () {
		GameObject lights = GameObject.Find("lights");
		// The width is 10 plus amp, and amp is written by the audio callback.
		lights.transform.localScale = new Vector3(10 + amp*1,lights.transform.localScale.y,lights.transform.localScale.z);
	}

		/// <summary>
		/// Unity calls this on the audio thread for each buffer. Samples are interleaved, so
		/// stepping by channels reads only the first channel.
		/// </summary>
		void OnAudioFilterRead(float[] data,int channels ) {
				for( var i = 0; i < data.Length; i += channels ) {

						// absolute value (to make sure it's a positive number)
						var intensity = Mathf.Abs(data[i]); 

						// Smoothen values
						// smooth[0] is representing the current intensity of the overall audio
						smooth[0] = 0.01f * intensity + 0.99f * smooth[1];

						// amp is just a variable to get the result into a usable range
						amp = smooth[0] * 7;

						// This is just to remember the value from the last run
						smooth[1] = smooth[0];
				}
		}

	}

/*
 * Draws a full-screen texture on top of the GUI, with an alpha that moves toward 0 or 1 at
 * fadeSpeed per second and is clamped at each end. BeginFade sets the direction, and every level
 * load restarts a fade-in from fully opaque.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public float fadeSpeed = 2f;
	
	private int drawDepth = -1000;
	private float alpha = 1.0f;
	private int fadeDir = -1;

		
	void OnGUI()
		{
				alpha += fadeDir * fadeSpeed * Time.deltaTime;
				alpha = Mathf.Clamp01(alpha);
				
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
				GUI.depth = drawDepth;

				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), fadeOutTexture);
		}

		public float BeginFade (int direction)
		{
				fadeDir = direction;
				return(fadeSpeed);
		}
	
		void OnLevelWasLoaded()
		{
				alpha = 1;
				BeginFade(-1);
		}
}

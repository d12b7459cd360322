/*
 * Pressing M or clicking this object toggles the global AudioListener volume between 1 and 0.
 * Hovering swaps the sprite to newsprite, and moving away restores oldsprite.
 */
using UnityEngine;

public class Mute : MonoBehaviour {

	private SpriteRenderer sr;
	public Sprite newsprite; 
	public Sprite oldsprite;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.M)) 
		{
			// Any volume other than exactly 1 counts as muted, so the toggle sets it to 1.
			if (AudioListener.volume == 1) 
			{
				AudioListener.volume = 0;
			}
			else
			{
				AudioListener.volume = 1;
			}
		}
	}
	
	void OnMouseDown()
	{
		if (AudioListener.volume == 1) 
		{
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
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

/*
 * Clicking this object's collider loads scene 7 immediately, with no fade.
 */
using UnityEngine;

public class GameStartTouch : MonoBehaviour {

	void OnMouseDown () 
	{
		Application.LoadLevelAsync (7);
	}
}

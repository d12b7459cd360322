using UnityEngine;

public class ControlsContinue : MonoBehaviour {

	// Update is called once per frame
	void Update () {
				if (Input.GetKeyDown (KeyCode.X)) 
				{
						// Any X press loads build scene 1 asynchronously.
						Application.LoadLevelAsync(1);
				}
		}
}

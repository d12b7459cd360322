using UnityEngine;

public class BackgroundRotation : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 35 degrees per second about Z, whatever the frame rate.
		transform.Rotate (Vector3.forward * Time.deltaTime * 35);
	}
}

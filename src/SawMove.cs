/*
 * Moves the object back and forth along x at speed units per second between two marker transforms.
 * Refresh puts it back at its starting spot.
 */
using UnityEngine;

public class SawMove : MonoBehaviour {

	public Transform start;
	public Transform end;
	public Vector3 defaultPos;
	bool dirRight = true;

	public float speed = 2.0f;

	// Use this for initialization
	void Start () {
		defaultPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (dirRight)
		{
			transform.Translate(Vector2.right * speed * Time.deltaTime);
		}
		else
		{
			transform.Translate(-Vector2.right * speed * Time.deltaTime);
		}

		// Passing start's x turns it left and passing end's x turns it right, so start must lie
		// right of end.
		if (transform.position.x >= start.position.x)
		{
			dirRight = false;
		}

		if (transform.position.x <= end.position.x)
		{
			dirRight = true;
		}
	}

	public void Refresh()
	{
		transform.position = defaultPos;
		dirRight = true;
	}
}

/*
 * Moves a 2D player to the right at a constant speed. Each physics step checks for ground under
 * groundCheck, and Update reads X to jump and Z to flip gravity. Gravity scale is expected to be
 * exactly 3 or -3, and both the jump direction and the sprite flip follow that sign.
 */
using UnityEngine;

public class Controls : MonoBehaviour {

	public Transform groundCheck;

	private float groundRadius = 1f;

	public LayerMask whatIsGround;

	private bool grounded;

	/// <summary>
	/// Set by a gravity flip and cleared by FixedUpdate whenever ground is detected; while grounded
	/// and reverse are both true, Z is ignored.
	/// </summary>
	private bool reverse;

	public float Speed = 32f;

	public float JumpForce = 700f;

	void FixedUpdate() 
	{
				// Horizontal velocity is overwritten every step, so other scripts stop or restart
				// the player only through Speed.
				GetComponent<Rigidbody2D>().velocity = new Vector2 (1 * Speed, GetComponent<Rigidbody2D>().velocity.y);
				grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround);

				if (grounded == true) {
						reverse = false;
				}
		}

		public void Flip()
		{
				Vector3 theScale = transform.localScale;
				theScale.y *= -1;
				transform.localScale = theScale;
		}
	
		void Update()
		{
				if (grounded && Input.GetKeyDown (KeyCode.X) && GetComponent<Rigidbody2D>().gravityScale == 3) {
						GetComponent<Rigidbody2D>().AddForce (new Vector2 (0, JumpForce));
				}

				if (grounded && Input.GetKeyDown (KeyCode.X) && GetComponent<Rigidbody2D>().gravityScale == -3) {
						GetComponent<Rigidbody2D>().AddForce (new Vector2 (0, -JumpForce));
				}

				if (!grounded || !reverse) {
						if (Input.GetKeyDown (KeyCode.Z) && GetComponent<Rigidbody2D>().gravityScale == 3) {
								GetComponent<Rigidbody2D>().gravityScale = -3;
								reverse = true;
								Flip ();
						}
						else if (Input.GetKeyDown (KeyCode.Z) && GetComponent<Rigidbody2D>().gravityScale == -3) {
								GetComponent<Rigidbody2D>().gravityScale = 3;
								reverse = true;
								Flip ();
						}
				}

		}

	}

/*
 * Pushes a 2D rigidbody along its local right axis, caps speed along that axis, and brakes by
 * scaling its velocity.
 */
using UnityEngine;

public class TankMover : MonoBehaviour {
	public float acceleration;
	public float maxSpeed;
	public float breakingScale;

	public void MoveHorizontally(int direction) {
		Rigidbody2D rigid = GetComponent<Rigidbody2D>();
		rigid.AddForce (transform.right * direction * acceleration * Time.fixedDeltaTime);
		Vector3 projected = Vector3.Project(rigid.velocity, transform.right);
					
		if(projected.magnitude > maxSpeed) {
			Vector2 projected2d = new Vector2(projected.x, projected.y);

			// Only the component along the right axis is clamped to maxSpeed; sideways velocity is
			// kept.
			rigid.velocity = rigid.velocity - projected2d + ( projected2d.normalized * maxSpeed);
		}
	}

	public void ApplyBreaks() {
		Rigidbody2D rigid = GetComponent<Rigidbody2D>();
		// Each call multiplies the velocity, so a scale of 0.9 removes a tenth per call.
		rigid.velocity = rigid.velocity * breakingScale;
	}

}

/*
 * Each thruster casts a ray down its own axis and, if ground is in range, pushes up harder the
 * closer the ground is. Drag stays off from Start until the body drops below parachuteHeight.
 */
using UnityEngine;

public class Bot : MonoBehaviour
{
public float thrusterStrength;
	public float thrusterDistance;
	public float additionalMass;
	public Transform[] thrusters;
	private float tempDrag;
	public float parachuteHeight = 50.0f;


	void Start()
	{
		tempDrag = rigidbody.drag;
		rigidbody.drag = 0.0f;
	}

	void FixedUpdate()
	{
		RaycastHit hit;

		foreach (Transform thruster in thrusters)
		{
			if (Physics.Raycast(thruster.position, -thruster.up, out hit, thrusterDistance))
			{
				Vector3 force;
				// Example: a hit at 2 units with a thrusterDistance of 8 gives 1 - 0.25 = 0.75 of
				// full strength, falling to 0 at the ray's end.
				float distanceAttunation = 1.0f - (hit.distance / thrusterDistance);

				force = thruster.up * thrusterStrength * distanceAttunation;
				force *= Time.deltaTime * (rigidbody.mass + additionalMass);

				rigidbody.AddForceAtPosition(force, thruster.position);
			}
		}

		if (transform.position.y < parachuteHeight)
		{
			rigidbody.drag = tempDrag;
		}
	}
}

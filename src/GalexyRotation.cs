/*
 * Spins the object about z by rotationSpeed degrees each frame; ClockwiseRotate flips the sign.
 */
using UnityEngine;

public class GalexyRotation : MonoBehaviour {

	public float rotationSpeed;
	public bool ClockwiseRotate;
	public void Update() {

		if (ClockwiseRotate)
			transform.Rotate (new Vector3 (0, 0, -rotationSpeed));
		else
			transform.Rotate (new Vector3 (0, 0, rotationSpeed));
	}
}

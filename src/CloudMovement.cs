/*
 * Scrolls a cloud sideways at a fixed height picked by CloudNo, and wraps it back to an off-screen
 * start once it passes the mirrored end point.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour {

	public bool IsMovingLeftToRight;
	public int CloudNo;
	public float Speed;
	private Vector3 StartPosition;
	private Vector3 EndPosition;

	public void Awake(){
		float Y = 0.0f;
		if (CloudNo == 1) {
			Y = 3.25f;
		}else if (CloudNo == 2) {
			Y = 1.25f;
		} else if (CloudNo == 3) {
			Y = -1.25f;
		} else if (CloudNo == 4) {
			Y = -3.25f;
		}

		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer> ();

		// The start sits half a sprite width beyond the entry edge of the view, so the cloud
		// enters fully hidden.
		StartPosition = new Vector3((IsMovingLeftToRight)?-Camera.main.aspect * Camera.main.orthographicSize - spriteRenderer.bounds.size.x/2:Camera.main.aspect * Camera.main.orthographicSize + spriteRenderer.bounds.size.x/2, Y, 7);
		EndPosition = new Vector3(-StartPosition.x, StartPosition.y, StartPosition.z);

		transform.position = StartPosition;

		// The start position only supplies y and z here; x is randomized inside the view, so the
		// cloud is visible from the first frame.
		transform.position = new Vector3 (Random.Range (-Camera.main.aspect * Camera.main.orthographicSize, Camera.main.aspect * Camera.main.orthographicSize), transform.position.y, transform.position.z);

	}

	public void Update() {

		if (IsMovingLeftToRight) {
			// The wrap check runs before the step, so the cloud can pass EndPosition by up to one
			// frame's movement before it resets.
			if (transform.position.x >= EndPosition.x)
				transform.position = StartPosition;
			transform.position = new Vector3 (transform.position.x + Speed * Time.deltaTime, transform.position.y, transform.position.z);
		}
		else {
			if (transform.position.x <= EndPosition.x)
				transform.position = StartPosition;
			transform.position = new Vector3 (transform.position.x - Speed * Time.deltaTime, transform.position.y, transform.position.z);
		}
	}



}

/*
 * Stretches the sprite to span the view width exactly and places it above the top edge. With
 * aspect 0.5 and size 5 the view is 5 wide, so a sprite 2.5 wide gets scale 2.
 */
using UnityEngine;

public class GameUpperCloudSetUP : MonoBehaviour {

	public void Awake() {

		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer> ();
		float Scale = (2 * Camera.main.aspect * Camera.main.orthographicSize) / spriteRenderer.bounds.size.x;
		transform.localScale = new Vector3 (Scale, Scale);

		transform.position = new Vector3 (0, Camera.main.orthographicSize + spriteRenderer.bounds.size.y, transform.position.z);
	}

}

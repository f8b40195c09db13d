/*
 * Gives a pooled projectile a fixed straight velocity each time it is enabled, along its own local
 * up, right, down or left axis.
 */
using UnityEngine;

public class StarBullet : MonoBehaviour {

	public bool UP;
	public bool RIGHT;
	public bool DOWN;
	public bool LEFT;

	public int speed = 5;

	public void OnEnable()
	{
		// Zeroing first leaves the body still if no flag is set. Only the first true flag in UP,
		// RIGHT, DOWN, LEFT order applies.
		GetComponent<Rigidbody2D>().velocity = new Vector2(0 , 0);
		if (UP) {
			GetComponent<Rigidbody2D>().velocity = (transform.up.normalized * speed);
			
		}
		else if (RIGHT) {
			
			GetComponent<Rigidbody2D>().velocity = (transform.right.normalized * speed);
		}
		else if (DOWN) {
			
			GetComponent<Rigidbody2D>().velocity = ((-transform.up).normalized * speed);
		}
		else if (LEFT) {
			
			GetComponent<Rigidbody2D>().velocity = ((-transform.right).normalized * speed);
		}
	}
}

/*
 * Sends trigger colliders tagged "ExplodeStar" back to the shared ObjectPool.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	public void OnTriggerEnter2D(Collider2D other) {

		if (other.tag != "ExplodeStar")
			return;

		ObjectPool.current.PoolObject (other.gameObject);
	}
}

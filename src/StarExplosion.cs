/*
 * Returns its own game object to the shared object pool when DiactivateIt is called.
 */
using UnityEngine;

public class StarExplosion : MonoBehaviour {

	public void DiactivateIt () {
		ObjectPool.current.PoolObject(gameObject);
	}
}

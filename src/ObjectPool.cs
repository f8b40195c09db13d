using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out inactive instances of a prefab, reusing those pooled before instantiating new ones.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public static ObjectPool current;
	private Dictionary<GameObject, GameObject> _prefabof = new Dictionary<GameObject, GameObject>();
	private List<GameObject> _pooled = new List<GameObject>();

	public void Awake () {
		current = this;
	}

	public GameObject GetObject (GameObject prefab) {
		foreach (GameObject obj in _pooled) {
			if (_prefabof[obj] == prefab) {
				_pooled.Remove(obj);
				return obj;
			}
		}
		GameObject created = Instantiate(prefab) as GameObject;
		created.SetActive(false);
		_prefabof[created] = prefab;
		return created;
	}

	public void PoolObject (GameObject obj) {
		obj.SetActive(false);
		if (!_pooled.Contains(obj))
			_pooled.Add(obj);
	}
}

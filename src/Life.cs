using UnityEngine;

/// <summary>
/// Empty component; it has no behaviour beyond existing on its GameObject.
/// </summary>
public class Life : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	}
    
	// Update is called once per frame
	void Update ()
    {
	}
}

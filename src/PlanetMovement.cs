/*
 * Moves a sprite horizontally across the camera view at a fixed height chosen by its lane number,
 * then sends it back to its off-screen start once it passes the far edge. Awake computes start and
 * end points just outside the visible width and places the sprite at a random x. Update then
 * advances it each frame.
 */
using UnityEngine;

public class PlanetMovement : MonoBehaviour {

    public bool IsMovingLeftToRight;
    public int PlanetNo;
    public float Speed;

    private Vector3 StartPosition;
    private Vector3 EndPosition;

    // Use this for initialization
	public void Awake () {
        float yPos = 0;
        // Lanes 1 to 5 map to fixed heights; any other number leaves y at 0.
        if (PlanetNo == 1) yPos = 3.25f;
        else if (PlanetNo == 2) yPos = 1.25f;
        else if (PlanetNo == 3) yPos = 0f;
        else if (PlanetNo == 4) yPos = -1.25f;
        else if (PlanetNo == 5) yPos = -3.25f;

        SpriteRenderer planet = transform.GetComponent<SpriteRenderer>();
        // Half the visible width is aspect times orthographic size, and adding half the sprite
        // width puts it fully off-screen: aspect 0.5, size 5 and width 1 give x = -3 when moving
        // left to right.
        StartPosition = new Vector3(IsMovingLeftToRight ? -(Camera.main.aspect * Camera.main.orthographicSize) - (planet.bounds.size.x / 2) : (Camera.main.aspect * Camera.main.orthographicSize) + (planet.bounds.size.x / 2), yPos, 8f);
        EndPosition = new Vector3(-StartPosition.x, StartPosition.y, StartPosition.z);

        transform.position = StartPosition;

        // Replaces the start x so the sprite first appears somewhere inside the view instead of
        // entering from the edge.
        transform.position = new Vector3(Random.Range(-Camera.main.aspect * Camera.main.orthographicSize, Camera.main.aspect * Camera.main.orthographicSize), transform.position.y, transform.position.z);
	}
	
	// Update is called once per frame
	public void Update () {
        if (IsMovingLeftToRight)
        {
            // Resets to the start point before stepping, so the sprite wraps around once it is
            // beyond the far edge.
            if (transform.position.x >= EndPosition.x)
                transform.position = StartPosition;

            transform.position = new Vector3(transform.position.x + (Speed * Time.deltaTime), transform.position.y, transform.position.z);
        }
        else
        {
            if (transform.position.x <= EndPosition.x)
                transform.position = StartPosition;

            transform.position = new Vector3(transform.position.x - (Speed * Time.deltaTime), transform.position.y, transform.position.z);
        }
	}
}

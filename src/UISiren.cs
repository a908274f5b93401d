/*
 * Every frame, points an arrow from the camera toward a world position and moves this object
 * toward the screen edge in that direction; while the position is on screen, the arrow is hidden
 * instead.
 */
using UnityEngine;

public class UISiren : MonoBehaviour
{
	public Vector3 sirenPos;
	private Vector2 direction;
	public GameObject DirectionArrow;
    
	// Use this for initialization
	void Start () {

    }

	// Update is called once per frame
	void Update()
	{
		direction = (Vector2)sirenPos - (Vector2)Camera.main.transform.position;
        // The on-screen test uses the orthographic half-height vertically and the half-height
        // times the aspect ratio horizontally.
        if (Mathf.Abs(direction.y) < Camera.main.orthographicSize
			&& Mathf.Abs(direction.x) < (float)Screen.width / (float)Screen.height * Camera.main.orthographicSize)
		{
			DirectionArrow.SetActive(false);
			return;
		}
		DirectionArrow.SetActive(true);
		DirectionArrow.transform.rotation = Quaternion.FromToRotation(Vector3.up, direction);
		
		// Scales the direction to the border it crosses first: steeper than the screen diagonal
		// reaches top or bottom at |y| = 320, otherwise a side at |x| = 360 × aspect − 40; e.g. at
		// 16:9 that is about 640 − 40 = 600.
		if (Mathf.Abs(direction.y / direction.x) >= (float)Screen.height / (float)Screen.width)
		{
			direction = direction * Mathf.Abs(320 / direction.y);
		}
		else
		{
			direction = direction * Mathf.Abs ( ( (360 * ((float)Screen.width / (float)Screen.height)) - 40 ) / direction.x);
		}
		
		transform.localPosition = direction;
	}
}

using UnityEngine;

// Scales the camera so that the pixel art is displayed in its native resolution
[ExecuteInEditMode]
public class ScaleCamera : MonoBehaviour {

	// The resolution the pixel art was designed for
	public int targetWidth = 640;
 
	// The PPU of your art assets
	public float pixelsToUnits = 100f;

	void Update () {
		
		// Take the new resolution and work out how much we need to scale the orthographic size to match the original
		int newScreenHeight = Mathf.RoundToInt((float)targetWidth / (float)Screen.width * Screen.height);
 
		// Set the new orthographic size, divide by pixelsToUnits again to display the sprites pixel per pixel
		camera.orthographicSize = newScreenHeight / pixelsToUnits / 2f;
	}
}

using UnityEngine;

/// <summary>
/// Ensures that the orthographic camera maintains a 1-1 world space to pixel ratio.
/// This means that if an image is 256x256, it will appear exactly 1x1 units, or 256x256 pixels
/// in size when the camera's orthographic size is set to half of the screen height.
/// </summary>

[ExecuteInEditMode]
public class PixelDensityCamera : MonoBehaviour
{
	public float pixelsToUnits = 100.0f;
	
	void Update()
	{
		// Example: a 1080-pixel screen at 100 pixels per unit gives size 5.4, so one unit covers
		// 100 pixels.
		GetComponent<Camera>().orthographicSize = Screen.height / pixelsToUnits / 2.0f;
	}
}

/*
 * Toggles the orthographic camera between a normal and a zoomed view, with sizes chosen by screen
 * aspect, and moves the weapon clone selected by swipeX.pozicija for the zoomed view. klik_zoom
 * flips zoom_ratio between 0 and 1 and swaps the button sprite between Z0 and Z1. applyMirror
 * enables the camera's Mirror component unless guicontrol.camOn is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class zoom : MonoBehaviour
{
	public static int zoom_ratio;

	public Sprite Z0;
	public Sprite Z1;
	public static bool zoomed = false;
	public void Start()
	{
		zoomed = false;
		// Aspect bands: 1920x1080 gives 1.78 and size 5, 1280x800 gives 1.6 and size 6, and
		// 1024x768 gives 1.33 and size 7.
		if (Camera.main.aspect >= 1.7)
		{
			Debug.Log("16:9");
			GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 5;

		}
		else if (Camera.main.aspect >= 1.5){
			Debug.Log("16:10");
			GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 6;

		}
		else {
			Debug.Log("4:3");
			GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 7;
		}
		zoom_ratio = 0;
		GetComponentInChildren<Image>().sprite = Z0;
	}
	public void klik_zoom()
	{

		// zoom_ratio only takes 0 or 1: 0 becomes 1, and 1 wraps back to 0.
		zoom_ratio++;

		if (zoom_ratio > 1)
		{
			zoom_ratio = 0;
		}
		switch (zoom_ratio)
		{
		case 0:
			if (Camera.main.aspect >= 1.7)
			{
				Debug.Log("16:9");
				GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 5;

			}
			else if (Camera.main.aspect >= 1.5){
				Debug.Log("16:10");
				GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 6;

			}
			else {
				Debug.Log("4:3");
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
			} 
			applyMirror ();
			// applyMirror runs before this line, so in the unzoomed view the button ends on Z0
			// even when applyMirror has just set Z1.
			GetComponentInChildren<Image> ().sprite = Z0;
			// The clone is found by name, e.g. pozicija 5 looks for "5(Clone)", so an object with
			// that name must exist when zoom is toggled.
			GameObject.Find (swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(0f,0f,0f);
			zoomed = false;
			break;
		case 1:
			if (Camera.main.aspect >= 1.7)
			{
				Debug.Log("16:9");
				GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 3.1f;
				
			}
			else if (Camera.main.aspect >= 1.5){
				Debug.Log("16:10");
				GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 3.6f;
				
			}
			else {
				Debug.Log("4:3");
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 4.1f;
			}
			GetComponentInChildren<Image> ().sprite = Z1;
			// Offsets depend on pozicija; 6 and 9 also replace the aspect-based size with 2.8 and
			// 2.2, whatever the screen shape.
			if (swipeX.pozicija == 3 || swipeX.pozicija==1) {
				GameObject.Find (swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(1.2f,-1.85f,0f);
			} else if (swipeX.pozicija == 5) {
				GameObject.Find (swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(2f,-1.9f,0f);
			} else if (swipeX.pozicija == 6) {
				GameObject.Find (swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(1.8f,-0.3f,0f);
				GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 2.8f;
			} else if (swipeX.pozicija == 9) {
				GameObject.Find (swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(2.7f,-0.45f,0f);
				GameObject.Find ("Main Camera").GetComponent<Camera>().orthographicSize = 2.2f;
			} else if (swipeX.pozicija == 10) {
				
				GameObject.Find (swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(2.4f,-1.05f,0f);
			}
			else{
				
			GameObject.Find (swipeX.pozicija+"(Clone)").transform.localPosition = new Vector3(0.85f,-0.5f,0f);
			}
		// zoomed is set before applyMirror() runs, so applyMirror() sees the final state.
		zoomed = true;
			applyMirror();
			break;
		}
	}
	void applyMirror()
	{
			GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = true;
			// Mirror stays enabled only while guicontrol.camOn is true; when it is false, the
			// button is also given the Z1 sprite.
			if (guicontrol.camOn == false) {
			GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = false;
			GetComponentInChildren<Image> ().sprite = Z1;
			}
	}
	void OnDisable ()
	{
	}
}

/*
 * On enable, sets the main camera's orthographic size from the screen aspect: 5 at 1.7 or wider, 6
 * from 1.5, and 7 below that. A 4:3 screen (1.33) gets 7, which shows more world vertically.
 */
using UnityEngine;

public class cameraAspect : MonoBehaviour {

	void OnEnable () {                                                                               // RESIZING iPad 1,2,3 ,SGS2 - 9.7"   

		if (Camera.main.aspect >= 1.7) {
			// layout for 16:9
			Debug.Log("16:9");
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5; }
		else if (Camera.main.aspect >= 1.5) {
			// layout for 16:10
			Debug.Log("16:10");
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;  }
		else {
			// layout for 4:3
			Debug.Log("4:3");
			GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7; }

	}
	


}

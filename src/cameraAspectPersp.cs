/*
 * On enable, sets the main camera's vertical field of view from the screen aspect: 93 at 1.7 or
 * wider, 98 from 1.5, and 110 below that. For example, 16:10 (1.6) gets 98.
 */
using UnityEngine;

public class cameraAspectPersp : MonoBehaviour {

	void OnEnable () {                                                                               // RESIZING iPad 1,2,3 ,SGS2 - 9.7"   
		
		if (Camera.main.aspect >= 1.7) {
			// layout for 16:9
			Debug.Log("16:9");
			GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView = 93; }
		
		else if (Camera.main.aspect >= 1.5) {
			// layout for 16:10
			Debug.Log("16:10");
			GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView = 98  ;  }
		
		else {
			// layout for 4:3
			Debug.Log("4:3");
			GameObject.Find("Main Camera").GetComponent<Camera>().fieldOfView = 110; }
		
	}
	void Update()
	{
	}

	}

/*
 * Draws _buysetup.isbought and detectSwipe.kupljenaApp as on-screen labels on every GUI pass.
 */
using UnityEngine;

public class checkVariables : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI () {
		GUI.Label(new Rect(50, 210, 100, 100), "isbought je " + _buysetup.isbought);
		GUI.Label(new Rect(50, 250, 100, 100), "kupljenaApp je " + detectSwipe.kupljenaApp);
	}
}

using UnityEngine;
using UnityEngine.UI;

public class toggleBut : MonoBehaviour {

	public GameObject cam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Re-read on each enable, so the toggle shows guicontrol.camOn after being hidden.
	/// </summary>
	void OnEnable(){

	if(guicontrol.camOn){GetComponent<Toggle>().isOn=true;}else{GetComponent<Toggle>().isOn=false;}

	}
}

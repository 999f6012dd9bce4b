using UnityEngine;
using System.Collections;

public class unisti : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Control.stuck is read only here, so setting it later does not cancel the destroy.
		if(!Control.stuck){	
			StartCoroutine("unistime");			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator unistime () {
		yield return new WaitForSeconds(1.5f);
		Destroy(gameObject);

	}

}

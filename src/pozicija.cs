/*
 * Reparents this object under FireHold when it starts.
 */
using UnityEngine;

public class pozicija : MonoBehaviour {

	Transform player;

	void Start () {
		player = GameObject.Find ("FireHold").transform;
		this.transform.parent = player;
    }
	
	void Update () {
	
	}
}

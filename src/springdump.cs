/*
 * Eases the object's local position toward one of four targets picked each frame: targetB while
 * the mouse is held on it and targetA otherwise, or targetZA and targetZB instead while
 * zoom.zoomed is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class springdump : MonoBehaviour {
	public static bool bodyMove;
	public Transform targetA;
	public Transform targetB;
	public Transform targetZA;
	public Transform targetZB;
	public Transform targetMZA;
	public Transform targetMZB;

	private Transform target;
	public float smoothTime = 0.3F;
	private Vector3 velocity = Vector3.zero;

	void OnMouseDown() {
	bodyMove = true;
	}
	void OnMouseUp() {
		bodyMove = false;
	}
	void Start () {
		target = targetA;
	bodyMove = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (bodyMove == true) {
			target = targetB;
			if (zoom.zoomed) {
				target = targetZA; 
			}
		}
		else {
			target = targetA;
			if (zoom.zoomed) {
				target = targetZB; 
			}
		}
        Vector3 point = target.TransformPoint(new Vector3(0, 0, 0));
 
        // velocity must persist between frames for SmoothDamp to stay smooth.
        transform.localPosition = Vector3.SmoothDamp(transform.localPosition, point, ref velocity, smoothTime);
    }
       
   
}

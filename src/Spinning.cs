/*
 * Each frame, unless a click has paused it, eases the object about Z toward guncontrol.metakid
 * minus 60 degrees, using chamber3d.rotateFloat as the Slerp factor.
 */
using UnityEngine;

public class Spinning : MonoBehaviour {

	int rotateChamber;
	bool SpiningBool = true;
	void Update () 
	{
		rotateChamber = guncontrol.metakid - 60;

		if (SpiningBool) 
		{
			rotate ();
		}
	}
	public void rotate()
	{
		var targetRotation = Quaternion.AngleAxis(rotateChamber, Vector3.forward);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, chamber3d.rotateFloat);
	}

	void OnMouseDown()
	{
		SpiningBool = !SpiningBool;
	}
}

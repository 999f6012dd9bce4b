/*
 * Rotates the cylinder about its local x axis toward 51.42 degrees per step of the static pozicija
 * counter, easing each frame by rotateFloat. Plays the Cylindar audio once for every frame in
 * which pozicija has changed.
 */
using UnityEngine;

public class vulcan_cyl : MonoBehaviour
{
	#region VARIABLES
	public static int pozicija;
	public static int pozicija5;
	float circle;
	
	public static float rotateFloat;
	int lastPozicija;
	#endregion VARIABLES
	#region Start


	void Start ()
	{
		rotateFloat = 0.3f;
		pozicija = 0;
		lastPozicija=pozicija;

	}

	#endregion Start

	void Update(){

		if (lastPozicija!=pozicija){
			
			lastPozicija = pozicija;
			pozicijaChanged();
		}


		if (circle>360) 
		{
			circle = 0;
		}

		
	circle = 51.42f*pozicija;
	Quaternion target = Quaternion.AngleAxis(circle, Vector3.right);
	transform.localRotation = Quaternion.Slerp(transform.localRotation, target, rotateFloat);
		
	}

	void pozicijaChanged() {
		GameObject go2 = GameObject.Find("Cylindar"); 
		AudioSource aud=go2.GetComponent<AudioSource>();
		aud.Play();
	}
	
}

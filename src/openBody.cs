/*
 * Rotates the object about Z while the mouse is held on it: horizontal mouse motion moves the
 * target angle zDeg, which is eased toward each physics step and kept within zdegMin and zdegMax.
 */
using UnityEngine;

public class openBody : MonoBehaviour {

	public static bool opened;
	public float speed; 
	public float zdegMax; 
	public float zdegMin; 
	public float lerpSpeed;

	public float zDeg;


	private Quaternion fromRotation;
	private Quaternion toRotation;

	private bool rotate;

	private Animator telo2A;

	void Start () {
		telo2A = GetComponent<Animator> ();
	opened = false;
	}

	void FixedUpdate()
	{

		if (rotate) {

			zDeg -= Input.GetAxis ("Mouse X") * speed;

			fromRotation = transform.rotation;
			toRotation = Quaternion.Euler(0, 0, zDeg);

			if (zdegMax >=zDeg) 
			{
				transform.rotation = Quaternion.Lerp(fromRotation, toRotation, Time.deltaTime * lerpSpeed);
			} else 
			{
				zDeg = zdegMax;
			}
			if (zdegMin <= zDeg) 
			{
				transform.rotation = Quaternion.Lerp(fromRotation, toRotation, Time.deltaTime * lerpSpeed);
			} else 
			{
				zDeg = zdegMin;
			}


		}
	}

	void OnMouseDown() 
	{
		rotate = true;
	}

	void OnMouseUp() 
	{
		rotate = false;

		// Example: with zdegMax 80, releasing at zDeg 40 or more plays Otvarac's otvaracDole and
		// clears opened.
		if (zDeg >= zdegMax/2) 
		{
			GameObject.Find ("Otvarac").GetComponent<Animator> ().Play ("otvaracDole");
		opened = false;
		}
	}
}

/*
 * Turns a mouse swipe over the object into Otvarac and telo2 animations, sounds from Otvarac's
 * AudioSource and steps of vulcan_cyl.pozicija, as chosen by the otvarac or telo2 flag on each
 * instance. The static opened and otv flags are shared, so a down swipe on an otvarac instance
 * that sets opened enables the up, left and right actions on a telo2 instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rotateAngle : MonoBehaviour {

	//u zavisnosti od upotrebe, inspektoru prides true da bi se sa ovim customizovao pas
	public bool otvarac;
	public bool telo2;

	public static bool opened;

	private static bool otv;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private AudioSource zvuk;
	private GameObject otvGO;
	public AudioClip zvukOn;
	public AudioClip zvukOff;
	public AudioClip rotateS;
	public AudioClip rotateL;

	public bool invert;

	private Quaternion originalLocalRotation; 
	private int revS;
	// Use this for initialization
	void Start () {
		otvGO = GameObject.Find("Otvarac");
		zvuk = otvGO.GetComponent<AudioSource> ();
		opened = false;
		otv = false;
	}

	void OnMouseDown() {
		//save began touch 2d point
		firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
	}
	/// <summary>
	/// Closing sequence: when otv is set, otvaracDole plays after 0.18 s and otv is cleared, which
	/// lets the second block run too. That block plays otvaracGore after 0.16 s and otvaracDole
	/// 0.07 s later, and then opened is cleared.
	/// </summary>
	private IEnumerator zatvori()
	{
		if (otv == true) {
			yield return new WaitForSeconds (0.18f);
			GameObject.Find ("Otvarac").GetComponent<Animator> ().speed = 0.65f;
			GameObject.Find ("Otvarac").GetComponent<Animator> ().Play ("otvaracDole");
			zvuk.PlayOneShot (zvukOn);
			otv = false;
		}

		if (otv == false) {
			yield return new WaitForSeconds (0.16f);
			GameObject.Find ("Otvarac").GetComponent<Animator> ().speed = 0.65f;
			GameObject.Find ("Otvarac").GetComponent<Animator> ().Play ("otvaracGore");
			yield return new WaitForSeconds (0.07f);
			zvuk.PlayOneShot (zvukOn);
			GameObject.Find ("Otvarac").GetComponent<Animator> ().Play ("otvaracDole");

			otv = false;


		}
		opened = false;
	}

	/// <summary>
	/// After normalizing, |x| &lt; 0.5 makes the swipe vertical and |y| &lt; 0.5 makes it
	/// horizontal. A swipe of (30, 100) becomes about (0.29, 0.96) and counts as up, while a swipe
	/// at about 45 degrees matches neither.
	/// </summary>
	void OnMouseUp() {		

		//savecurrent touch 2d point
		secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
	
		//create vector from the two points
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
	
		//normalize the 2d vector
		currentSwipe.Normalize();

		//e OVO DOLE JE ZA GORE DOLE
		//swipe upwards
		if(currentSwipe.y > 0 && (currentSwipe.x > -0.5f && currentSwipe.x < 0.5f))
		{
			
			Debug.Log("up swipe");


			if (telo2 && opened) {
				GameObject.Find ("telo2").GetComponent<Animator> ().speed = 0.65f;
	
				GameObject.Find ("telo2").GetComponent<Animator> ().Play ("teloGore");
				StartCoroutine ("zatvori");
			} else if (telo2) {
				zvuk.PlayOneShot (zvukOff);	
			}
			if (otvarac) {
				GameObject.Find ("Otvarac").GetComponent<Animator> ().speed = 0.65f;
				GameObject.Find ("Otvarac").GetComponent<Animator> ().Play ("otvaracDole");
				
				zvuk.PlayOneShot (zvukOn);
				

			}

		}
		//swipe down
		if(currentSwipe.y < 0 && (currentSwipe.x > -0.5f && currentSwipe.x < 0.5f))
		{

				
			Debug.Log("down swipe");

			if (telo2) {

				zvuk.PlayOneShot (zvukOff);
			}
			if (otvarac) 
			{
				GameObject.Find ("Otvarac").GetComponent<Animator> ().speed = 0.65f;
				GameObject.Find ("Otvarac").GetComponent<Animator> ().Play ("otvaracGore");
				zvuk.PlayOneShot (zvukOn);
				// telo2 is lowered only while closed; otv is set on every down swipe, so a later
				// zatvori starts with its otvaracDole step.
				if (opened == false) {
					GameObject.Find ("telo2").GetComponent<Animator> ().speed = 0.65f;
					GameObject.Find ("telo2").GetComponent<Animator> ().Play ("teloDole");
					opened = true;
					otv = true;
				}
				otv = true;

			}
		}
				//e OVO DOLE JE ZA DESNO LEVO
		//swipe left

		if(currentSwipe.x < 0 && (currentSwipe.y > -0.5f && currentSwipe.y < 0.5f))
		{
				
			Debug.Log("KRACI left swipe");
			if (telo2 && opened) {
					revS = 0;
					StartCoroutine ("swipeL");
					zvuk.PlayOneShot (rotateL);
				// A left swipe lowers pozicija by 7: one here and six from swipeL, which steps,
				// waits 0.1 s and restarts itself while revS is below 5.
				vulcan_cyl.pozicija--;

			}

		}

		//swipe right
		if(currentSwipe.x > 0 && (currentSwipe.y > -0.5f && currentSwipe.y < 0.5f))
		{

				
			Debug.Log("right swipe");
			if (telo2 && opened) {
				
					revS = 0;
					StartCoroutine ("swipeR");
					zvuk.PlayOneShot (rotateL);
				vulcan_cyl.pozicija++;
			}
		}
	}
		

	private IEnumerator swipeR()
	{
		vulcan_cyl.pozicija++;
		yield return new WaitForSeconds (0.1f);
		if (revS < 5) {
			StartCoroutine ("swipeR");
			revS++;
		}
	}
	private IEnumerator swipeL()
	{
		vulcan_cyl.pozicija--;
		yield return new WaitForSeconds (0.1f);

		if (revS < 5) {
			StartCoroutine ("swipeL");
			revS++;
		}

	}
}

/*
 * Plays the Kundak object's kundakPreklop animation forward or backward on a mouse swipe and
 * sounds a clip from its AudioSource, with the static done flag recording which end it reached.
 * Vertical swipes act only when Vickers is off. Horizontal ones act in both modes, with directions
 * swapped while Mirror.Ogled is set, and in Vickers mode they also set ruckaOn and the firstRecoil
 * flags of Control_Machine and Control_Machine2.
 */
using UnityEngine;

public class swipeHoriz : MonoBehaviour {

	//swipe variables
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Quaternion originalLocalRotation; 
	//if is vickers
	public bool Vickers;
	private AudioSource zvuk;
	public static bool ruckaOn = false;
	//audio clipovi
	public AudioClip on;
	public AudioClip off;
	public AudioClip onSide;

	//bool da se zna da li je kundak spusten ili okrenut
	public static bool done;
	private GameObject kundakGO;
	private Animation kunPrek;
	// Use this for initialization


	void OnEnable() {
		kundakGO = GameObject.Find ("Kundak");
		kunPrek = kundakGO.GetComponent<Animation> ();
		zvuk = GameObject.Find ("Kundak").GetComponent<AudioSource> ();

	}
	void Start () {
		done = false;

	}
	void OnMouseDown() {
		//save began touch 2d point
		firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);

	}

	/// <summary>
	/// |x| &lt; 0.8 makes a normalized swipe vertical and |y| &lt; 0.5 makes it horizontal. A swipe
	/// between about 30 and 37 degrees from horizontal, such as (0.82, 0.57), matches neither and
	/// does nothing.
	/// </summary>
	void OnMouseUp() {
		// Sounds play at half pitch while _gameControl.slowmo is set.
		if (_gameControl.slowmo) {
			zvuk.pitch = 0.5f;
		} else {
			zvuk.pitch = 1;
		}

		//savecurrent touch 2d point
		secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);


		//create vector from the two points
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

		//normalize the 2d vector
		currentSwipe.Normalize();

		//e OVO DOLE JE ZA GORE DOLE
		//swipe upwards
		if(currentSwipe.y > 0 && (currentSwipe.x > -0.8f && currentSwipe.x < 0.8f) && Vickers == false)
		{

			if (done == false) {
				// Forward runs from normalizedTime 0 at speed 6.7; the reverse path starts at 1
				// with speed -1.8, so it plays back more slowly.
				kunPrek ["kundakPreklop"].normalizedTime = 0f;
				kunPrek ["kundakPreklop"].speed = 6.7f;
				kunPrek.CrossFade ("kundakPreklop");

				done = true;
				zvuk.PlayOneShot (on);
			} else {
				zvuk.PlayOneShot (off);
			}
		}
		//swipe down
		if(currentSwipe.y < 0 && (currentSwipe.x > -0.8f && currentSwipe.x < 0.8f) && Vickers == false)
		{
			if (done == true) {

				kunPrek ["kundakPreklop"].normalizedTime = 1f;
				kunPrek ["kundakPreklop"].speed = -1.8f;
				kunPrek.CrossFade ("kundakPreklop");

				done = false;
				zvuk.PlayOneShot (on);
			} else {
				zvuk.PlayOneShot (off);

			}
		}

		//e OVO DOLE JE ZA DESNO LEVO
		//swipe right

		if(currentSwipe.x > 0 && (currentSwipe.y > -0.5f && currentSwipe.y < 0.5f))
		{

			// Ogled swaps the horizontal directions: right plays forward when it is clear and
			// backward when it is set, and a swipe that would repeat the current end plays off.
			if (Mirror.Ogled == false && done == false) {
				kunPrek ["kundakPreklop"].normalizedTime = 0f;
				kunPrek ["kundakPreklop"].speed = 6.7f;
				kunPrek.CrossFade ("kundakPreklop");

				if (Vickers == false) {
					zvuk.PlayOneShot (on);
				}
				if (Vickers == true) {
					// Vickers mode clears firstRecoil on both controls and sets ruckaOn when
					// playing forward; playing backward reverses both.
					Control_Machine.firstRecoil = false;
					Control_Machine2.firstRecoil = false;
					ruckaOn = true;
					zvuk.PlayOneShot (onSide);
				}
				done = true;

			} else if (Mirror.Ogled == true && done == true) {
				kunPrek ["kundakPreklop"].normalizedTime = 1f;
				kunPrek ["kundakPreklop"].speed = -1.8f;
				kunPrek.CrossFade ("kundakPreklop");
				if (Vickers == false) {
					zvuk.PlayOneShot (on);
				}
				if (Vickers == true) {
					Control_Machine.firstRecoil = true;
					Control_Machine2.firstRecoil = true;
					ruckaOn = false;
					zvuk.PlayOneShot (on);
				}
				done = false;
			} else {
				zvuk.PlayOneShot (off);
			}


		}

		//swipe left
		if(currentSwipe.x < 0 && (currentSwipe.y > -0.5f && currentSwipe.y < 0.5f))
		{
			if (Mirror.Ogled == false && done == true) {
				kunPrek ["kundakPreklop"].normalizedTime = 1f;
				kunPrek ["kundakPreklop"].speed = -1.8f;
				kunPrek.CrossFade ("kundakPreklop");

				if (Vickers == false) {
					zvuk.PlayOneShot (on);
				}
				done = false;
				if (Vickers == true) {
					Control_Machine.firstRecoil = true;
Control_Machine2.firstRecoil = true;
					ruckaOn = false;
zvuk.PlayOneShot (on);
				}

			} else if (Mirror.Ogled == true && done == false) {
				kunPrek ["kundakPreklop"].normalizedTime = 0f;
				kunPrek ["kundakPreklop"].speed = 6.7f;
				kunPrek.CrossFade ("kundakPreklop");
				if (Vickers == false) {
					zvuk.PlayOneShot (on);
				}
				if (Vickers == true) {
					Control_Machine.firstRecoil = false;
					Control_Machine2.firstRecoil = false;
					ruckaOn = true;
					zvuk.PlayOneShot (onSide);
				}
					done = true;

			} else {
				zvuk.PlayOneShot (off);
			}
		}
	}

}

using UnityEngine;

/// <summary>
/// Drives the handle ("kundakPreklop2") through "Rucka" at 1.5x; with Vickers, side swipes set the
/// recoil flags and swipeHoriz.ruckaOn.
/// </summary>
public class swipeHoriz2 : MonoBehaviour {

	//swipe variables
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Quaternion originalLocalRotation; 
	//if is vickers
	public bool Vickers;
	public static bool ruckaOn = false;

	private AudioSource zvuk;
	public AudioClip on;
	public AudioClip off;

	//bool da se zna da li je rucka spustena ili okrenuta
	private bool done;
	private GameObject kundakGO;
	private Animation kunPrek;
	private GameObject ruckaGO;
	private Animation ruckaA;
	// Use this for initialization


	void OnEnable() {
		ruckaGO = GameObject.Find ("Rucka");
		ruckaA = ruckaGO.GetComponent<Animation> ();
		zvuk = GameObject.Find ("Rucka").GetComponent<AudioSource> ();

	}

	void Start () {
		done = false;
		ruckaOn = false;
	}

	void OnMouseDown() {
		//save began touch 2d point
		firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);

	}

	void OnMouseUp() {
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

	
		//e OVO DOLE JE ZA DESNO LEVO
		//swipe right

		if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
		{

				
			Debug.Log("kundakDesno");


			if (done == true) {

				ruckaA ["kundakPreklop2"].normalizedTime = 0f;
				ruckaA ["kundakPreklop2"].speed = 1.5f;
				ruckaA.CrossFade ("kundakPreklop2");

				done = false;
				if (Vickers) {
					Control_Machine.firstRecoil = false;
					Control_Machine2.firstRecoil = false;
					// Writes swipeHoriz.ruckaOn, not this class's own ruckaOn, which only Start
					// resets.
					swipeHoriz.ruckaOn = true;
				}
				zvuk.PlayOneShot (on);
			
			} else {
				zvuk.PlayOneShot (off);

			}


		}

		//swipe left
		if(currentSwipe.x < 0 && (currentSwipe.y > -0.5f && currentSwipe.y < 0.5f))
		{

				
			Debug.Log("kundakLevo");
			if (done == false) {
				ruckaA ["kundakPreklop2"].normalizedTime = 1f;
				ruckaA ["kundakPreklop2"].speed = -1.5f;
				ruckaA.CrossFade ("kundakPreklop2");
				done = true;
				if (Vickers) {
					Control_Machine.firstRecoil = true;
					Control_Machine2.firstRecoil = true;
					swipeHoriz.ruckaOn = false;
				}


				zvuk.PlayOneShot (on);

			} else {
				zvuk.PlayOneShot (off);
			
			}
		}
		//e OVO DOLE JE ZA GORE DOLE
		//swipe upwards
		if(currentSwipe.y > 0 && (currentSwipe.x > -0.82f && currentSwipe.x < 0.82f))
		{

				
			Debug.Log("kundakDesno");
			if (done == false) {
				ruckaA ["kundakPreklop2"].normalizedTime = 1f;
				ruckaA ["kundakPreklop2"].speed = -1.5f;
				ruckaA.CrossFade ("kundakPreklop2");
				done = true;

				zvuk.PlayOneShot (on);
			} else {
				zvuk.PlayOneShot (off);

			}
		}
		//swipe down
		if(currentSwipe.y < 0 && (currentSwipe.x > -0.82f && currentSwipe.x < 0.82f))
		{
			Debug.Log("kundakLevo");
			if (done == true) {

				ruckaA ["kundakPreklop2"].normalizedTime = 0f;
				ruckaA ["kundakPreklop2"].speed = 1.5f;
				ruckaA.CrossFade ("kundakPreklop2");
				done = false;
				zvuk.PlayOneShot (on);
			} else {
				zvuk.PlayOneShot (off);
			}
		}

	}

}

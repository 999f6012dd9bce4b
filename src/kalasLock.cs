using UnityEngine;

public class kalasLock : MonoBehaviour {
	/// <summary>
	/// Selector position flags. Start begins in locked, and each transition clears the old flag and
	/// sets the new one.
	/// </summary>
	private bool locked;
	private bool semi;
	private bool auto;

	/// <summary>
	/// Set on press and cleared by the first transition that runs, so one release moves the
	/// selector at most one step.
	/// </summary>
	private bool down;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private Quaternion originalLocalRotation;
	AudioSource zvuk;
	AudioSource zvukOff;
	public AudioClip on;
	public AudioClip off;

	void OnEnable() {
		// Looked up by name on every enable, so the scene needs objects named "Click" and
		// "kocnica" with an AudioSource.
		zvukOff= GameObject.Find ("Click").GetComponent<AudioSource> ();
		zvuk= GameObject.Find ("kocnica").GetComponent<AudioSource> ();
	}

	void Start(){
		locked=true;
		down = false;
		Control.rafalBo = false;
	}
	void OnMouseDown(){
		firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		down = true;

	}

	void OnMouseUp(){
		secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		
		//create vector from the two points
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		
		//normalize the 2d vector
		currentSwipe.Normalize();
		if (down==true) {
			// After normalizing, |x| < 0.5 keeps only swipes within about 30 degrees of vertical.
			// For example, a drag of (10, 40) becomes (0.24, 0.97) and counts as up. A press with
			// no movement normalizes to zero and matches neither branch.
			if (currentSwipe.y > 0f 
				&& currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
				// Swiping up while locked only plays the off sound, and the position stays the
				// same.
				if (Control_Rifle.kocnicaOn == true && down == true && locked==true) {
					zvuk.PlayOneShot (off);
					down = false;
					Debug.Log ("up swipe");

				}

				// Each block clears down, so moving from semi to auto does not fall through into
				// auto to locked on the same release.
				if (semi==true && down==true) {
					GameObject.Find ("kocnica").GetComponent<Animator> ().speed = 1.7f;
					GameObject.Find ("kocnica").GetComponent<Animator> ().Play ("semi_auto");
					semi = false;
					auto = true;

					Control_Rifle.rafalBo = true;
					zvuk.PlayOneShot (on);
					Debug.Log ("semi_auto");
					down = false;
				}

				// Up from auto reaches locked, turns burst off and sets kocnicaOn.
				if (auto==true &&down==true) {
					GameObject.Find ("kocnica").GetComponent<Animator> ().speed = 1.7f;
					GameObject.Find ("kocnica").GetComponent<Animator> ().Play ("auto_locked");
					down = false;
					auto=false;
					locked = true;
				Control_Rifle.rafalBo = false;
					Control_Rifle.kocnicaOn = true;
					Debug.Log ("auto_locked");
					zvuk.PlayOneShot (on);

				}


			}
			if (currentSwipe.y < 0f 
				&& currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
				// Down from locked also needs kocnicaOn. It moves to auto and turns burst on.
				if (Control_Rifle.kocnicaOn == true && locked==true && down==true) {
					GameObject.Find ("kocnica").GetComponent<Animator> ().speed = 1.7f;
					GameObject.Find ("kocnica").GetComponent<Animator> ().Play ("locked_auto");
					down = false;
					locked=false;
					auto=true;
				Control_Rifle.rafalBo = true;
					Control_Rifle.kocnicaOn = false;
					Debug.Log ("locked_auto");
					zvuk.PlayOneShot (on);
					down = false;

				}

				if (auto==true && down==true) {
					GameObject.Find ("kocnica").GetComponent<Animator> ().speed = 1.7f;
					GameObject.Find ("kocnica").GetComponent<Animator> ().Play ("auto_semi");
					down = false;
					auto=false;
					semi = true;
				Control_Rifle.rafalBo = false;
					Control_Rifle.kocnicaOn = false;
					Debug.Log ("auto_semi");
					zvuk.PlayOneShot (on);
				}

				// Semi is the lowest position, so a further down swipe only plays the off sound.
				if (semi == true && down == true) {
					Debug.Log ("swipe down");
					down = false;
					zvuk.PlayOneShot (off);
				}
			}
		}

	}


}

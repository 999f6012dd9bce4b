/*
 * Reads a drag on this object by keeping the press point from OnMouseDown and comparing it with
 * the release point in OnMouseUp, then changes the weapon's safety or fire selector. With mode4
 * off, a drag only toggles the shared Control.kocnicaOn and Control_Rifle.kocnicaOn flags. With
 * mode4 on, it steps a locked, semi, auto selector held in local flags. Without invert, that
 * selector is also mirrored into f2000_lock and the rafalBo flags. Each change plays an animation
 * on the "kocnica" object and a clip on its AudioSource, and branches that refuse a change play
 * the off clip instead. Update separately sets the global time scale from the slow-motion flag.
 */
using UnityEngine;

public class swipeRotate : MonoBehaviour
{
	/// <summary>
	/// When true, vertical drags step the locked, semi, auto selector and horizontal drags do
	/// nothing; when false, all four directions toggle the safety.
	/// </summary>
	public bool mode4;


	/// <summary>
	/// Selector position used only by the mode4 branches; Start puts it at locked, with semi and
	/// auto false.
	/// </summary>
	bool locked;
	bool semi;
	bool auto;
	/// <summary>
	/// Set by OnMouseDown and cleared by each mode4 step, so the later checks in the same OnMouseUp
	/// see it false and one release moves the selector at most one step.
	/// </summary>
	bool down;

	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	
	AudioSource zvuk;
	AudioSource zvukOff;

	public AudioClip on;
	public AudioClip off;

	/// <summary>
	/// With invert set, the vertical actions swap: outside mode4 an up drag releases the safety and
	/// a down drag engages it, the reverse of the normal mapping.
	/// </summary>
	public bool invert;
	bool invertMiror;
	Quaternion originalLocalRotation;


	void OnEnable()

	{
		// Both AudioSources are looked up by object name whenever the component is enabled, so
		// objects named "Click" and "kocnica" must exist in the scene at that point.
		zvukOff = GameObject.Find("Click").GetComponent<AudioSource>();
		zvuk = GameObject.Find("kocnica").GetComponent<AudioSource>();

	}
	void Start()
	{
		// Static fields keep their values across scene loads, so Start puts the f2000_lock
		// selector, the safety flags and Control.rafalBo back to locked with the safety on.
		f2000_lock.f2000_locked = true;
		f2000_lock.f2000_semi = false;
		f2000_lock.f2000_round = false;
		f2000_lock.f2000_auto = false;

		locked = true;
		semi = false;
		auto = false;

		down = false;
		Control.rafalBo = false;
		Control.kocnicaOn = true;
		Control_Rifle.kocnicaOn = true;

	}
	void OnMouseDown()
	{
		// Runs only for a press on this object's collider; the press point is kept in screen
		// pixels for OnMouseUp.
		firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		down = true;
	}
	// SLOWMO DODAVANJE
	void Update()
	{
		// Writes the global Time.timeScale every frame, so a value set elsewhere lasts at most
		// until this Update runs again; slow motion runs at a quarter speed and halves the
		// selector clip pitch.
		if (_gameControl.slowmo == true) {
			Time.timeScale = 0.25f;
			zvuk.pitch = 0.5f;
		} else {
			zvuk.pitch = 1f;
			Time.timeScale = 1.0f;
		}
	}
	void OnMouseUp()
	{   

		secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		// Normalising keeps only the direction: a drag of (30, 400) pixels becomes about (0.075,
		// 0.997) and counts as up. A press and release at the same point leaves a zero vector,
		// which matches no direction.
		currentSwipe.Normalize();

		//                       INVERT                ZVUKOVI I KRECANJA BUTTONA

		if (down == true) {


			// Vertical drags need |x| < 0.84 and horizontal ones need |y| < 0.5 on the unit
			// vector. These bands cannot overlap, so at most one direction matches, and a drag of
			// about (0.85, 0.53) falls between them and does nothing.
			if (invert == false) {

				if (mode4 == false) {

					// SWIPE UP
					if (currentSwipe.y > 0 && currentSwipe.x > -0.84f && currentSwipe.x < 0.84f) {
						// Up engages the safety in both controllers when either one is off; if
						// both are already on, only the off clip plays.
						if (Control.kocnicaOn == false || Control_Rifle.kocnicaOn == false) {
							Debug.Log("up swipe");
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnicaOff");
							Control.kocnicaOn = true;
							Control_Rifle.kocnicaOn = true;
							zvuk.PlayOneShot(on);
						} else {
							zvuk.PlayOneShot(off);
						}
					}


					//SWIPE DOWN
					if (currentSwipe.y < 0 && currentSwipe.x > -0.84f && currentSwipe.x < 0.84f) {

						// Down releases the safety in both controllers and sets
						// Control_Rifle.rafalBo; Control.rafalBo is left unchanged outside mode4.
						if (Control.kocnicaOn == true || Control_Rifle.kocnicaOn == true) {
							Debug.Log("down swipe");
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnica");
							Control.kocnicaOn = false;
							Control_Rifle.kocnicaOn = false;
							Control_Rifle.rafalBo = true;
							zvuk.PlayOneShot(on);
						} else {
							zvuk.PlayOneShot(off);
						}
					}
				
					//SWIPE LEFT
					if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {

						// Left repeats the up action, and right repeats the down action.
						if (Control.kocnicaOn == false || Control_Rifle.kocnicaOn == false) {
							Debug.Log("left swipe");
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnicaOff");
							Control.kocnicaOn = true;
							Control_Rifle.kocnicaOn = true;
							zvuk.PlayOneShot(on);
						} else {
							zvuk.PlayOneShot(off);
						}
					}

					//SWIPE RIGHT
					if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
						if (Control.kocnicaOn == true || Control_Rifle.kocnicaOn == true) {
							Debug.Log("right swipe");
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnica");
							Control.kocnicaOn = false;
							Control_Rifle.kocnicaOn = false;
							Control_Rifle.rafalBo = true;
							zvuk.PlayOneShot(on);
						} else {
							zvuk.PlayOneShot(off);
						}
					}

				}


				//                    MODE 4    //

				if (mode4 == true) {

					//SWIPE UP

					if (currentSwipe.y > 0 && currentSwipe.x > -0.84f && currentSwipe.x < 0.84f) {
									
						// Mode4 checks run in selector order locked, semi, auto; the step taken
						// clears down, so the checks after it skip on this release.
						if (Control.kocnicaOn == true || Control_Rifle.kocnicaOn == true || f2000_lock.f2000_locked && down == true) {
							if (locked == true && down == true) {
								down = false;
								GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
								GameObject.Find("kocnica").GetComponent<Animator>().Play("locked_semi");
								semi = true;
								Control.rafalBo = false;
								Control.kocnicaOn = false;
								Control_Rifle.kocnicaOn = false;
								Debug.Log("locked_semi");
								zvuk.PlayOneShot(on);
								// f2000_lock mirrors the selector for other scripts: here it moves
								// from locked to semi, and below from semi to auto.
								f2000_lock.f2000_locked = false;
								f2000_lock.f2000_semi = true;
							}
						}


						if (semi == true && down == true) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_auto");
							down = false;
							semi = false;
							auto = true;
							f2000_lock.f2000_semi = false;
							f2000_lock.f2000_auto = true;
							// Entering auto sets both rafalBo flags; the auto to semi step on a
							// down drag clears both again.
							Control.rafalBo = true;
							Control_Rifle.rafalBo = true;
							Debug.Log("semi_auto");
							zvuk.PlayOneShot(on);

						}	

						if (auto == true && down == true) {
							Debug.Log("up swipe");
							zvuk.PlayOneShot(off);
						}

					}

					//SWIPE DOWN

					if (currentSwipe.y < 0 && currentSwipe.x > -0.84f && currentSwipe.x < 0.84f) {

						if (Control.kocnicaOn == true || Control_Rifle.kocnicaOn == true || f2000_lock.f2000_locked) {
							if (locked == true && down == true) {
								Debug.Log("swipe down");;
								down = false;
								zvuk.PlayOneShot(off);
							}

						}

						if (semi == true && down == true) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_locked");
							down = false;
							semi = false;
							auto = false;
							f2000_lock.f2000_semi = false;
							f2000_lock.f2000_locked = true;

							Control.kocnicaOn = true;
							Control_Rifle.kocnicaOn = true;
							Debug.Log("semi_locked");
							zvuk.PlayOneShot(on);
						}
						if (auto == true && down == true) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("auto_semi");
							auto = false;
							down = false;
							semi = true;
							Control.rafalBo = false;
							Control_Rifle.rafalBo = false;
							f2000_lock.f2000_auto = false;
							f2000_lock.f2000_semi = true;
							Debug.Log("auto_semi");
							zvuk.PlayOneShot(on);

						}
						
					}
				}

				//                     MODE 4  END


			} else if (invert == true) {

				// SWIPE UP
				if (currentSwipe.y > 0 && currentSwipe.x > -0.84f && currentSwipe.x < 0.84f) {
					// Outside mode4, up and down trade actions under invert: up releases the
					// safety here, and down engages it below.
					if (mode4 == false) {
						if (Control.kocnicaOn == true || Control_Rifle.kocnicaOn == true) {
							Debug.Log("up swipe");
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnica");
							Control.kocnicaOn = false;
							Control_Rifle.kocnicaOn = false;
							Control_Rifle.rafalBo = true;
							zvuk.PlayOneShot(on);
						} else {
							zvuk.PlayOneShot(off);
						}
					}
					// The inverted mode4 path still advances on up and retreats on down, and it
					// also updates locked. Among the shared flags it tests and writes only
					// Control.kocnicaOn and Control.rafalBo, leaving Control_Rifle and f2000_lock
					// as they are.
					if (mode4 == true) {
						if (Control.kocnicaOn == true && down == true && locked == true) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("locked_semi");
							locked = false;
							semi = true;
							Control.kocnicaOn = false;
							zvuk.Play();
							Debug.Log("lockedFalse");
							down = false;
							zvuk.PlayOneShot(on);
						}
						if (semi == true && down == true) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_auto");
							semi = false;
							auto = true;
							Control.rafalBo = true;
							Debug.Log("semi_auto");
							down = false;
							zvuk.PlayOneShot(on);
						}
						if (auto == true && down == true) {
							zvuk.PlayOneShot(off);
							Debug.Log("autoFalse");
							down = false;
						}
					}
				}
				//SWIPE DOWN
				if (currentSwipe.y < 0 && currentSwipe.x > -0.84f && currentSwipe.x < 0.84f) {
					if (mode4 == false) {
						if (Control.kocnicaOn == false || Control_Rifle.kocnicaOn == false) {
							Debug.Log("down swipe");
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnicaOff");
							Control.kocnicaOn = true;
							Control_Rifle.kocnicaOn = true;
							zvuk.PlayOneShot(on);
						} else {
							zvuk.PlayOneShot(off);
						}
					}
					if (mode4 == true) {
						if (Control.kocnicaOn == true && down == true && locked == true) {
							zvuk.PlayOneShot(off);
							Debug.Log("lockedFalse");
							down = false;
						}
						if (semi == true && down == true) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_locked");
							Control.kocnicaOn = true;
							semi = false;
							locked = true;
							Debug.Log("semi-True");
							down = false;
							zvuk.PlayOneShot(on);
						}
						if (auto == true && down == true) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("auto_semi");
							auto = false;
							semi = true;
							zvuk.PlayOneShot(on);
							Debug.Log("auto-semi");
							down = false;
							Control.rafalBo = false;
						}
					}
				}
				//SWIPE LEFT
				if (mode4 == false && currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {

					// Left still ends with the safety engaged, but the test is reversed from the
					// normal mapping: if either controller is already on it only plays the off
					// clip, so both must be off for a change.
					if (Control.kocnicaOn == true || Control_Rifle.kocnicaOn == true) {
						Debug.Log("left swipe");
						zvuk.PlayOneShot(off);
					} else {
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnicaOff");
						Control.kocnicaOn = true;
						Control_Rifle.kocnicaOn = true;
						zvuk.PlayOneShot(on);
					} 
				}
				//SWIPE RIGHT
				if (mode4 == false && currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
					// Right likewise releases only when both controllers are on; if either is off
					// it plays the off clip.
					if (Control.kocnicaOn == false || Control_Rifle.kocnicaOn == false) {
						Debug.Log("right swipe");
						zvuk.PlayOneShot(off);
					} else {
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.5f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("kocnica");
						Control.kocnicaOn = false;
						Control_Rifle.kocnicaOn = false;
						Control_Rifle.rafalBo = true;
						zvuk.PlayOneShot(on);
					}
				}

			} //invert


		} //down



	}// void OnMouseUp

}

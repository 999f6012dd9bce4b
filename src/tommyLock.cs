/*
 * Steps a rifle fire selector through locked, semi and auto with vertical drags on this object,
 * comparing the press point from OnMouseDown with the release point from OnMouseUp. Up advances
 * one step and down retreats one step, and invert swaps the two. There are no horizontal actions.
 * Apart from clearing Control.rafalBo at start, its shared writes go only to Control_Rifle flags,
 * and each step plays an animation on the "kocnica" object with a clip on its AudioSource.
 */
using UnityEngine;

public class tommyLock : MonoBehaviour
{
	public bool invert;
	bool locked;
	bool semi;
	bool auto;
	bool down;
	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	Quaternion originalLocalRotation;
	AudioSource zvuk;
	public AudioClip on;
	public AudioClip off;




	void OnEnable()
	{
		zvuk = GameObject.Find("kocnica").GetComponent<AudioSource>();
	}
	void Start()
	{
		// The selector starts at locked; semi and auto keep their default false, so exactly one
		// state flag is set.
		locked = true;
		down = false;
		Control.rafalBo = false;
	}
	void OnMouseDown()
	{
		firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		down = true;
	}
	void OnMouseUp()
	{
		// Pitch is chosen at release time, so slow motion halves the pitch of the clip played for
		// this drag.
		if (_gameControl.slowmo == true) {
			zvuk.pitch = 0.5f;
		} else {
			zvuk.pitch = 1f;
		}
		secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
		// Vertical drags need |x| < 0.5 on the normalised vector, so a drag of (0.6, 0.8) matches
		// neither up nor down and is ignored; a zero-length drag is ignored too.
		currentSwipe.Normalize();
		if (down == true) {
			if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
				// Up checks run locked, semi, auto in that order, and each step clears down, so
				// one release moves only one step, e.g. from locked to semi. From locked the step
				// also needs Control_Rifle.kocnicaOn to be true; if it is false, an up drag
				// changes nothing.
				if (Control_Rifle.kocnicaOn == true && down == true) {
					if (Control_Rifle.kocnicaOn == true && locked == true && down == true) {
						if (invert == false) {
							GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
							GameObject.Find("kocnica").GetComponent<Animator>().Play("locked_semi");
							locked = false;
							semi = true;
							Control_Rifle.rafalBo = false;
							Control_Rifle.kocnicaOn = false;
							Debug.Log("locked_semi");
							zvuk.PlayOneShot(on);
							down = false;
						} else {
							down = false;
							zvuk.PlayOneShot(off);
							Debug.Log("up swipe");
						}
					}
				}
				if (semi == true && down == true) {
					if (invert == false) {
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_auto");
						semi = false;
						auto = true;
						Control_Rifle.rafalBo = true;
						zvuk.PlayOneShot(on);
						Debug.Log("semi_auto");
						down = false;

					} else {
						
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_locked");
						down = false;
						semi = false;
						locked = true;
						Control_Rifle.kocnicaOn = true;
						Debug.Log("semi_locked");
						zvuk.PlayOneShot(on);
					}
				}
				if (auto == true && down == true) {
					if (invert == false) {
						down = false;
						zvuk.PlayOneShot(off);
						Debug.Log("up swipe");
					} else {
						
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("auto_semi");
						down = false;
						auto = false;
						semi = true;
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = false;
						Debug.Log("auto_semi");
						zvuk.PlayOneShot(on);
					}
				}
			}// GORE
			// Down checks run in the reverse order auto, semi, locked, so a step such as semi to
			// locked clears down before the locked check and does not also play the off clip.
			if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) {
				if (auto == true && down == true) {
					
					if (invert == false) {
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("auto_semi");
						down = false;
						auto = false;
						semi = true;
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = false;
						Debug.Log("auto_semi");
						zvuk.PlayOneShot(on);
					} else {
						zvuk.PlayOneShot(off);
						Debug.Log("swipe down");
						down = false;
					}
				}
				if (semi == true && down == true) {
					if (invert == false) {
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_locked");
						down = false;
						semi = false;
						locked = true;
						Control_Rifle.kocnicaOn = true;
						Debug.Log("semi_locked");
						zvuk.PlayOneShot(on);
					} else{
						
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("semi_auto");
						semi = false;
						auto = true;
						Control_Rifle.rafalBo = true;
						zvuk.PlayOneShot(on);
						Debug.Log("semi_auto");
						down = false;
					}
				}
				if (locked == true && down == true) {
					if (invert == false) {
						// A normal down drag at locked cannot go lower, but it still sets the
						// safety and clears rafalBo before playing the off clip.
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = true;
						zvuk.PlayOneShot(off);
						Debug.Log("swipe down");
						down = false;
						
					} else {
						GameObject.Find("kocnica").GetComponent<Animator>().speed = 1.9f;
						GameObject.Find("kocnica").GetComponent<Animator>().Play("locked_semi");
						locked = false;
						semi = true;
						Control_Rifle.rafalBo = false;
						Control_Rifle.kocnicaOn = false;
						Debug.Log("locked_semi");
						zvuk.PlayOneShot(on);
						down = false;
					}
				}
			}
		}
	}
}

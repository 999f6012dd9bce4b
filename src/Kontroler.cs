/*
 * Drives a simpler click-operated rifle: a raycast on each left click picks the bolt, hammer,
 * trigger or safety by name. The trigger spawns a "fire" prefab when rounds remain and runs
 * okidacS, which fires only with the bolt closed and the safety off. The bolt toggles open or
 * closed through repetirS, and all of these share a static round count and static flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Kontroler : MonoBehaviour {

	/// <summary>
	/// Static with an initializer, so the count is shared by every instance and Start does not
	/// reset it.
	/// </summary>
	public static int brojmetkova = 1039;
	public int br;

	public GameObject metakCev;
	public GameObject repetirObj;
	public GameObject backTrig;
	public GameObject okidac;
	public GameObject kocnica;

	public static bool repetirOn;
	public static bool kocnicaOn;
	public static bool okidacOn;

	Animator okidacA;
	Animator repetirA;
	Animator backtrigA;
	Animator metakCevA;
	Animator shake;

	void Start()
	{
		repetirA = repetirObj.GetComponent<Animator>();
		okidacA = okidac.GetComponent<Animator>();
		backtrigA = backTrig.GetComponent<Animator>();
		shake = GetComponent<Animator>();
	}

	void Update()
	{
		// The chamber sprite is visible whenever any rounds remain.
		if (brojmetkova > 0) {
			metakCev.GetComponent<SpriteRenderer> ().enabled = true;
		} else {
			metakCev.GetComponent<SpriteRenderer> ().enabled = false;
		}

		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
		
			if (Physics.Raycast (ray, out hit)) 
			{
				if (hit.collider.gameObject.name == repetirObj.name) {
					backtrigA.Play ("backtriger");
					StartCoroutine ("repetirS");
				}
				if (hit.collider.gameObject.name == backTrig.name) {
					StartCoroutine("backtrigS");
				}
				// Playing the stop animation first restarts the trigger animation; the "fire"
				// prefab spawns whenever rounds remain, even when okidacS then refuses to fire.
				if (hit.collider.gameObject.name == okidac.name) {
					okidacA.Play ("okidacstop");
					okidacA.Play ("okidac");
					StartCoroutine ("okidacS");
					okidacOn = true;
					if (brojmetkova > 0) {
						GameObject go = Instantiate (Resources.Load ("fire")) as GameObject;
						go.transform.parent = transform;
					}
				}
				if (hit.collider.gameObject.name == kocnica.name) {
					kocnicaOn = !kocnicaOn;
					if (kocnicaOn == true) {
						kocnica.GetComponent<Animator> ().Play ("kocnica");
					} else {
						kocnica.GetComponent<Animator> ().Play ("kocnicaOff");
					}
				}
			}
		}
	}

	IEnumerator okidacS()
	{
		// Firing only works with the bolt closed and the safety off. A shot takes 0.3 s in total
		// before the case is ejected and the round counted.
		if (repetirOn == false && kocnicaOn == false) {
			if (brojmetkova > 0) {
				StartCoroutine ("backtrigS");
				yield return new WaitForSeconds (0.2f);
				repetirA.Play ("start");
				yield return new WaitForSeconds (0.1f);
				GameObject go = Instantiate (Resources.Load ("caura")) as GameObject;
				go.transform.parent = transform;
				brojmetkova--;
				okidacOn = false;
				shake.Play ("shake");
				repetirA.Play ("repetir");

			} else {
				// With no rounds, the pull only plays the hammer and bolt animations.
				backtrigA.Play ("backtriger");
				repetirA.Play ("start");
			}
		};
	}

	IEnumerator repetirS()
	{
		// Opening with rounds left spawns a "metak" prefab and uses one round; closing spawns a
		// "caura" prefab.
		repetirOn = !repetirOn;
		if (repetirOn == true) {
			
			repetirA.Play ("start");
			if (brojmetkova > 0) {
				GameObject go = Instantiate (Resources.Load ("metak")) as GameObject;
				go.transform.parent = transform;
				brojmetkova--;
			}
		} else {
			GameObject go = Instantiate (Resources.Load ("caura")) as GameObject;
			go.transform.parent = transform;
			repetirA.Play ("repetir");
		}
		yield break;
	}

	IEnumerator backtrigS()
	{
		// The two waits add up to 0.2 s, the same delay okidacS waits before playing the bolt.
		backtrigA.Play ("backtriger");
		yield return new WaitForSeconds (0.05f);
		backtrigA.Play ("backtrigerStop");
		yield return new WaitForSeconds (0.15f);
		backtrigA.Play ("backtriger");
		shake.Play ("iddle");
	}
}

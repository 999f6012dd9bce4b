/*
 * Draggable slide or bolt handle. OnMouseDown stores the pointer offset using only screen x.
 * OnMouseDrag moves the handle horizontally, and Update clamps it between XlockMin and XlockMax.
 * Crossing back past XlockMax sends messages to the object named Telo and, for a sniper, chambers
 * a round or ejects a shell. OnMouseUp restarts the return animation and, via levo/desno, arms
 * Control_Rifle.firstRecoil for the next pull. State is shared through static fields on Control,
 * Control_Rifle and shakeRotate.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]

public class gizmo : MonoBehaviour
{

	AudioSource TrigerAudio;

	public float XlockMin;

	public float XlockMax;

	private Vector3 screenPoint;

	private Vector3 offset;

	private float lockedYPosition;

	public bool machine;

	public bool sniper;

	bool desno;

	bool levo;

	public static bool isOn = false;

	bool sent;

	SpriteRenderer metakCevS;

	Animator repet;

	// Use this for initialization
	void Start ()
	{
		Control.firstRecoil = true;
		Control_Rifle.firstRecoil = true;
		sent = true;
		levo = false;
		desno = false;
		objectB = GameObject.Find ("Telo");
		repet = GetComponent<Animator> ();

		TrigerAudio = GameObject.Find ("Click").GetComponent<AudioSource> ();
		// Needs a grandparent; its x scale (Skala) converts drag positions into local space.
		Parent = this.gameObject.transform.parent.parent.gameObject;

		Skala = Parent.GetComponent<Transform> ().localScale.x;

	}

	GameObject objectB;

	GameObject metakCev;

	GameObject Parent;

	float Skala;


	void Update ()
	{
		// The handle is pinned only when both Control.repetirOn and Control_Rifle.repetirOn are
		// true.
		if (!Control.repetirOn || !Control_Rifle.repetirOn) {
			if (_gameControl.mirror == true) {
				transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x, XlockMin, XlockMax), 0f, 0f);
			} else {
				// Unmirrored, XlockMax is passed as the lower bound and XlockMin as the upper.
				transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x, XlockMax, XlockMin), 0f, 0f);
			}
		} else {
			// Equal bounds pin x exactly at XlockMax.
			transform.localPosition = new Vector3 (Mathf.Clamp (transform.localPosition.x, XlockMax, XlockMax), 0f, 0f);
		}
	}

	void OnMouseDown ()
	{
		if (!guicontrol.settingsBool) {

			if (!Control.stuck) {
				isOn = true;
				
				shakeRotate.rotateFloat = .1f;
				shakeRotate.rotate = 1;
				if (machine) {
					
					shakeRotate.rotate = 0;
				}
				
				// The Animator is stopped so it does not overwrite the dragged position;
				// non-sniper handles re-enable it on release.
				repet.speed = 0;
				GetComponent<Animator> ().enabled = false;	
				
				
				lockedYPosition = 0;
				screenPoint =  Camera.main.WorldToScreenPoint (gameObject.transform.position);
				// Screen y is fixed at 0, so only horizontal pointer movement changes the offset.
				offset = gameObject.transform.localPosition - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, lockedYPosition, screenPoint.z));
				
				
			} else {
				// While Control.stuck is set, a press sends recoil instead of starting a drag.
				objectB = GameObject.Find ("Telo");
				objectB.SendMessage ("recoil");
			}

			if (GameObject.Find ("ruckaDole") != null) {
				GameObject.Find ("ruckaDole").GetComponent<Animator> ().Play ("ruckaUp");
			}
		}

	}

	void OnMouseDrag ()
	{
		
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, lockedYPosition, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		
		if (Skala < 1) {			
			// Dividing by the grandparent scale turns world movement into local units; Skala 0.5
			// turns 1 into 2.
			transform.localPosition = curPosition / (Skala);		
		} else {
			transform.localPosition = curPosition / (Skala);
			Debug.Log ("!!!!!!!!!!!!!!!!");
		}


		if (sniper) {
			if (!sent) {
				// The forward sound fires once past a fifth of XlockMax; sent blocks repeats until
				// the next pull back clears it.
				if (transform.localPosition.x > (XlockMax / 5)) {
					StartCoroutine ("StartSound");
				}
			}
		}

		if (isOn) {
			if ((Control.brojmetkova > 0 && !Control.firstRecoil) || ((Control_Rifle.brojmetkova > 0 && !Control_Rifle.firstRecoil))) {
				if (!_gameControl.ammo) {
					if (!Control_Rifle.zadnjiMetak) {
						objectB.SendMessage ("metakOn");
					}
				} else {
					if (!Control.dugmeOn) {
						objectB.SendMessage ("metakOn");
					}
				}
			}
			// Clearing isOn makes this pull-back block run once per press.
			if (transform.localPosition.x < XlockMax) {
				
				isOn = false;
				levo = true;
				objectB = GameObject.Find ("Telo");
				objectB.SendMessage ("repetirDown");
				objectB.SendMessage ("metakOn");			
				if (GameObject.Find ("release") != null) {
					objectB.SendMessage ("SlideDown");				
				}
				
				if (!sniper) {
					objectB.SendMessage ("repetirReflection");
				} else {

					if (sent) {
						objectB.gameObject.SendMessage ("RepBackSnd");
						sent = false;
					
					}
					
					//stavi metak u cev

					if (!Control_Rifle.firstRecoil && (Control_Rifle.brojmetkova >= 1 )) {
						objectB.SendMessage ("BulletsAnim");
						if (!_gameControl.ammo) {
							Control_Rifle.brojmetkova -= 1;
						}
						Control_Rifle.firstRecoil = true;
						
					} else {					
						// Otherwise a shell is ejected only after a prior release set desno and a
						// shot set shooted.
						if (desno && Control_Rifle.shooted) {
							objectB.SendMessage ("ShellsAnim");
							objectB.SendMessage ("ShellsSnd");								
							desno = false;
							Control_Rifle.shooted = false;
							Control_Rifle.firstRecoil = true;						

						}
					}
					
				}
				
				shakeRotate.rotateFloat = .1f;
				shakeRotate.rotate = 3;
				
				if (machine) {
					shakeRotate.rotate = 1;
				}
				
			}
		}	
	}

	IEnumerator StartSound ()
	{
		yield return new WaitForSeconds (.05f);
		if (sniper) {
			if (!sent) {
				if (transform.localPosition.x > (XlockMax / 5)) {
					objectB.gameObject.SendMessage ("RepFwdSnd");
					sent = true;
				}
			}
		}

	}

	void OnMouseUp ()
	{
		if (!sniper) {
			GetComponent<Animator> ().enabled = true;
			
			if (transform.localPosition.x <= XlockMax) {
				
				repet.speed = .1f;
				repet.Play ("repetir");
				Control.zadnjiMetak = false;
				Debug.Log ("zadnjiMetak je " + Control.zadnjiMetak);
			}
		}

		
		shakeRotate.rotateFloat = .1f;
		shakeRotate.rotate = 0;
		
		// Returning forward after a pull-back arms the next cycle: firstRecoil false lets the next
		// pull chamber or eject.
		if (transform.localPosition.x >= XlockMin) {
			if (levo) {
				Control_Rifle.firstRecoil = false;
				levo = false;
				desno = true;
			}
			
		}
		if (sniper) {
			
			if (Control_Rifle.brojmetkova >= 1) {
				StartCoroutine ("metakShow");
			}
		}

		if (GameObject.Find ("ruckaDole") != null) {
			GameObject.Find ("ruckaDole").GetComponent<Animator> ().Play ("ruckaDown");
		}

		if (!Control.firstRecoil) {
			Control.zadnjiMetak = false;
			Control_Rifle.zadnjiMetak = false;
		}

		if (!Control_Rifle.firstRecoil) {
			Control.zadnjiMetak = false;
			Control_Rifle.zadnjiMetak = false;
			
		}

	}

	IEnumerator metakShow ()
	{
		// The tiny wait defers metakOn to a later frame.
		yield return new WaitForSeconds (.0001f);
		objectB.SendMessage ("metakOn");
	}
		
}

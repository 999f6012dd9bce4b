/*
 * Animates the trigger on press and release. A press that passes the fire check plays the muzzle
 * particles and launch clip, advances vulcan_cyl.pozicija, uses one grenade, shakes the "Telo"
 * body and, after a delay, plays the explosion clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Grenade launcher trigger. A press fires only when rotateAngle.opened is false, the safety is
/// off and a grenade is left; otherwise it plays the Locked clip.
/// </summary>
public class triggerM32 : MonoBehaviour
{
	public static bool trig_clicked = false;
	public AudioClip Launch;
	public AudioClip Explode;
	public AudioClip Locked;

	private Animation anim;
	private AudioSource aud;
	private GameObject hg_go;
	private Animation bta;

	
	void OnEnable ()
	{
		hg_go = GameObject.Find ("Telo");
		bta = hg_go.GetComponent<Animation> ();
		GameObject go = GameObject.Find ("trigger");
		anim = go.GetComponent<Animation> ();
		aud = go.GetComponent<AudioSource> ();
	
	}
	void Start ()
	{
		// Start engages Control.kocnicaOn, so presses play Locked until another script clears it.
		trig_clicked = false;
		Control.kocnicaOn = true;
	}
	/// <summary>
	/// Press and release share the one trigger_back clip: pressing plays it forward from the start
	/// at double speed, and releasing plays it backward from the end.
	/// </summary>
	void trigger_back()
	{
		anim ["trigger_back"].normalizedTime = 0;
		anim ["trigger_back"].speed = 2;
		anim.CrossFade ("trigger_back");
	}
	void trigger_fwd()
	{
		anim ["trigger_back"].normalizedTime = 1;
		anim ["trigger_back"].speed = -2;
		anim.CrossFade ("trigger_back");
	}
	void OnMouseDown()
	{
		trigger_back ();
		Debug.Log("Pucaj !!!");
		if (rotateAngle.opened == false && Control.kocnicaOn == false && M32_bullets.Bullets >= 1) {
			transform.parent.transform.Find ("eff_pucaj").GetComponent<ParticleSystem> ().Play ();
			aud.PlayOneShot (Launch);
			vulcan_cyl.pozicija++;
			// Bullets never goes below zero.
			if (M32_bullets.Bullets >= 1) {
				M32_bullets.Bullets--;
			}
			// WaitForSeconds counts scaled time, so at timeScale 0.25 the explosion comes about
			// 4.4 real seconds after launch instead of 1.1.
			StartCoroutine ("Wait");
			bta ["shake"].normalizedTime = 0f;
			bta ["shake"].speed = 0.7f;
			bta.Play ("shake");

		} else {
			aud.PlayOneShot (Locked);
		}
	}
	IEnumerator Wait() {
		yield return new WaitForSeconds(1.1f);
		aud.PlayOneShot (Explode);
	}
	void OnMouseUp()
	{
		trigger_fwd ();
	}
}

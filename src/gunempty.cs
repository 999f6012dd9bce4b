/*
 * Empties the cylinder when this object is clicked while lockSC.locktrig is set. The click raises
 * guncontrol.emptytrig, plays the gun and empty animations, saves thegame.runonce to PlayerPrefs
 * as 1 or 0, and starts two coroutines. gunwait clears emptytrig after one second, switches the
 * animations and zeroes metakint; shellwait plays one Prazni sound per non-empty slot.
 */
using UnityEngine;
using System.Collections;

public class gunempty : MonoBehaviour {
	public AudioSource Prazni;
	public GameObject gunobj;
	public GameObject emptyobj;
	private Animator anime;
	private Animator anime2;
	/// <summary>
	/// Separate from guncontrol.brojac. It counts shells and only gunwait sets it back to zero.
	/// </summary>
	private int brojac; 

	// Use this for initialization
	void Start () {
		anime = gunobj.GetComponent<Animator> ();
		anime2 = emptyobj.GetComponent<Animator> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		if (lockSC.locktrig) {
			guncontrol.emptytrig = true;
			anime.Play ("gunanime");
			anime2.Play ("emptyanim");
			thegame.runonce = true;
			PlayerPrefs.SetInt ("runonceS", thegame.runonce ? 1 : 0);
			PlayerPrefs.Save ();
			StartCoroutine ("gunwait");
			StartCoroutine ("shellwait");
		}
		else {			
		}
	}

	IEnumerator gunwait()
	{		
		yield return new WaitForSeconds (1);		
		guncontrol.emptytrig = false;
		anime.Play ("gunanime stop");
		anime2.Play ("emptyanim");
		yield return new WaitForSeconds (0.2f);
		anime2.Play ("emptystop");
		guncontrol.metakint = 0;
		brojac = 0;
		Debug.Log("metakint 0");
	}

	IEnumerator shellwait()
	{
		if (guncontrol.bullet1State > 0) {
			brojac += 1;
		}
		if (guncontrol.bullet2State > 0) {
			brojac += 1;
		}
		if (guncontrol.bullet3State > 0) {
			brojac += 1;
		}
		if (guncontrol.bullet4State > 0) {
			brojac += 1;
		}
		if (guncontrol.bullet5State > 0) {
			brojac += 1;
		}
		if (guncontrol.bullet6State > 0) {
			brojac += 1;
		}

		// The loop re-reads brojac on each pass. With six shells, the last sound plays at 0.25 + 6
		// × 0.15 = 1.15 s, before gunwait zeroes brojac at 1.2 s.
		yield return new WaitForSeconds (0.25f);
		for (int i = 0; i < brojac; i++) {
			yield return new WaitForSeconds (0.15f);			
			Prazni.Play ();	
		}

	}
}

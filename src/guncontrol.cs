/*
 * Tracks the chambers of a five- or six-slot cylinder and shows them with sprites, sounds, a
 * screen flash and vibration. Each slot has a static state and four GameObjects whose renderers
 * show it. Other scripts set static trigger flags that Update polls each frame: metakplustrig
 * loads the next empty slot, metakminustrig fires the current one, moontrig refills every slot
 * after a second, and emptytrig clears them in a timed sequence. metakid names the current slot,
 * and ugao loads or fires it depending on fire. All of this state is static, so every instance
 * shares it.
 */
using UnityEngine;
using System.Collections;

public class guncontrol : MonoBehaviour {
	
	/// <summary>
	/// Selects ugao's branch: false loads the current slot and true fires it. metakplus clears it
	/// and metakminus sets it.
	/// </summary>
	public static bool fire = true;
	public static int brojmetkova;
	/// <summary>
	/// Current slot as 60, 120, ... 360 for slots 1 to 6; ugao sends 0 back to 60.
	/// </summary>
	public static int metakid = 60;
	public int metakidint;
	/// <summary>
	/// Shared round counter: each load adds one, moonwait sets it to bulletnumber, emptywait zeroes
	/// it, and flash takes one per shot.
	/// </summary>
	public static  int brojac;
	public static bool barell = true;
	public AudioSource Corak; 
	public AudioSource CorakPrazni; 
	public AudioSource Pucanj; 
	public AudioSource Puni;
	public GameObject metak1;
	public GameObject metak2;
	public GameObject metak3;
	public GameObject metak4;
	public GameObject metak5;
	public GameObject metak6;
	public GameObject buletUsed1;
	public GameObject buletUsed2;
	public GameObject buletUsed3;
	public GameObject buletUsed4;
	public GameObject buletUsed5;
	public GameObject buletUsed6;
	public GameObject bullet1;
	public GameObject bullet2;
	public GameObject bullet3;
	public GameObject bullet4;
	public GameObject bullet5;
	public GameObject bullet6;
	public GameObject shell1;
	public GameObject shell2;
	public GameObject shell3;
	public GameObject shell4;
	public GameObject shell5;
	public GameObject shell6;

	/// <summary>
	/// Per-slot state: 0 empty, 1 loaded, 2 fired. gunempty reads these to count shells.
	/// </summary>
	public static int bullet1State;
	public static int bullet2State;
	public static int bullet3State;
	public static int bullet4State;
	public static int bullet5State;
	public static int bullet6State;
	public static bool trigger;
	public static bool fireend;
	public static int metakint;
	public static bool metakplustrig;
	public static bool metakminustrig;
	public static bool moontrig;
	public static bool emptytrig;
	/// <summary>
	/// Copied from bulletnumberInt in Start; metakwait only advances for the values 5 and 6.
	/// </summary>
	public static int bulletnumber;
	public int bulletnumberInt;

	/// <summary>
	/// Starts with every slot empty and every slot sprite hidden. metakid is not reset here, so it
	/// keeps whatever value the static already held.
	/// </summary>
	void Start () {
		metakint = 0;
		bulletnumber = bulletnumberInt;
		
		metak1.GetComponent<Renderer> ().enabled = false;
		metak2.GetComponent<Renderer> ().enabled = false;
		metak3.GetComponent<Renderer> ().enabled = false;
		metak4.GetComponent<Renderer> ().enabled = false;
		metak5.GetComponent<Renderer> ().enabled = false;
		metak6.GetComponent<Renderer> ().enabled = false;

		buletUsed1.GetComponent<Renderer> ().enabled = false;
		buletUsed2.GetComponent<Renderer> ().enabled = false;
		buletUsed3.GetComponent<Renderer> ().enabled = false;
		buletUsed4.GetComponent<Renderer> ().enabled = false;
		buletUsed5.GetComponent<Renderer> ().enabled = false;
		buletUsed6.GetComponent<Renderer> ().enabled = false;

		bullet1.GetComponent<Renderer> ().enabled = false;
		bullet2.GetComponent<Renderer> ().enabled = false;
		bullet3.GetComponent<Renderer> ().enabled = false;
		bullet4.GetComponent<Renderer> ().enabled = false;
		bullet5.GetComponent<Renderer> ().enabled = false;
		bullet6.GetComponent<Renderer> ().enabled = false;

		shell1.GetComponent<Renderer> ().enabled = false;
		shell2.GetComponent<Renderer> ().enabled = false;
		shell3.GetComponent<Renderer> ().enabled = false;
		shell4.GetComponent<Renderer> ().enabled = false;
		shell5.GetComponent<Renderer> ().enabled = false;
		shell6.GetComponent<Renderer> ().enabled = false;


		bullet1State = 0;
		bullet2State = 0;
		bullet3State = 0;
		bullet4State = 0;
		bullet5State = 0;
		bullet6State = 0;

		barell = false;
	}
	

	void Update () {
		brojmetkova = metakint;
		metakidint = metakid;
		// Nothing in this class clears metakplustrig, so metakplus runs every frame for as long as
		// the flag stays true.
		if (metakplustrig) {
			metakplus ();
		}
		if (metakminustrig) {
			metakminus ();
		}
		if(moontrig){
			moon();
		}
		// gunempty clears emptytrig one second after setting it, so emptywait is restarted every
		// frame during that second and only its first, unwaited step takes effect until then.
		if (emptytrig) {
			empty ();		
		}
	}

	/// <summary>
	/// Acts on the slot named by metakid. When loading finds the slot taken, it moves metakid on by
	/// 60 and calls itself, so it searches forward for an empty slot; slot 6 is used only when
	/// bulletnumberInt is 6, and otherwise the search wraps to 60. The search stops at an empty
	/// slot, and metakwait returns before calling here when no slot is empty.
	/// </summary>
	public void ugao(){
		switch(metakid){

		case 60: 
			if(!fire)
			{
				// Loading shows the slot's shell, metak and bullet sprites, marks the slot 1, and
				// adds one to both metakint and brojac.
				if(bullet1State==0){

					shell1.GetComponent<Renderer>().enabled = true;
					metak1.GetComponent<Renderer>().enabled = true;
					bullet1.GetComponent<Renderer>().enabled = true;
					metak1.GetComponent<SpriteRenderer>().color=new Color(100f,100f,100f);
					bullet1State = 1;
					metakint++;
					brojac++; 
					Puni.Play ();
					vibrate2();
					
				}
				else
				{
					metakid=metakid+60;
					ugao ();
					Debug.Log ("1 metak ++");
				}
			}
			
			// Firing checks state 2 before state 1, so a round fired in this call (1 becomes 2)
			// does not also play Corak. An empty slot plays CorakPrazni and its state stays 0.
			if(fire)
			{
				if(bullet1State==2)
				{
					Corak.Play (); 
				}
				if(bullet1State==1)
				{
					fireend=true;
					metak1.GetComponent<SpriteRenderer>().color=Color.gray;
					buletUsed1.GetComponent<Renderer>().enabled=true;
					bullet1State=2;
					Pucanj.Play ();
					flash();
				}
				if(bullet1State==0)
				{	
					CorakPrazni.Play ();
				}
			}
		

		break;
			
		case 120:
			if(!fire)
			{
				if(bullet2State==0){	
					
					shell2.GetComponent<Renderer>().enabled = true;
					metak2.GetComponent<Renderer>().enabled = true;			
					bullet2.GetComponent<Renderer>().enabled = true;
					metak2.GetComponent<SpriteRenderer>().color=new Color(100f,100f,100f);
					bullet2State = 1;
					metakint++;
					Puni.Play ();
					vibrate2();
					brojac++;
				}
				else
				{
					metakid=metakid+60;
					ugao ();
					Debug.Log ("2 metak ++");
				}
			}
			
			if(fire)
			{
				if(bullet2State==2)
				{
					Corak.Play (); 
				}
				if(bullet2State==1)
				{
					fireend=true;
					metak2.GetComponent<SpriteRenderer>().color=Color.gray;
					buletUsed2.GetComponent<Renderer>().enabled=true;
					bullet2State=2;	
					Pucanj.Play ();
					flash();
					
				}
				if(bullet2State==0)
				{	
					CorakPrazni.Play ();
				}
			}
			break;
			
		case 180: 
			if(!fire)
			{
				if(bullet3State==0){
					
					shell3.GetComponent<Renderer>().enabled = true;
					metak3.GetComponent<Renderer>().enabled = true;			
					bullet3.GetComponent<Renderer>().enabled = true;
					metak3.GetComponent<SpriteRenderer>().color=new Color(100f,100f,100f);
					bullet3State = 1;
					metakint++;
					Puni.Play ();
					vibrate2();
					brojac++;
				}
				else
				{
					metakid=metakid+60;
					ugao ();
					
				}
			}
			if(fire)
			{
				if(bullet3State==2)
				{
					Corak.Play (); 
				}
				if(bullet3State==1)
				{
					fireend=true;
					metak3.GetComponent<SpriteRenderer>().color=Color.gray;
					buletUsed3.GetComponent<Renderer>().enabled=true;
					bullet3State=2;
					Pucanj.Play ();
					flash();
					
				}
				if(bullet3State==0)
				{	
					CorakPrazni.Play ();
				}
			}
			break;
			
		case 240:
			if(!fire)
			{
				if(bullet4State==0){
					
					shell4.GetComponent<Renderer>().enabled = true;
					metak4.GetComponent<Renderer>().enabled = true;			
					bullet4.GetComponent<Renderer>().enabled = true;
					metak4.GetComponent<SpriteRenderer>().color=new Color(100f,100f,100f);
					bullet4State = 1;
					metakint++;
					Puni.Play ();
					vibrate2();
					brojac++;
				}
				else
				{
					metakid=metakid+60;
					ugao ();
					Debug.Log ("4 metak ++");
				}
			}
			
			if(fire)
			{
				if(bullet4State==2)
				{
					Corak.Play (); 
				}
				if(bullet4State==1)
				{
					fireend=true;
					metak4.GetComponent<SpriteRenderer>().color=Color.gray;
					buletUsed4.GetComponent<Renderer>().enabled=true;
					bullet4State=2;
					Pucanj.Play ();
					flash();
					
				}
				if(bullet4State==0)
				{	
					CorakPrazni.Play ();
				}
			}
			break;
			
		case 300:
			if(!fire)
			{
				if(bullet5State==0){
					
					shell5.GetComponent<Renderer>().enabled = true;
					metak5.GetComponent<Renderer>().enabled = true;			
					bullet5.GetComponent<Renderer>().enabled = true;
					metak5.GetComponent<SpriteRenderer>().color=new Color(100f,100f,100f);
					bullet5State = 1;
					metakint++;
					Puni.Play ();
					vibrate2();
					brojac++;
				}
				else
				{
					metakid=metakid+60;
					ugao ();
					Debug.Log ("5 metak ++");
				}
			}
			
			if(fire)
			{
				if(bullet5State==2)
				{
					Corak.Play (); 
				}
				if(bullet5State==1)
				{
					fireend=true;
					metak5.GetComponent<SpriteRenderer>().color=Color.gray;
					buletUsed5.GetComponent<Renderer>().enabled=true;
					bullet5State=2;
					Pucanj.Play ();
					flash();
					
				}
				if(bullet5State==0)
				{	
					CorakPrazni.Play ();
				}
			}
			break;
			
		// Uses the instance field bulletnumberInt, not the static bulletnumber. When it is not 6,
		// this case wraps metakid to 60 and reruns the switch, whether the call is loading or
		// firing.
		case 360:
			
			if(bulletnumberInt==6){
				if(!fire)
				{
					if(bullet6State==0){
						
						shell6.GetComponent<Renderer>().enabled = true;
						metak6.GetComponent<Renderer>().enabled = true;			
						bullet6.GetComponent<Renderer>().enabled = true;
						metak6.GetComponent<SpriteRenderer>().color=new Color(100f,100f,100f);
						bullet6State = 1;
						metakint++;
						Puni.Play ();
						vibrate2();
						brojac++;
					}
					else
					{
						metakid=60;
						ugao ();
						Debug.Log ("6 metak +reset+");
					}
				}
				
				if(fire)
				{
					if(bullet6State==2)
					{
						Corak.Play (); 
					}
					if(bullet6State==1)
					{
						fireend=true;
						metak6.GetComponent<SpriteRenderer>().color=Color.gray;
						buletUsed6.GetComponent<Renderer>().enabled=true;
						bullet6State=2;
						Pucanj.Play ();
						flash();
						
					}
					if(bullet6State==0)
					{	
						CorakPrazni.Play ();
					}
				}
			}
			else{
				metakid=60;
				ugao ();
				Debug.Log (" ++");
			}
			break;
			
		// A zero metakid is treated as slot 1.
		case 0:metakid=60;
			Debug.Log ("0 !?");
			ugao ();
			break;
		}
		

	
	}

	/// <summary>
	/// Switches to loading and restarts metakwait, so calls in quick succession leave only the
	/// latest run active.
	/// </summary>
	public void metakplus(){
		fire = false;
		StopCoroutine ("metakwait");
		StartCoroutine ("metakwait");
	}

	/// <summary>
	/// Waits one frame first. A run that is restarted every frame never gets past this wait, so the
	/// slot advances one frame after metakplus stops being called.
	/// </summary>
	IEnumerator metakwait()
	{
		yield return null;

		// A load with no empty chamber does nothing.
		if (bullet1State != 0 && bullet2State != 0 && bullet3State != 0 && bullet4State != 0 && bullet5State != 0 && (bullet6State != 0 || bulletnumber == 5)) {
			yield break;
		}

		// With five slots, a metakid of 300 (slot 5) or higher wraps to 60; otherwise it advances
		// by 60. Example: from 120, metakid becomes 180 and ugao loads slot 3, or searches on if
		// slot 3 is taken.
		if(bulletnumber==5){
			if(metakid>=300){
				metakid=60;
				ugao ();
				yield break;
			}
			metakid=metakid+60;
			ugao ();
		}

		// With six slots only 360 wraps, so slot 6 takes part.
		if(bulletnumber==6){
			if(metakid>300){
				metakid=60;
				ugao ();
				yield break;
			}
			metakid=metakid+60;
			ugao ();
		}
	}

	/// <summary>
	/// Fires the current slot without moving metakid, but only while lockSC.locktrig is false;
	/// trigger is set and fireend cleared in either case.
	/// </summary>
	public void metakminus(){
		metakminustrig = false;
		trigger = true;
		fireend = false; 
		if (!lockSC.locktrig) {
			fire = true;
			fireend = false;
			backtriger.cock=false;
			ugao ();
		}
	}

	IEnumerator firewait()
	{
		yield return new WaitForSeconds (0.57f);
	}

	public void moon(){
		StartCoroutine ("moonwait");
	}

	/// <summary>
	/// Resets brojac and clears moontrig before the first wait, so Update does not start this
	/// again. After one second it shows every slot as loaded and sets all six states to 1, even on
	/// a five-slot gun.
	/// </summary>
	IEnumerator moonwait()
	{		
		brojac = bulletnumber;
		moontrig = false;
		yield return new WaitForSeconds (1);
		metak1.GetComponent<Renderer> ().enabled = true;
		metak1.GetComponent<SpriteRenderer>().color=Color.white;		
		metak2.GetComponent<Renderer> ().enabled = true;
		metak2.GetComponent<SpriteRenderer>().color=Color.white;
		metak3.GetComponent<Renderer> ().enabled = true;
		metak3.GetComponent<SpriteRenderer>().color=Color.white;
		metak4.GetComponent<Renderer> ().enabled = true;
		metak4.GetComponent<SpriteRenderer>().color=Color.white;
		metak5.GetComponent<Renderer> ().enabled = true;
		metak5.GetComponent<SpriteRenderer>().color=Color.white;
		metak6.GetComponent<Renderer> ().enabled = true;
		metak6.GetComponent<SpriteRenderer>().color=Color.white;
		bullet1.GetComponent<Renderer> ().enabled = true;
		Puni.Play ();
		bullet2.GetComponent<Renderer> ().enabled = true;
		bullet3.GetComponent<Renderer> ().enabled = true;
		bullet4.GetComponent<Renderer> ().enabled = true;
		bullet5.GetComponent<Renderer> ().enabled = true;
		bullet6.GetComponent<Renderer> ().enabled = true;

		shell1.GetComponent<Renderer> ().enabled = true;
		shell2.GetComponent<Renderer> ().enabled = true;
		shell3.GetComponent<Renderer> ().enabled = true;
		shell4.GetComponent<Renderer> ().enabled = true;
		shell5.GetComponent<Renderer> ().enabled = true;
		shell6.GetComponent<Renderer> ().enabled = true;

		// The used-round sprites are shown and then hidden within the same frame, so they end up
		// hidden.
		buletUsed1.GetComponent<Renderer> ().enabled = true;
		buletUsed2.GetComponent<Renderer> ().enabled = true;
		buletUsed3.GetComponent<Renderer> ().enabled = true;
		buletUsed4.GetComponent<Renderer> ().enabled = true;
		buletUsed5.GetComponent<Renderer> ().enabled = true;
		buletUsed6.GetComponent<Renderer> ().enabled = true;

		buletUsed1.GetComponent<Renderer> ().enabled = false;
		buletUsed2.GetComponent<Renderer> ().enabled = false;
		buletUsed3.GetComponent<Renderer> ().enabled = false;
		buletUsed4.GetComponent<Renderer> ().enabled = false;
		buletUsed5.GetComponent<Renderer> ().enabled = false;
		buletUsed6.GetComponent<Renderer> ().enabled = false;
		
		bullet1State = 1;
		bullet2State = 1;
		bullet3State = 1;
		bullet4State = 1;
		bullet5State = 1;
		bullet6State = 1;
		
		barell = false;
	}

	public void empty(){
		StopCoroutine ("emptywait");
		StartCoroutine ("emptywait");		
	}

	/// <summary>
	/// Hides the bullet sprites and zeroes brojac at once, then hides slots 1 to 6 one at a time,
	/// 0.07 s apart. States and shells are reset only after the sixth step, about 0.42 s in.
	/// </summary>
	IEnumerator emptywait()
	{		
		brojac = 0;
		bullet1.GetComponent<Renderer> ().enabled = false;
		bullet2.GetComponent<Renderer> ().enabled = false;
		bullet3.GetComponent<Renderer> ().enabled = false;
		bullet4.GetComponent<Renderer> ().enabled = false;
		bullet5.GetComponent<Renderer> ().enabled = false;
		bullet6.GetComponent<Renderer> ().enabled = false;

		yield return new WaitForSeconds (0.07f);
		metak1.GetComponent<Renderer> ().enabled = false;
		buletUsed1.GetComponent<Renderer> ().enabled = false;

		yield return new WaitForSeconds (0.07f);
		metak2.GetComponent<Renderer> ().enabled = false;
		buletUsed2.GetComponent<Renderer> ().enabled = false;

		yield return new WaitForSeconds (0.07f);
		metak3.GetComponent<Renderer> ().enabled = false;
		buletUsed3.GetComponent<Renderer> ().enabled = false;

		yield return new WaitForSeconds (0.07f);
		metak4.GetComponent<Renderer> ().enabled = false;
		buletUsed4.GetComponent<Renderer> ().enabled = false;

		yield return new WaitForSeconds (0.07f);
		metak5.GetComponent<Renderer> ().enabled = false;
		buletUsed5.GetComponent<Renderer> ().enabled = false;

		yield return new WaitForSeconds (0.07f);
		metak6.GetComponent<Renderer> ().enabled = false;
		buletUsed6.GetComponent<Renderer>().enabled = false;

		bullet1State = 0;
		bullet2State = 0;
		bullet3State = 0;
		bullet4State = 0;
		bullet5State = 0;
		bullet6State = 0;
		
		shell1.GetComponent<Renderer> ().enabled = false;
		shell2.GetComponent<Renderer> ().enabled = false;
		shell3.GetComponent<Renderer> ().enabled = false;
		shell4.GetComponent<Renderer> ().enabled = false;
		shell5.GetComponent<Renderer> ().enabled = false;
		shell6.GetComponent<Renderer> ().enabled = false;
		
		barell = false;
	}

	/// <summary>
	/// Called for each shot, and always takes one from brojac. When _gameControl.ammo is set and
	/// brojac falls below 1, moonwait refills the cylinder. Example: after moonwait sets brojac to
	/// 6, the sixth shot leaves 0, and the refill follows one second later.
	/// </summary>
	public void flash(){

		if (!_gameControl.ammo) {
			brojac -= 1;
		} else {
			brojac -= 1;
			if ((brojac<1)) {
				StartCoroutine ("moonwait");
			}
		}

		if (_gameControl.flash) {
			Debug.Log ("Blic");			
			// Outside the editor, this calls the Java method Flash on the current Android
			// activity; the using blocks dispose of both Java handles after the call.
			if (!Application.isEditor) {
				using (AndroidJavaClass ajc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
					using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject> ("currentActivity"))
						ajo.Call ("Flash", string.Empty);
			}
		}
		
		if (_gameControl.vibrate) {

			Debug.Log ("vib1");

			if (!Application.isEditor) {
				using (AndroidJavaClass ajc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
					using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject> ("currentActivity"))
						ajo.Call ("Vibrate", string.Empty);
			}
		}
	}
	/// <summary>
	/// Uses the same Java call pattern as flash's vibration but passes "2"; ugao calls it on each
	/// load.
	/// </summary>
	public void vibrate2(){
		
		if (_gameControl.vibrate) {

			Debug.Log ("vib2");

			if (!Application.isEditor) {
				using (AndroidJavaClass ajc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
					using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject> ("currentActivity"))
						ajo.Call ("Vibrate", "2");
			}
		}
	}


}

/*
 * Handles the weapon's trigger. While the mouse is over the object and Fire1 is held, OnMouseOver
 * acts at most once per fireRate seconds and calls Pucaj when lock_auto or lock_locked is set.
 * Pucaj shoots only when lock_locked is false and bullets_vul.Bullets is at least one. A shot
 * plays the trigger animation, muzzle particles, shot sound and recoil, advances
 * vulcan_cyl.pozicija and decrements the ammo through the gui_bullets object. The static pressed
 * flag marks the first pass of a press, so the locked sound plays once per press. OnMouseUp clears
 * that flag and returns the trigger.
 */
using UnityEngine;
using System.Collections;

public class trigger_script_vul : MonoBehaviour
{
	#region VARIABLES
	static bool pressed;	
	public static bool trig_clicked = false;
	/// <summary>
	/// Minimum seconds between shots; with 0.15, a held button that fires at t=2.00 can next fire
	/// only after t=2.15.
	/// </summary>
	public float fireRate = 0.15f;
	private float nextFire;
	public Transform lock_006_silencer_1;
	bool opalio_cekaj = false;
	bool opalio_single_ne_pucaj_vise = false;
	public AudioClip GunShot;
	public AudioClip Shells_falls;
	public AudioClip Locked;
	public AudioClip minigun_end;
	public AudioClip minigun_working;

	Animation anim;
	AudioSource aud;

	Transform player;
	GameObject hg_go;
	Animation bta;
	#endregion VARIABLES
	#region Start

void OnEnable(){

  

	hg_go = GameObject.Find("Telo"); 
	bta = hg_go.GetComponent<Animation>();


	GameObject go = GameObject.Find("trigger");
	anim = go.GetComponent<Animation>();
	aud = go.GetComponent<AudioSource>();

}

	void Start ()
	{

		trig_clicked = false;
		opalio_cekaj=false;
	}

	#endregion Start
	void trigger_back()
	{
		anim["trigger_back"].normalizedTime = 0;  
		anim["trigger_back"].speed = 2;
		anim.CrossFade("trigger_back");
	}

	/// <summary>
	/// Plays the same clip backwards from its end at speed -2, returning the trigger to rest.
	/// </summary>
	void trigger_fwd()
	{
		anim["trigger_back"].normalizedTime = 1;  
		anim["trigger_back"].speed = -2;
		anim.CrossFade("trigger_back");
	}

	void OnMouseOver() {

		// Time.time > nextFire gates the whole block, so both the locked sound and the shot are
		// rate-limited.
		if ((Input.GetButton ("Fire1") && Time.time > nextFire)) {
			nextFire = Time.time + fireRate;
			if (pressed==false){
				pressed=true;

				anim["trigger_back"].normalizedTime = 0;
				anim["trigger_back"].speed = 2;
				anim.CrossFade("trigger_back");
				
				

		

				if (clip_script_vul.clip==false) 
				{
					aud.PlayOneShot(Locked);
				}
				
				
				if (bullets_vul.Bullets==0) { 
					aud.PlayOneShot(Locked);
				}
				

				

			} 
				if (lock_script_vul.lock_auto == true || lock_script_vul.lock_locked == true) {// AUTO
												
												Pucaj ();
					}
		} //KRAJ  fire TIME BOJA
	}


	void Pucaj(){
		
		if (opalio_cekaj==true){
		
		
		} else
		{
			
			
			Debug.Log ("Pucaj !!!");
			
			opalio_cekaj = true;
			
			
				if (lock_script_vul.lock_locked==false )
			{
				if (bullets_vul.Bullets>=1) { 
					
					anim.Play ( "trigger_back" );
					
									
					
					transform.parent.transform.Find ("eff_pucaj").GetComponent<ParticleSystem> ().Play ();
					
					aud.PlayOneShot(GunShot);
					
					vulcan_cyl.pozicija++;
										
					StartCoroutine( Shells() );
										
					bta["Vulcan_recoil"].normalizedTime = 0;  
					bta["Vulcan_recoil"].speed = 1.5f;
					bta.Play("Vulcan_recoil");
					
					StartCoroutine("WaitShells");
					
					GameObject go1 = GameObject.Find("gui_bullets");
					bullets_vul bullets=(bullets_vul)go1.GetComponent(typeof(bullets_vul));
					
					bullets.dec_bulets();
					
					
				} // Bullets>=1
				
			} // kraj AUTO if
			
			if (pressed==false){
				pressed=true;
				
				
				if (clip_script_vul.clip==false) 
				{
					trigger_back();
					aud.PlayOneShot(Locked);
				}
				
				
				if (bullets_vul.Bullets==0) { 
					trigger_back();
					aud.PlayOneShot(Locked);
				}
				
			} // kraj pressed==false
			
			
			opalio_cekaj=false;
			
			
		} //kraj mozda
	} //klik

	void OnMouseUp()
	{

		//AUTO PART

		trigger_fwd();
		
		pressed=false;
		opalio_single_ne_pucaj_vise = false;
		
		if (lock_script_vul.lock_auto==true){ //AUTO
			//WEAPON ANIM

			trigger_fwd();
			
		}

	}






	IEnumerator WaitShells(){
		yield return new WaitForSeconds(0.022f); 

	}


	IEnumerator Caure(){
		
		player = GameObject .Find ("Caure").transform;
		GameObject go2 = (GameObject)GameObject.Instantiate(Resources.Load ("Prefab/ShellAnimHold"),player.transform.position, Quaternion.identity);
		go2.transform.parent = player;
		go2.transform.localScale = new Vector3(1,1,1);
		
		// Random.Range with int arguments excludes the upper bound, so caura is 1 to 5 and the
		// default case is never reached.
		int caura = Random.Range(1, 6);
		
		switch (caura) {
			
		case 1:
			Debug.Log ("1");
			
			break;
		case 2:
			Debug.Log ("2");
			
			break;
		case 3:
			Debug.Log ("3");
			
			break;
		case 4:
			Debug.Log ("4");
			break;
			
		case 5:
			Debug.Log ("5");
			break;
			
		default:
			Debug.Log ("def");
			break;
		}
		
			
			yield return new WaitForSeconds(.01f);
	}


	/// <summary>
	/// Plays the shell-falling sound 1.3 s after the shot, independently of the fire rate.
	/// </summary>
	IEnumerator Shells(){
		
		yield return new WaitForSeconds(1.3f);
		aud.PlayOneShot(Shells_falls);
	}


}

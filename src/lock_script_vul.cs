/*
 * Toggles the weapon between modes on each click and drives the cylinder through vulcan_cyl's
 * static fields. Turning on clears lock_locked, sets lock_auto and, after 0.3 s, steps pozicija
 * every 0.12 s while paliBool holds. Turning off restores both flags and steps pozicija four more
 * times with slower easing. trigger_script_vul reads both flags.
 */
using UnityEngine;
using System.Collections;

public class lock_script_vul : MonoBehaviour
{
	#region VARIABLES
	public static bool lock_locked = true;
	public static bool lock_auto = false;

	public AudioClip start_gun;
	public AudioClip minigun_end;
	public AudioClip minigun_working;

	Animation anim;
	AudioSource aud;

	bool paliBool;
	float radiFloat=0;

	#endregion VARIABLES
	#region Start


	void Start ()
	{

		lock_locked = true;
		paliBool = false;

	}
	#endregion Start

	void OnMouseDown()  // GUMB
	{
			paliBool = !paliBool; 
			// Stopping every coroutine first keeps a Radi or neRadi from an earlier toggle from
			// running alongside the new Mode.
			StopAllCoroutines();
			StartCoroutine("Mode");


	
	}



	

	void OnEnable()
	{
		GameObject go = GameObject.Find("lock");
		anim = go.GetComponent<Animation>();
		aud = go.GetComponent<AudioSource>();


		// Resumes the active mode when the object is enabled again.
		if (paliBool==true){
			StartCoroutine("Mode");
		}
	}


	IEnumerator Mode(){

		if (paliBool==true){


			lock_locked = false;
			lock_auto = true;
			
			yield return new WaitForSeconds(0.3f);
			
			StartCoroutine("Radi");
			StopCoroutine("neRadi");
	
		} else

		if (paliBool!=true){
			
			Debug.Log("0");

			lock_locked = true;
			lock_auto = false;

			StartCoroutine("neRadi");
			
			StopCoroutine("Cekaj");
			
					
		}

		
		
	}

		IEnumerator Cekaj(){

		yield return new WaitForSeconds(0.5f);

		StopCoroutine("Radi");
		StartCoroutine("neRadi");



	}



		IEnumerator Radi(){
			
			

			while (paliBool) {



				yield return new WaitForSeconds(0.12f);


				vulcan_cyl.rotateFloat=0.2f;
				vulcan_cyl.pozicija++;


			}
		
	}

		
		IEnumerator neRadi(){
			
			
			vulcan_cyl.rotateFloat=0.04f;
			
			
			for (int niz = 0; niz<4; niz++){

				vulcan_cyl.pozicija++;

				Debug.Log ("1");

				yield return new WaitForSeconds(0.105f);


			}
		}
}

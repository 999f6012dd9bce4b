using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class _gameControl : MonoBehaviour
{
	public static bool runonce = true;


	public void Kupljena ()
	{
		detectSwipe.pro = false;
		_buysetup.isbought = true;
		detectSwipe.pro = false;
		UnityEngine.PlayerPrefs.SetInt ("kupiti", (detectSwipe.pro ? 1 : 0));
		UnityEngine.PlayerPrefs.Save ();
		Debug.Log ("pro = " + detectSwipe.pro);

		detectSwipe.kupljenaApp = true;
		UnityEngine.PlayerPrefs.SetInt ("kupljenaAplikacija", (detectSwipe.kupljenaApp ? 1 : 0));
		UnityEngine.PlayerPrefs.Save ();
		// The wheel's slots re-read "kupiti" and drop their lock.
		menu_cyl.change = true;

	}

	public void Ponistena ()
	{
		UnityEngine.PlayerPrefs.DeleteKey ("kupiti");
		UnityEngine.PlayerPrefs.Save ();
		Debug.Log ("kupiti = ");
		
		if (menuInt == 1) {
			GameObject.Find ("Canvas").gameObject.SendMessage ("back");
		}
	}

	void OnEnable ()
	{
	}

	bool bannerBool;


	// Use this for initialization
	void Start ()
	{
		if (Camera.main.aspect >= 1.7) {
			Debug.Log ("16:9");
			GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
		} else {
			if (Camera.main.aspect >= 1.5) {
				Debug.Log ("16:10");
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
			} else {
				Debug.Log ("4:3");
				GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
			}
		}

		advOnStart = false;
		if (PlayerPrefs.HasKey ("kupiti")) {
			nijeKupljena = PlayerPrefs.GetInt ("kupiti") > 0;
		}
		gunNum = rand;
		StartCoroutine ("loading");
		BulletNum = UnityEngine.Random.Range (1, 6);
		
		Mirror.Ogled = false;
		PlayerPrefs.SetInt ("Ogled", (Mirror.Ogled ? 1 : 0));
		PlayerPrefs.Save ();
	}



	public static int BulletNum;

	public static int gunNum;

	public static bool load;

	public static int menuInt;

	public int smalMenuInt;

	public static bool revoBool;

	public static bool slowmo;

	public static bool ammo;


	public static bool flash;

	public static bool vibrate;

	public static bool mirror;

	public static bool rafal;


	bool advOnStart;

	bool dialogOn;

	int rand;


	// Update is called once per frame
	void Update ()
	{
		if (slowmo && menuInt == 3 && !guicontrol.settingsBool) {
			Time.timeScale = 0.25f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		} else {
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (!guicontrol.settingsBool) {
				if (menuInt == 2) {

					GameObject.Find ("Canvas").SendMessage ("CallIN");
					if (guicontrol.P >= 4) {
						if (!_buysetup.isbought) {
							GameObject.Find ("Canvas").SendMessage ("reklama");
							guicontrol.P = 0;
							Debug.Log ("REKLAMA!!!!!!"); }else{
							Debug.Log ("KUPLJENA");
						}
					}
				}
					if (menuInt == 1) {
						if (moreGamesPanel.activeInHierarchy) {

							moreGamesPanel.SetActive (false);
							GameObject.Find ("Canvas").gameObject.SendMessage ("mGamesBoolFALSE");					
							guicontrol.moreGamesActive = false;

						} else {
							if (!guicontrol.infoOn) {
								menuInt = 0;
							} else {
								GameObject.Find ("Canvas").SendMessage ("CallIN");
							}

							Destroy (GameObject.Find (swipeX.pozicija + "(Clone)"));
							Destroy (GameObject.Find ("MeniRotate(Clone)"));

						}
					} else {
						if (menuInt == 0) {
							if (Panel_Zombie.activeInHierarchy) {
								
								Panel_Zombie.SetActive (false);
								GameObject.Find ("Canvas").gameObject.SendMessage ("PromeniZombieBool");	
							} else {

								
								if (moreGamesPanel.activeInHierarchy) {
									
									moreGamesPanel.SetActive (false);
									GameObject.Find ("Canvas").gameObject.SendMessage ("mGamesBoolFALSE");
									guicontrol.moreGamesActive = false;	
								} else {

									
									
									
									if (!guicontrol.infoOn) {						
										if (dialogOn) {
											RemoveExitPanel ();

										} else {
											panelExit.SetActive (true);
											Destroy (GameObject.Find ("Menu(Clone)"));
											StartCoroutine ("WaitForBool");
										}
									}else{
										
										GameObject.Find ("Canvas").SendMessage ("CallIN");
										

										Mirror.Ogled = false;
										PlayerPrefs.SetInt ("Ogl", (Mirror.Ogled ? 1 : 0));
										PlayerPrefs.Save ();
										
										guicontrol.infoOn = false;
									}									
									
									if (GameObject.Find (swipeX.pozicija + "(Clone)") != null) {
										Destroy (GameObject.Find (swipeX.pozicija + "(Clone)"));
										Debug.Log (" Destroy (GameObject.Find (swipeX.pozicija + \"(Clone)\") ");
									}
									
								}
							}
						}
					}
			} else {
				guicontrol.settingsBool = false;
				GameObject.Find ("Canvas").SendMessage ("settingsOff");
			}

		}





		if (smalMenuInt != menuInt) {
			smalMenuInt = menuInt;
			StartCoroutine ("loading");
		}
	}


	IEnumerator WaitForBool ()
	{
		yield return new WaitForSeconds (.05f);
		dialogOn = !dialogOn;
	}

	IEnumerator loading ()
	{
		if (!moreGamesPanel.activeInHierarchy) {
			GameObject.Find ("Canvas").gameObject.SendMessage ("mGamesBoolFALSE");
			guicontrol.moreGamesActive = false;
		}
		yield return new WaitForSeconds (.212f);
		
		if (menuInt == 3) {
		
			load = true;					
		} else {




			if (menuInt == 2) {
		

				
				if (zombiDugme.activeInHierarchy) {
					zombiDugme.SetActive (false);
				}
				Debug.Log ("zombiDugme.SetActive (false)  0");
				bannerBool = false;
				
				{
					if (guicontrol.camOn) {
						
						GameObject.Find ("Main Camera").GetComponent<Mirror> ().enabled = true;
						
						Debug.Log ("cam true");
					}
					


					
					load = true;
					
					if (!advOnStart) {
						if (!detectSwipe.kupljenaApp) {
							
							if (!_buysetup.isbought) {
								GameObject.Find ("Canvas").SendMessage ("reklama");
								advOnStart = true;
								Debug.Log ("Free");
							}
						} else {
							Debug.Log ("KUPLJENA");
							
						}
					}
				


				
					#if !UNITY_EDITOR
					using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
						using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
							
							obj_Activity.Call ("HideBanner", "");
						}
					}
					#endif
				
				
								

				
								
				}
		

		
				{
					GameObject go = Instantiate (Resources.Load ("" + swipeX.pozicija)) as GameObject;			
					go.transform.parent = GameObject.Find ("TheGame").transform;
					stat = go.transform.name;

				}



				
			
				#if !UNITY_EDITOR
				using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {							
						obj_Activity.Call ("callFlurry_single", "Redni Broj:" + stat);

					}
				}
				#endif
				Debug.Log ("flurry info = " + stat);





				if (Camera.main.aspect >= 1.7) {
					Debug.Log ("16:9");
					GameObject.Find ("Canvas").GetComponent<Animator> ().Play ("panelAnim");
					GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 5;
				} else {
					if (Camera.main.aspect >= 1.5) {
						Debug.Log ("16:10");
						GameObject.Find ("Canvas").GetComponent<Animator> ().Play ("panelAnim");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 6;
					} else {
						Debug.Log ("4:3");
						GameObject.Find ("Canvas").GetComponent<Animator> ().Play ("panelAnim43");
						GameObject.Find ("Main Camera").GetComponent<Camera> ().orthographicSize = 7;
					}
				}
			
			

			
			

				Destroy (GameObject.Find ("MeniRotate(Clone)"));
			

				yield return new WaitForSeconds (.1f);
				if (zombiDugme.activeInHierarchy) {
					zombiDugme.SetActive (false);
					Debug.Log ("zombiDugme.SetActive (false)  1");
				}
				

			
				yield return new WaitForSeconds (.1f);
				if (zombiDugme.activeInHierarchy) {
					zombiDugme.SetActive (false);
					Debug.Log ("zombiDugme.SetActive (false)  2");
				}
				

				yield return new WaitForSeconds (.15f);
				if (zombiDugme.activeInHierarchy) {
					zombiDugme.SetActive (false);
					Debug.Log ("zombiDugme.SetActive (false)  3");
				}

			Debug.Log ("zombiDugme.SetActive (false)       !!! AFTER");	
			
			
			
			
		
			} else {

				if (menuInt == 1) {

					load = true;
					bannerBool = true;
					if (guicontrol.usaoJednom) {
						if (!zombiDugme.activeInHierarchy) {				
							StartCoroutine (ActivateZombie ());
						}
					}
				
				
				
					if (revoBool != true) {			
						Destroy (GameObject.Find ("" + gunNum + "(Clone)"));
						Destroy (GameObject.Find ("HandgunMenu(Clone)"));
						Destroy (GameObject.Find ("Menu(Clone)"));
						GameObject go = Instantiate (Resources.Load ("MeniRotate")) as GameObject;
						go.transform.parent = this.transform;
						
						if (!detectSwipe.kupljenaApp) {
							if (!_buysetup.isbought) {
								
								#if !UNITY_EDITOR
								using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
									using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
										
										obj_Activity.Call ("ShowBanner", "");
									}
								}
								#endif
							}
						}
					
					
						
					} else {
						menuInt = 0;
					}
				
				
				
				} else {
					
				
					if (menuInt == 0) {

						bannerBool = true;
						if (guicontrol.usaoJednom) {
							StartCoroutine (ActivateZombie ());
						}
						load = true;
						revoBool = false;
					
						Destroy (GameObject.Find ("" + gunNum + "R(Clone)"));
						Destroy (GameObject.Find ("RevolverMenu(Clone)"));
						Destroy (GameObject.Find ("HandgunMenu(Clone)"));
						Destroy (GameObject.Find ("Menu(Clone)"));
					
						yield return new WaitForEndOfFrame ();
					
						Destroy (GameObject.Find ("" + gunNum + "(Clone)"));
					
						if (GameObject.Find ("Menu(Clone)") == null) {
							GameObject go = Instantiate (Resources.Load ("Menu")) as GameObject;
							go.transform.parent = this.transform;
						}
					
					
						if (GameObject.Find (swipeX.pozicija + "(Clone)") != null) {
							Destroy (GameObject.Find (swipeX.pozicija + "(Clone)"));
							Debug.Log (" Destroy (GameObject.Find (swipeX.pozicija + \"(Clone)\") ");
						}
					
						GameObject.Find ("Main Camera").GetComponent<Mirror> ().enabled = false;
					

					
						if (!detectSwipe.kupljenaApp) {
							if (!_buysetup.isbought) {
								if (!guicontrol.zombiePanelOn) {
								
									#if !UNITY_EDITOR
									using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
										using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
											
											obj_Activity.Call ("ShowBanner", "");
										}
									}
									#endif
								}
							}
						}
					
					
					}
				}
			}
		}
		
	}

	IEnumerator banner ()
	{

		yield return new WaitForSeconds (.2f);
		if (!bannerBool) {
			Debug.Log ("NE");
			#if !UNITY_EDITOR
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					
					obj_Activity.Call ("HideBanner", "");
				}
			}
			#endif

		} else {

			Debug.Log ("DA");
			if (!detectSwipe.kupljenaApp) {
				if (!_buysetup.isbought) {
					if (!guicontrol.zombiePanelOn) {
						#if !UNITY_EDITOR
						using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
							using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
								
								obj_Activity.Call ("ShowBanner", "");
							}
						}
						#endif
					}
				}
			}
		}
	}

	IEnumerator ActivateZombie ()
	{
		yield return new WaitForSeconds (1.6f);
		zombiDugme.SetActive (true);
	}

	public void ExitGame ()
	{
		Application.Quit ();
		Debug.Log ("EXIT");
		
		#if UNITY_IPHONE
		MoreGames.hide();

		#endif
	}

	public void RemoveExitPanel ()
	{
	
	
		if (GameObject.Find ("Menu(Clone)") == null) {
			GameObject go = Instantiate (Resources.Load ("Menu")) as GameObject;
			go.transform.parent = this.transform;
		
		
		}
	
		panelExit.SetActive (false);
		StartCoroutine ("WaitForBool");
		
		
		#if UNITY_IPHONE
		MoreGames.hide();

		#endif
	}

	bool nijeKupljena;



	public GameObject panelExit;

	public GameObject Panel_Zombie;

	public GameObject moreGamesPanel;

	public static string stat;

	public GameObject zombiDugme;


}

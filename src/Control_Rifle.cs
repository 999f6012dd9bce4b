/*
 * Simulates a rifle that the player works by clicking its parts: on each left click a physics
 * raycast picks the hammer, trigger, magazine button or cover plate, and a shared set of static
 * flags decides the result. Those flags are repetirOn for the bolt, okidacOn for the trigger,
 * kocnicaOn for the safety, firstRecoil for the cocked state, stuck, and the round count
 * brojmetkova. A trigger pull calls Okidac, which either clicks empty, calls recoil once, or
 * starts rafalControl to call recoil repeatedly. Each firing recoil starts pukniWait, which calls
 * recoil again to close the bolt, then ejects the case and runs Options. Reloads go through
 * dugmeS, and Update publishes counts to other classes every frame and applies slow motion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Control_Rifle : MonoBehaviour
{
	private GameObject telo;
	private Animation teloA;

	public static bool shoot = false;
	public bool sniper;

	/// <summary>
	/// Counts shots since the last reset; dugmeS compares it with three magazines' worth (BulletNum
	/// * 3) and zeroes it after sending PozoviReklamu.
	/// </summary>
	int bulletfired = 0;

	private Vector3 screenPoint;
	private Vector3 offset;
	private float lockedYPosition;

	AudioSource LockAudio;
	AudioSource BtrigerAudio;
	AudioSource RepetirStopAudio;
	AudioSource Panel_up;
	AudioSource thisShoot;
	AudioSource thisShoot2;

	/// <summary>
	/// These clips are played with PlayOneShot on thisShoot, apart from the second alternate shot
	/// sound, which plays whatever clip the "triger" AudioSource holds.
	/// </summary>
	public AudioClip pucanj;
	public AudioClip repBack;
	public AudioClip repFwd;
	public AudioClip hammer;
	public AudioClip clipIn;
	public AudioClip clipOut;
	public AudioClip prazan;
	public AudioClip shells;
	public AudioClip bullets;


	Transform player;

	public bool rafal;
	public bool puska;
	public bool m16;
	public bool fmg9;
	public bool semi_auto;
	public bool dugmeA;

	/// <summary>
	/// These flags are static, so every Control_Rifle instance shares one set, other classes can
	/// read them, and Start on any rifle resets them.
	/// </summary>
	public static bool repetir;
	public static bool empty;
	bool btrigOn;
	public static bool firstRecoil;
	public static bool cauraOff;
	public static bool stuck;
	/// <summary>
	/// Decremented once per shot or ejected round unless _gameControl.ammo is set; dugmeS adds
	/// BulletNum on each magazine insert.
	/// </summary>
	public static int brojmetkova;
	public static int GuiNum;
	/// <summary>
	/// Capacity added per reload, also copied to GuiNum and count.brojMaxMetkova every frame.
	/// </summary>
	public int BulletNum;

	public GameObject cauraObj;
	public GameObject dugme;
	public GameObject metakCev;
	public GameObject repetirObj;
	public GameObject backTrig;
	public GameObject okidac;
	public GameObject kocnica;
	public GameObject kundak;
	public GameObject sarzer;
	public GameObject repetirPlocica;

	public static bool repetirOn;
	public static bool okidacOn;
	public static bool dugmeOn;

	public static bool shooted;
	
	public static bool pucao;

	public bool okidacSlide;

	/// <summary>
	/// Set by repetirReflection; the next mouse release consumes it to run recoil once more, which
	/// returns the bolt.
	/// </summary>
	bool rep;         

	public bool rafalBool;
	public static bool rafalBo;
	bool rafalAS;
	bool plocica;

	public static bool kocnicaOn;

	public static bool zadnjiMetak;

	Animator okidacA;
	Animator repetirA;
	Animator backtrigA;
	Animator metakCevA;
	Animator shake;
	Animator kocnicaA;
	Animator sarzerA;
	Animator repetirPlocicaA;
	Transform ThisObj;
	GameObject CauraEff;
	GameObject MetakEff;
	GameObject SmokeEff;
	GameObject SmokeEndEff;

	/// <summary>
	/// Alternates the shot sound between thisShoot and thisShoot2, so rapid shots use two audio
	/// sources.
	/// </summary>
	bool one = false;
	/// <summary>
	/// Current selector position, from 1 up to lock_state_num; 1 is the locked position played by
	/// kocnicaMode.
	/// </summary>
	int switchKocnica = 1;
	public int lock_state_num;
	/// <summary>
	/// Seconds between shots in rafalControl; recoil also sets the bolt animator speed to
	/// rafalFloat + 2, e.g. 2.125 with the default.
	/// </summary>
	public float rafalFloat = 0.125f;

	void OnEnable()
	{
		// Looked up by name each time the component is enabled; a missing "Telo" makes the
		// GetComponent call throw.
		CauraEff = GameObject.Find ("Caure");
		MetakEff = GameObject.Find ("Meci");
		SmokeEff = GameObject.Find ("SniperSmoke");
		SmokeEndEff = GameObject.Find ("Smoke");

		telo = GameObject.Find ("Telo");
		teloA = telo.GetComponent<Animation>();
	}

	public void metakOn ()
	{
		metakCev.GetComponent<SpriteRenderer>().enabled = true;
	}
	public void metakOff()
	{
		metakCev.GetComponent<SpriteRenderer> ().enabled = false;
	}

	void Start() {
		one = false;
		pucao = false;
		bulletfired = 0;
		shooted = false;
		zadnjiMetak = false;

		metakCev.GetComponent<SpriteRenderer>().enabled = false;
		cauraObj.GetComponent<SpriteRenderer>().enabled = false;
		dugme.GetComponent<SpriteRenderer> ().color = Color.white;
		LockAudio = GameObject.Find ("LockAudio").GetComponent<AudioSource> ();
		BtrigerAudio = GameObject.Find ("BtrigerAudio").GetComponent<AudioSource> ();
		RepetirStopAudio = GameObject.Find ("RepetirStopAudio").GetComponent<AudioSource> ();
		// Some rifles name the cocking-handle object "repetirP" instead of "repetir"; if neither
		// exists, repetirGO is null and the Animator lookup below throws.
		GameObject repetirGO = GameObject.Find ("repetir");
			if (repetirGO == null) 
			{
				repetirGO = GameObject.Find("repetirP");
			};

		thisShoot = GetComponent<AudioSource> ();
		thisShoot2 = GameObject.Find ("triger").GetComponent<AudioSource> ();
		brojmetkova = 0;
		repetirOn = false;

		// fmg9 rifles start with the safety released and burst mode on, while every other rifle
		// starts locked with burst off.
		if (fmg9 == false) {
			kocnicaOn = true;
			rafalBo = false;
		} ;

		if (fmg9 == true) {
			kocnicaOn = false;
			rafalBo = true;
		} ;

		okidacOn = false;
		dugmeOn = true;
		plocica = false;
		// A fresh rifle is not cocked, so Okidac only clicks empty until repetirReflection clears
		// this flag.
		firstRecoil = true;
		sarzerA = sarzer.GetComponent<Animator>();
		repetirA = repetirGO.GetComponent<Animator>();
		okidacA = okidac.GetComponent<Animator>();
		backtrigA = backTrig.GetComponent<Animator>();
		shake = GetComponent<Animator>();
		kocnicaA = kocnica.GetComponent<Animator>();
		repetirPlocicaA = repetirPlocica.GetComponent<Animator>();
	}

	void Update()
	{
		// Published each frame so other components see the current round count, capacity and
		// last-round state.
		Control.zadnjiMetak = zadnjiMetak;
		count.brojMetkova = brojmetkova;
		count.brojMaxMetkova = BulletNum;

		// Slow motion runs the game at quarter speed with half-pitch sounds; Time.timeScale is
		// global, so it affects everything in the scene.
		if (_gameControl.slowmo == true) {
			LockAudio.pitch = 0.5f;
			BtrigerAudio.pitch = 0.5f;
			RepetirStopAudio.pitch = 0.5f;
			thisShoot.pitch = 0.5f;
			thisShoot2.pitch = 0.5f;
			Time.timeScale = 0.25f;
		} else {
			Time.timeScale = 1f;
			LockAudio.pitch = 1f;
			BtrigerAudio.pitch = 1f;
			RepetirStopAudio.pitch = 1f;
			thisShoot.pitch = 1f;
			thisShoot2.pitch = 1f;
		};

		GuiNum = BulletNum;

		if (brojmetkova == 0) {
			metakCev.GetComponent<SpriteRenderer>().enabled = false;
		}

		// Clicks are ignored while the settings panel is open; parts are matched by GameObject
		// name, so any collider with the same name triggers the same action.
		if (guicontrol.settingsBool == false) {
			if (Input.GetMouseButtonDown (0)) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					if (hit.collider.gameObject.name == backTrig.name) {
						thisShoot.PlayOneShot (hammer);
						// Clicking the hammer toggles it by hand and plays the matching animation.
						btrigOn = !btrigOn;
						if (btrigOn == false) {
							backtrigA.Play ("backtrigerStop");
						} else {
							backtrigA.Play ("backtriger");
						}
					}
					if (hit.collider.gameObject.name == okidac.name) {
						Okidac();
					}
					if (hit.collider.gameObject.name == dugme.name) {
						StartCoroutine ("dugmeS");
						dugme.GetComponent<SpriteRenderer> ().color = Color.gray;
					}
					if (hit.collider.gameObject.name == repetirPlocica.name) {
						repPlocica ();
					}
				}
			}
		}
		// Release handling runs even with settings open, so a held trigger or bolt is always let
		// go.
		if (Input.GetMouseButtonUp(0))
		{
			if (dugmeOn == true && dugmeA == true) {
				GameObject.Find ("dugme").GetComponent<Animator>().Play ("dugmeUp");
			}
			if (dugmeA == false) {
				dugme.GetComponent<SpriteRenderer>().color = Color.white;
			}
			okidacA.Play ("okidacstop");
			// Clearing rafalBool ends a running rafalControl loop at its next condition check.
			rafalBool = false;

			if (pucao == true) {
				pucao = false;
			};

			// After repetirReflection opened the bolt, releasing lets it run forward: recoil
			// toggles repetirOn back to false, and because okidacOn is false it clears
			// firstRecoil.
			if (rep == true) {
				recoil();
				rep = false;
				thisShoot.PlayOneShot(repFwd);
				shakeRotate.rotateFloat = 0.15f;
				shakeRotate.rotate = 0;
				metakCev.GetComponent<SpriteRenderer>().enabled = false;
			} else {
				rep = false;
			}
		};
	}
	/// <summary>
	/// Toggles the cover plate between its up and down animations on each call.
	/// </summary>
	public void repPlocica()
	{
		if (plocica == false) {
			repetirPlocicaA.Play ("plocica_gore");
			plocica = true;
		} else if (plocica == true) {
			repetirPlocicaA.Play ("plocica_dole");
			plocica = false;
		}
	}

	public void repetirDown()
	{
		// Shows a chambered round only when the rifle is cocked, not jammed, has rounds and is not
		// in the last-round state.
		if (firstRecoil == false && stuck == false && brojmetkova>0 && zadnjiMetak == false) {
			metakCev.GetComponent<SpriteRenderer>().enabled = true;
		};
	}

	public void metak_gore()
	{
		repetirA.Play ("metak_gore");
	}
		/// <summary>
		/// Started by recoil when the last round fires on a non-sniper rifle; emits the trailing
		/// smoke one second later.
		/// </summary>
		IEnumerator sacekajSmoke()
	{
		yield return new WaitForSeconds (1f);
		SmokeEndAnim();
	}


	public void RepBackSnd()
	{
		thisShoot.PlayOneShot(repBack);
	}

	public void RepFwdSnd()
	{
		thisShoot.PlayOneShot(repFwd);
	}

	/// <summary>
	/// Opens the bolt by hand. If the rifle was already cocked with rounds, metakWait throws out
	/// the unfired round and decrements the count. Semi-auto rifles eject the spent case here,
	/// because recoil skips it for them. Afterwards the bolt counts as open and cocked, the hammer
	/// is raised, and rep tells the next mouse release to close it.
	/// </summary>
	public void repetirReflection()
	{
		if (firstRecoil == false && stuck == false && brojmetkova>0) {
			StartCoroutine ("metakWait");
			metakCev.GetComponent<SpriteRenderer> ().enabled = false;
			thisShoot.PlayOneShot (repBack);
		}
		if (shooted == true && semi_auto == true) {
			ShellsAnim();
			StartCoroutine("ShellsSnd");
		};
		shooted = false;
		thisShoot.PlayOneShot (repBack);
		repetirOn = true;
		firstRecoil = false;
		okidacOn = false;
		rep = true;
		shakeRotate.rotateFloat = 0.3f;
		shakeRotate.rotate = 0;
		btrigOn = true;
		btriger();
	}

	public void Okidac()
	{
		shake.speed = 1f;
		// Stops any running burst before possibly starting another, so only one rafalControl loop
		// runs at a time.
		StopCoroutine("rafalControl");

		okidacOn = true;
		// With the safety off, a pull drops the hammer.
		if (kocnicaOn == false) {
			btrigOn = false;
			btriger ();
		}

		// A jammed rifle's trigger animates at a tenth of its normal speed.
		if (stuck == true) {
			okidacA.speed = 0.1f;
		} else {
			okidacA.speed = 1;
		}

		if (okidacSlide == true) {
			okidacA.Play ("okidacSlide");
		} else {
			okidacA.Play ("okidac");
		}

		// A shot needs the bolt closed, the safety off, rounds left, no jam and a cocked rifle;
		// every other case only plays the empty click prazan.
		if (repetirOn == false && kocnicaOn == false && brojmetkova > 0 && stuck == false) {
			if (stuck == false) {
				if (firstRecoil == false) {
					// With rafalBo off, the global _gameControl.rafal setting still turns a pull
					// into a burst; otherwise a single recoil call fires one shot.
					if (rafalBo == false) {
						if(_gameControl.rafal==true)
						{
							rafalBool = true;
							StartCoroutine ("rafalControl");
						}
						else
						{
							recoil ();
						}
					}
					if (rafalBo == true) {
						rafalBool = true;
						StartCoroutine ("rafalControl");
					}
				
				} else {
					thisShoot.PlayOneShot (prazan);
				}
			}
		} else {
			thisShoot.PlayOneShot (prazan);
		}
	}

	void ShellsAnim()
	{
		CauraEff.GetComponent<ParticleSystem> ().Emit (1);
	}

	void BulletsAnim()
	{
		MetakEff.GetComponent<ParticleSystem> ().Emit (1);	
		StartCoroutine (BulletsSnd ());
	}

	void SmokeAnim()
	{
		SmokeEff.GetComponent<ParticleSystem> ().Emit (20);	
	}

	void SmokeEndAnim()
	{
		SmokeEndEff.GetComponent<ParticleSystem> ().Emit (30);	
	}

	void recoil()
	{
		// Each call toggles repetirOn: a call with the bolt closed opens it and fires, or ejects a
		// round, and the next call closes it. For example, Okidac opens the bolt and fires, then
		// pukniWait calls again a frame later, which closes it and, because the trigger is still
		// held, plays the hammer animation. A jammed rifle goes to stuckWait instead, which clears
		// the jam and retries after 0.1 s.
		if (stuck == false) {
			repetirA.speed = rafalFloat+2f;
			repetirOn = !repetirOn;
			if (repetirOn == false) {
				if (semi_auto == false && sniper == false) {
					repetirA.speed = 1.8f;
					repetirA.Play ("repetir");
				}
				// Closing with the trigger held re-raises the hammer; closing by hand, with
				// okidacOn false, leaves the rifle cocked.
				if (okidacOn == true) {
					backtrigA.Play ("backtriger");
				} else {
					firstRecoil=false;
				}
			} else {
				
				if (sniper == false && semi_auto == false) {
					repetirA.Play ("start");

					// With more than one round left, sacekajAnim plays the return animation 0.075
					// s later; on the last round the bolt stays on "start".
					if (brojmetkova > 1) {
						StartCoroutine ("sacekajAnim");
					} else {
						repetirA.Play ("start");
					}
				}
				cauraObj.GetComponent<SpriteRenderer>().enabled=true;
				pucao = true;
				if((brojmetkova>0))
				{
					// A cocked rifle with the trigger pulled fires; a bolt opened by hand with the
					// rifle cocked ejects an unfired round through metakWait instead.
					if (okidacOn == true && firstRecoil == false) {
						if (okidacOn == true) {
							// The count is checked before the decrement below, so 1 here means
							// this is the last round.
							if (brojmetkova == 1 && sniper == false) {
								StartCoroutine ("sacekajSmoke");
							};
							teloA ["shake"].normalizedTime = 0;
							teloA ["shake"].speed = 2.5f;
							teloA.Play ("shake");
							// With _gameControl.ammo set, the count stays unchanged, but
							// _gplay.ukupnometkova still counts every shot.
							if (_gameControl.ammo == false) {
								brojmetkova--; 
							}
							_gplay.ukupnometkova++;
							// Semi-auto rifles are left uncocked after each shot, so the next pull
							// clicks empty, and a burst loop stops, until the bolt is worked
							// again.
							if (semi_auto) {
								firstRecoil = true;
							};
							if (one == false) {
								thisShoot.PlayOneShot (pucanj);
								one = true;
							} else {
								thisShoot2.Play ();
								one = false;
							}
							transform.parent.transform.Find("eff_pucaj").GetComponent<ParticleSystem>().enableEmission = true;
							transform.parent.transform.Find("eff_pucaj").GetComponent<ParticleSystem>().Play ();
							SmokeAnim ();
							shooted = true;
							// pukniWait closes the bolt a frame later; non-semi rifles play the
							// case sound one second after the shot.
							StartCoroutine("pukniWait");
							if (semi_auto == false) {
								StartCoroutine ("ShellsSnd");
							}
							bulletfired++;

							if (rafal == false)
							{
								shake.speed = 1f;

							};
						}
					} else if (firstRecoil == false) {
						StartCoroutine ("metakWait");
					};
				}
				
			}
		} else {
			StartCoroutine ("stuckWait");
		};
	}

	IEnumerator ShellsSnd()
	{
		// Plays the case-landing sound one second after it is started.
		yield return new WaitForSeconds(1f);thisShoot.PlayOneShot (shells);
	}

	IEnumerator BulletsSnd()
	{
		yield return new WaitForSeconds(0.7f);thisShoot.PlayOneShot (bullets);
	}
	IEnumerator sacekajAnim()
	{
		// Plays the bolt return only if rounds still remain after the 0.075 s delay.
		yield return new WaitForSeconds(0.075f);
		if(brojmetkova>0)
		{   
			repetirA.Play ("repetir");
		};
	}
	IEnumerator stuckWait()
	{
		// Clears the jam and replays the bolt at half speed, then retries recoil 0.1 s later.
		repetirA.speed = 0.5f;
		if (sniper == false) {
			repetirA.Play ("repetir");
		}
		stuck = false;
		cauraObj.GetComponent<SpriteRenderer>().enabled = false;
		yield return new WaitForSeconds (0.1f);
		recoil ();
	}
	IEnumerator pukniWait()
	{

		// Lowers the hammer right away; the tiny wait below resumes on a later frame, at the
		// earliest the next one.
		StopCoroutine ("shakeWait");
		backtrigA.Play ("backtrigerStop");


		yield return new WaitForSeconds (0.0000001f);

		// With rounds left, the bolt closes normally, or a jam shows the stuck bolt animation.
		// When empty, only puska rifles close the bolt, and the rifle is marked uncocked and on
		// its last round.
		if (brojmetkova != 0) {
			if (stuck == false) {
				recoil ();
			} else {
				cauraObj.GetComponent<SpriteRenderer> ().enabled = false;
				repetirA.speed = 0.5f;
				repetirA.Play ("stuckRep");
			}
		} else {
			if(puska==true)
			{
				recoil ();
			}
			firstRecoil = true;
			okidacOn = false;
			zadnjiMetak = true;
		}

		yield return new WaitForSeconds (0.01f);

		// Ten milliseconds later the case is ejected, except on semi-auto rifles, and the case and
		// chamber sprites are hidden before Options runs.
		if (semi_auto == false) {
			ShellsAnim ();
		};
		cauraObj.GetComponent<SpriteRenderer> ().enabled = false;
		metakCev.GetComponent<SpriteRenderer> ().enabled = false;

		Options ();
 
	}
	/// <summary>
	/// Shows the case sprite; pukniWait stops any running instance by name.
	/// </summary>
	IEnumerator shakeWait()
	{
		cauraObj.GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds (1.1f);

	}

	void btriger()
	{
		// The hammer sound plays only when the hammer is raised, not when it drops.
		if (btrigOn == false) {
			backtrigA.Play ("backtrigerStop");
		} else {
			thisShoot.PlayOneShot (hammer);
			backtrigA.Play ("backtriger");
		}
	}
	void dugmePre()
	{
		StartCoroutine ("dugmeS");

	}
	/// <summary>
	/// Each call toggles dugmeOn: true takes the magazine out, and false puts one in. Start sets
	/// dugmeOn true with an empty count, so the first press inserts a magazine.
	/// </summary>
	IEnumerator dugmeS() {

		dugmeOn = !dugmeOn;
		if (dugmeOn == true) {
			if (dugmeA == true) {
				GameObject.Find ("dugme").GetComponent<Animator> ().Play ("dugmeAn");
			}
			// On removal, a cocked rifle with the bolt closed keeps one chambered round, or none
			// with _gameControl.ammo set; otherwise the count becomes 0 and the rifle is uncocked.
			if (brojmetkova > 0 && repetirOn == false && firstRecoil == false) {
				if (_gameControl.ammo == false) {
					brojmetkova = 1;
				} else {
					brojmetkova = 0;
				};
				firstRecoil = false;
			} else 
			{
				firstRecoil = true;
				brojmetkova = 0;
				metakCev.GetComponent<SpriteRenderer>().enabled = false;
			}
			// Both branches test the same remaining conditions. For example, with BulletNum 30 and
			// neither detectSwipe.kupljenaApp nor _buysetup.isbought set, the 90th shot since the
			// last reset sends PozoviReklamu to Canvas on the next magazine removal.
			if (_gameControl.ammo == false && bulletfired >= BulletNum*3 && detectSwipe.kupljenaApp == false) {
			if (_buysetup.isbought == false) {
					GameObject.Find ("Canvas").SendMessage ("PozoviReklamu");
					Debug.Log ("reklama Pozvana");
					bulletfired = 0;
				};
			};
			if (_gameControl.ammo == true && bulletfired >= BulletNum*3 && detectSwipe.kupljenaApp == false) {
				if (_buysetup.isbought == false) {
					GameObject.Find ("Canvas").SendMessage ("PozoviReklamu");
					Debug.Log ("reklama Pozvana");
					bulletfired = 0;
				};
			};
			sarzerA.Play ("sarzer");
			cauraObj.GetComponent<SpriteRenderer> ().enabled = false;
			thisShoot.PlayOneShot (clipOut);
			yield return new WaitForSeconds (0.01f);
		}
		if (dugmeOn == false) {
			// This is checked before the rounds are added. For example, 5 rounds plus BulletNum 30
			// gives 35 with the rifle still cocked, while a reload from 0 gives 30 and the bolt
			// must still be worked.
			if (brojmetkova == 0) {
				firstRecoil = true;
			} else {
				firstRecoil = false;
			}
			if(sniper==true)
			{
				repetirOn = false;
			}
			cauraObj.GetComponent<SpriteRenderer>().enabled = false;
			brojmetkova = brojmetkova +BulletNum;
			sarzerA.Play ("sarzerStop");
			// The waits time the clip-in sound and the two shakeRotate settings after the insert
			// animation.
			yield return new WaitForSeconds (0.28f);
				shakeRotate.rotateFloat = 0.25f;
			shakeRotate.rotate = -2;
				if (dugmeA == true) {
					GameObject.Find ("dugme").GetComponent<Animator> ().Play ("dugmeBack");
				}
				thisShoot.PlayOneShot (clipIn);
				yield return new WaitForSeconds (0.06f);
				shakeRotate.rotateFloat = 0.14f;
				shakeRotate.rotate = 0;
		}
	}
	IEnumerator rafalControl()
	{
		// Keeps firing while the trigger is held, rounds remain and the rifle is cocked; each
		// recoil opens the bolt and fires, and pukniWait closes it.
		while (rafalBool && (brojmetkova>0) && (firstRecoil==false))
		{
			if (_gameControl.slowmo == false && brojmetkova != 0) {
				okidacOn = true;
				recoil ();
				yield return new WaitForSeconds (rafalFloat);
			}
			if (_gameControl.slowmo == true && brojmetkova != 0) {
				okidacOn = true;
				recoil ();
				// In slow motion the interval is four times longer, so 0.125 becomes 0.5 s of
				// scaled time, on top of the 0.25 time scale.
				yield return new WaitForSeconds (rafalFloat/0.25f);
			}
		}
	}

	public void Options ()
	{
		// On a device only, it calls the Java methods Flash and Vibrate on the current Unity
		// Android activity with an empty string argument; the using blocks release the JNI
		// references.
		if (_gameControl.flash == true) {
			Debug.Log ("Blic");
			if (!Application.isEditor) {
				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
						currentActivity.Call ("Flash", String.Empty);
					}
				}
			};
		}
		if (_gameControl.vibrate == true) {
			if (!Application.isEditor) {
				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
						currentActivity.Call ("Vibrate", String.Empty);
					}
				}
			};
		};
	}
	/// <summary>
	/// Cycles the selector through lock_state_num positions, wrapping back to 1. Rifles without
	/// burst fire go back to 1 after position 2, so they alternate between locked and semi.
	/// </summary>
	void kocnicaMode()
	{
		// When lock_state_num is 1, the selector never leaves position 1.
		if (switchKocnica != lock_state_num) {
			switchKocnica++;
		} else
		{
			switchKocnica = 1;
		}
		
		switch (switchKocnica)
		{
		case 1: rafalBool = false;
				rafalBo = false;
		kocnicaA.Play ("auto_locked");
		kocnicaOn = true; 
				if (m16) 
				{
					GameObject mag = GameObject.Find ("Plocica_dole");
					mag.GetComponent<SpriteRenderer> ().enabled = false;
					GameObject maggore = GameObject.Find ("Plocica_gore");
					maggore.GetComponent<SpriteRenderer> ().enabled = true;
				}
		
		break;
		case 2:

			// On rifles with burst fire, position 2 enables burst and releases the safety; on m16
			// rifles it also swaps the two plate sprites.
			if (rafal) {
				kocnicaA.Play ("locked_auto");
				rafalBool = true; rafalBo = true;
				kocnicaOn = false;
				if (m16) {
					GameObject mag = GameObject.Find ("Plocica_dole");
					mag.GetComponent<SpriteRenderer> ().enabled = true;
					GameObject maggore = GameObject.Find ("Plocica_gore");
					maggore.GetComponent<SpriteRenderer> ().enabled = false;
				}
			}
			else 
			{
				rafalBool = false; rafalBo = false;
				kocnicaA.Play ("semi_auto");
				kocnicaOn = false;
				// Setting 0 makes the next call advance to 1.
				switchKocnica = 0;
			}
		break;
		case 3:
			
				if (rafal) {
				kocnicaA.Play ("auto_semi");
				rafalBool = false; rafalBo = false;
				kocnicaOn = false;
				} else 
				{
					rafalBool = false; rafalBo = false;
					kocnicaA.Play ("auto_semi");
					kocnicaOn = true;
					
					switchKocnica = 1;
				}
		break;
		// The fourth position plays the semi_auto animation but turns burst on, then wraps to 1 on
		// the next call.
		case 4:
				kocnicaA.Play ("semi_auto");
				rafalBool = true; rafalBo = true;
				kocnicaOn = false;
				switchKocnica = 0;
		break;	
		}      
	}
	IEnumerator metakWait()
	{
		// Throws out an unfired round: particle and sound, a decrement unless ammo is unlimited,
		// and a hidden chamber sprite that reappears 0.1 s later if the rifle is still cocked with
		// rounds. On m16 rifles this happens only with the safety off.
		if (m16 == false) {
			BulletsAnim ();
			if (_gameControl.ammo == false) {
				brojmetkova--;
			}

			metakOff ();
			yield return new WaitForSeconds (0.1f);
			if (brojmetkova > 0)
			{
				if (firstRecoil == false) {
					metakOn ();
				} else {
					metakOff ();
				}
			} else 
			{
				metakOff ();
			};
		}
		if (m16 == true && kocnicaOn == false) {
			BulletsAnim ();
			if (_gameControl.ammo == false) {
				brojmetkova--;
			}
			metakOff ();
			yield return new WaitForSeconds (0.1f);
			if (brojmetkova > 0) {
				if (firstRecoil == false) {
					metakOn ();
				} else {
					metakOff ();
				}
			} 
		};
	}

	void recoilBut()
	{
		StartCoroutine ("recoilWait");
	}

	IEnumerator recoilWait()
	{
		// Cycles the bolt in one step: a closed bolt opens with okidacOn cleared, so nothing
		// fires, and closes 0.1 s later; an already open bolt only closes.
		if (repetirOn == false) {
			cauraObj.GetComponent<SpriteRenderer> ().enabled = false;
			thisShoot.PlayOneShot (repBack);
			okidacOn = false;
			recoil ();
			yield return new WaitForSeconds (0.1f);
		};
		recoil ();
		thisShoot.PlayOneShot (repFwd);
	}

	void OkidacGui()
	{
			Okidac ();
	}

	/// <summary>
	/// Repeats the trigger-release steps of Update's mouse-up handling, without the bolt-closing
	/// shake.
	/// </summary>
	void okidacStopGui()
	{
		okidacA.Play ("okidacstop");
		rafalBool = false;
		if (rep == true) {
			recoil();
			rep = false;
			thisShoot.PlayOneShot(repFwd);
		} else {
			rep = false;
		}
	}  
}

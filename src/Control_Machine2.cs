/*
 * Simulates a handheld firearm: mouse clicks raycast into the scene to pull the trigger, turn the
 * safety selector or eject and insert the magazine, and releasing the button lets a pulled-back
 * bolt return. recoil is the central step; it flips repetirOn between bolt back and bolt forward,
 * and on the flip to true it fires only when rounds remain, the trigger is held, the weapon has
 * been charged (firstRecoil false), the magazine is in (dugmeOn false) and safety is off. A shot
 * starts pukniWait, which calls recoil again 0.1 s later to cycle the bolt, while rafalControl
 * repeats recoil on a timer for bursts. The round count and several flags are static, so all
 * instances share them; each frame the count is copied into count and slow motion is applied.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Control_Machine2 : MonoBehaviour
{
	private int bulletfired;
	public float yRotation = 5f;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	private float  lockedYPosition;
	
    AudioSource TrigerAudio;
    AudioSource LockAudio;
    AudioSource thisShoot;
    AudioSource thisShoot2;

    public AudioClip pucanj;
    public AudioClip repBack;
    public AudioClip repFwd;
    public AudioClip clipIn;
    public AudioClip clipOut;
    public AudioClip prazan;
    public AudioClip shells;
    public AudioClip bullets;

    Transform player;

    public bool rafal;
    public bool puska;
    public static bool shoot;
    public static bool repetir;
    public static bool empty;
    /// <summary>
    /// True until the bolt has been cycled once, through repetirReflection or through recoil
    /// returning the bolt with the trigger released; while it is true the trigger only dry-clicks.
    /// </summary>
    public static bool firstRecoil;
    public static bool cauraOff;
    public static bool stuck;

    bool pucao;
    /// <summary>
    /// Rounds loaded. It is 0 while the magazine is out, and it drops by one per shot unless
    /// _gameControl.ammo is set, and again when metakWait ejects a chambered round.
    /// </summary>
    public static int brojmetkova;
    public static int GuiNum;
    public int BulletNum;

    public GameObject cauraObj;
    public GameObject dugme;
    public GameObject metakCev;
    public GameObject repetirObj;
    public GameObject okidac;
    public GameObject kocnica;
    public GameObject sarzer;
    public GameObject repetirPlocica;

    public static bool repetirOn;
    public static bool okidacOn;
    /// <summary>
    /// True means the magazine is out; since Start sets it true, the first dugmeS call inserts a
    /// magazine.
    /// </summary>
    public static bool dugmeOn;

    public bool okidacSlide;
    /// <summary>
    /// Set when the bolt is pulled back in repetirReflection; on release it makes recoil return the
    /// bolt and plays repFwd.
    /// </summary>
    bool rep;
    public bool rafalBool;
    /// <summary>
    /// Selector is on full auto, so Okidac bursts whatever _gameControl.rafal says.
    /// </summary>
    public bool rafalBo;
    bool rafalAS;
    bool plocica;

    public bool kocnicaOn;
    public bool machine_gun;

    Animator okidacA;
    Animator repetirA;
    Animator metakCevA;
    Animator shake;
    Animator kocnicaA;
    Animator sarzerA;

    Transform ThisObj;
    private GameObject CauraEff;
    private GameObject MetakEff;
    private GameObject SmokeEff;
    private GameObject SmokeEndEff;
    private GameObject repetirP;
    private GameObject Telo;

    private Animation repetirPA;
    private Animation teloA;

    private bool one;

    /// <summary>
    /// Seconds between burst shots in rafalControl; recoil also adds 2 to it for the bolt animation
    /// speed.
    /// </summary>
    public float rafalFloat = 0.07f;

    public int lock_state_num;
    /// <summary>
    /// Starts at 1 while kocnicaOn starts false, so the first selector tap goes to case 2 rather
    /// than back into safe.
    /// </summary>
    int switchKocnica = 1;

    bool pressed;

    /// <summary>
    /// Unity runs this before Start on first enable and again on every re-enable; if "repetirP" or
    /// "Telo" is not found, the GetComponent calls throw.
    /// </summary>
    void OnEnable()
    {
        CauraEff = GameObject.Find("Caure");
        MetakEff = GameObject.Find("Meci");
        SmokeEff = GameObject.Find("SniperSmoke");
        SmokeEndEff = GameObject.Find("Smoke");
        repetirP = GameObject.Find("repetirP");
        repetirPA = repetirP.GetComponent<Animation>();
        Telo = GameObject.Find("Telo");
        teloA = Telo.GetComponent<Animation>(); 
    }

    void Start()
    {
        one = false;
        pucao = false;
        pressed = false;
        bulletfired = 0;

        metakCev.GetComponent<SpriteRenderer>().enabled = false;
        cauraObj.GetComponent<SpriteRenderer>().enabled = false;
        dugme.GetComponent<SpriteRenderer>().color = Color.gray;
        TrigerAudio = GameObject.Find("TrigerAudio").GetComponent<AudioSource>();
        LockAudio = GameObject.Find("LockAudio").GetComponent<AudioSource>();

        // The bolt is found by name, not taken from repetirObj; it falls back to "repetirP" when no
        // "repetir" object exists.
        GameObject repetirGO = GameObject.Find("repetir");
        if (repetirGO == null) repetirGO = GameObject.Find("repetirP");
        thisShoot = GetComponent<AudioSource>();
        thisShoot2 = GameObject.Find("triger").GetComponent<AudioSource>();

        brojmetkova = 0;
        repetirOn = false;
        kocnicaOn = false;
        okidacOn = false;
        // The weapon starts with the magazine out and 0 rounds, so a magazine must be inserted and
        // the bolt cycled before a shot can fire.
        dugmeOn = true;

        firstRecoil = true;

        sarzerA = sarzer.GetComponent<Animator>();

        repetirA = repetirGO.GetComponent<Animator>();
        okidacA = okidac.GetComponent<Animator>();
        shake = GetComponent<Animator>();
        kocnicaA = kocnica.GetComponent<Animator>();
    }

    void Update()
    {
        count.brojMetkova = brojmetkova;
        count.brojMaxMetkova = BulletNum;

        // Time.timeScale also stretches every WaitForSeconds in this class: the 0.07 s burst
        // interval becomes 0.28 s of real time at 0.25 scale.
        if (_gameControl.slowmo)
        {
            TrigerAudio.pitch = 0.5f;
            thisShoot.pitch = 0.5f;
            thisShoot2.pitch = 0.5f;
            LockAudio.pitch = 0.5f;
            Time.timeScale = 0.25f;
        }
        else
        {
            TrigerAudio.pitch = 1f;
            thisShoot.pitch = 1f;
            thisShoot2.pitch = 1f;
            LockAudio.pitch = 1f;
            Time.timeScale = 1f;
        }

        GuiNum = BulletNum;

        // Clicks are ignored while settings are open, but the release handler below is not gated,
        // so a hold still ends.
        if (!guicontrol.settingsBool)
        {
            if (Input.GetMouseButtonDown(0))
            {

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {

                    // Controls are matched by object name, so any collider with the same name as
                    // okidac, kocnica or dugme acts as that control.
                    if (hit.collider.gameObject.name == okidac.name)
                    {
                        Okidac();
                    }

                    if (hit.collider.gameObject.name == kocnica.name)
                    {
                        kocnicaMode();
                    }

                    if (hit.collider.gameObject.name == dugme.name)
                    {
                        StartCoroutine("dugmeS");
                    }

                }

            }

        }

        // Clearing pressed re-arms the dry click, clearing rafalBool ends the rafalControl loop,
        // and a held-back bolt (rep) is returned.
        if (Input.GetMouseButtonUp(0))
        {
            pressed = false;
            okidacA.Play("okidacStop");
            rafalBool = false;
            if (rep)
            {
                recoil();
                rep = false;
                thisShoot.PlayOneShot(repFwd);
            }
            else
            {
                rep = false;
            }
        }

    }

    /// <summary>
    /// Shows the chambered-round sprite only on a charged, unstuck weapon that has rounds.
    /// </summary>
    public void repetirDown()
    {
        if (!firstRecoil && !stuck)
        {
            if(brojmetkova > 0)
            metakCev.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Pulling the bolt on a charged, loaded weapon ejects the chambered round: a particle is
    /// emitted, the sprite hidden, and metakWait removes one round 0.1 s later, so 5 rounds become
    /// 4. Either way the bolt is marked back, the weapon counts as charged, and rep makes the
    /// release return it.
    /// </summary>
    public void repetirReflection()
    {
        if (!firstRecoil && !stuck)
        {
            if (brojmetkova > 0)
            {
                BulletsAnim();
                metakCev.GetComponent<SpriteRenderer>().enabled = false;
                StartCoroutine("metakWait");
            }

        }
        okidacOn = false;
        repetirOn = true;
        firstRecoil = false;
        okidacOn = false;
        rep = true;
        thisShoot.PlayOneShot(repBack);
    }

    public void Okidac()
    {
        okidacA.Play("okidac");

        // The dry click plays at most once per hold; pressed is cleared only on mouse release.
        if (!pressed)
        {
            if(brojmetkova == 0 || firstRecoil || dugmeOn)
            thisShoot.PlayOneShot(prazan);
            pressed = true;
        }

        shake.speed = 1f;
        // Any running burst is stopped before a new one can start, so two rafalControl loops never
        // run together.
        StopCoroutine("rafalControl");
        okidacOn = true;
        // A stuck weapon plays the trigger animation at a tenth of normal speed.
        if (stuck)
        {
            okidacA.speed = 0.1f;
        }
        else
        {
            okidacA.speed = 1f;
        }

        // On safe the trigger gives no shot.
        if (!firstRecoil && !kocnicaOn)
        {
            // With the selector not on auto, the global _gameControl.rafal setting decides between
            // a burst and a single recoil.
            if (!rafalBo)
            {
                if (_gameControl.rafal)
                {
                    rafalBool = true;
                    StartCoroutine("rafalControl");
                }
                else
                {
                    
                    recoil();
                }
            }
            else
            {
                rafalBool = true;
                StartCoroutine("rafalControl");
            }

        }
    }

    public void metakOn(){}

    void ShellsAnim()
    {

        CauraEff.GetComponent<ParticleSystem>().Emit(1);
    }

    void BulletsAnim()
    {

        MetakEff.GetComponent<ParticleSystem>().Emit(1);
    }

    void SmokeAnim()
    {
        SmokeEff.GetComponent<ParticleSystem>().Emit(20);
    }

    void SmokeEndAnim()
    {
        SmokeEndEff.GetComponent<ParticleSystem>().Emit(30);
    }

    /// <summary>
    /// Each call flips the bolt state, and only a flip to true can fire, so one shot takes two
    /// calls: this one, then the one from pukniWait.
    /// </summary>
    void recoil()
    {
        if (!stuck)
        {
            // 2.07 with the default rafalFloat of 0.07.
            repetirA.speed = rafalFloat + 2;
            repetirOn = !repetirOn;

            // Bolt going forward with the trigger released charges the weapon.
            if (!repetirOn)
            {
                if (okidacOn)
                {
                    
                }
                else
                {
                    firstRecoil = false;
                }
            }
            else if (brojmetkova > 0 && okidacOn && !firstRecoil && !dugmeOn && !kocnicaOn)
            {
                if (okidacOn && !firstRecoil)
                {
                    // On the last round, sacekajSmoke emits the trailing smoke 1 s later.
                    if (brojmetkova == 1)
                    {
                        StartCoroutine("sacekajSmoke");
                    }

                    // The muzzle effect is a child named "eff_pucaj" under this object's parent.
                    transform.parent.transform.Find("eff_pucaj").GetComponent<ParticleSystem>().enableEmission = true;
                    transform.parent.transform.Find("eff_pucaj").GetComponent<ParticleSystem>().Play();
                    SmokeAnim();
                    pucao = true;

                    GameObject objName = GameObject.Find("Kundak");
                    Animation a1 = objName.GetComponent<Animation>();

                    // Resetting normalizedTime restarts the shake from the beginning even if it is
                    // still playing.
                    teloA["shake"].normalizedTime = 0;
                    teloA["shake"].speed = 2.5f;
                    teloA.Play("shake");

                    // Shot sounds alternate between thisShoot and thisShoot2.
                    if (!one)
                    {
                        thisShoot.PlayOneShot(pucanj);
                        one = true;
                    }
                    else
                    {
                        thisShoot2.Play();
                        one = false;
                    }
                    
                    // When _gameControl.ammo is set, rounds are not consumed.
                    if(!_gameControl.ammo)
                        brojmetkova--;

                    StartCoroutine("pukniWait");
                    StartCoroutine("shakeWait");
            
                }
                else if (!firstRecoil)
                {
                    StartCoroutine("metakWait");
                    thisShoot.PlayOneShot(prazan);
        
                }
            }
            else
            {
                // Reached when the bolt flips to true but a firing condition fails: no rounds,
                // trigger up, uncharged, magazine out or safety on.
                thisShoot.PlayOneShot(prazan);
            }
        }else
        {
            // A stuck weapon does not cycle here; stuckWait clears stuck and retries.
            StartCoroutine("stuckWait");
        }
    }

    /// <summary>
    /// Because stuck is cleared before the 0.1 s wait, the retried recoil cycles the bolt normally.
    /// </summary>
    IEnumerator stuckWait()
    {
        repetirA.speed = 0.5f;
        repetirA.Play("repetir");
        thisShoot.PlayOneShot(repFwd);
        stuck = false;
        yield return new WaitForSeconds(0.1f);
        recoil();
    }

    IEnumerator sacekajSmoke()
    {
        yield return new WaitForSeconds(1f);
        SmokeEndAnim();
    }

    /// <summary>
    /// Runs after each shot. After 0.1 s it returns the bolt if rounds remain. When the weapon is
    /// empty, only puska cycles it, and okidacOn is cleared. Flash and vibration follow, and the
    /// shell sound 0.6 s later.
    /// </summary>
    IEnumerator pukniWait()
    {
        
        bulletfired++;
        ShellsAnim();
        StopCoroutine("shakeWait");
        yield return new WaitForSeconds(0.1f);
        if(brojmetkova!= 0)
        {
            if (!stuck)
            {
                recoil();
            }
            else
            {
                repetirA.speed = 0.5f;
                repetirA.Play("stuckRep");
            }
        }
        else
        {
            if (puska)
            {
                recoil();
            }
            okidacOn = false;
        }
        Options();
        yield return new WaitForSeconds(0.6f);
        thisShoot.PlayOneShot(shells);
    }

    IEnumerator shakeWait()
    {
        yield return new WaitForSeconds(0.02f);
        GameObject objName1 = GameObject.Find("Kundak");
        Animation a2 = objName1.GetComponent<Animation>();
    }

    void dugmePre()
    {
        StartCoroutine("dugmeS");
    }

    /// <summary>
    /// The magazine toggles. Ejecting sets the count to 0, discarding any rounds left. Inserting
    /// gives a full BulletNum, 30 if BulletNum is 30, even after a partial magazine. It then jolts
    /// shakeRotate for 0.08 s after a 0.55 s delay.
    /// </summary>
    IEnumerator dugmeS()
    {
        Debug.Log(dugmeOn);
        if (!dugmeOn)
        {
            dugmeOn = true;
            thisShoot.PlayOneShot(clipOut);
            brojmetkova = 0;
            sarzerA.Play("sarzer");
            pucao = false;
            yield return new WaitForSeconds(0.01f);
        }
        else if (dugmeOn)
        {
            sarzerA.Play("sarzerStop");
            brojmetkova = BulletNum;
            dugmeOn = false;
            yield return new WaitForSeconds(0.55f);
            shakeRotate.rotateFloat = 0.11f;
            shakeRotate.rotate = 2f;
            thisShoot.PlayOneShot(clipIn);
            yield return new WaitForSeconds(0.08f);
            shakeRotate.rotateFloat = 0.11f;
            shakeRotate.rotate = 0.0f;

        }
    }

    /// <summary>
    /// The loop ends when the trigger is released (rafalBool false), rounds run out, or the weapon
    /// is uncharged; okidacOn is set on each pass so recoil treats the trigger as held.
    /// </summary>
    IEnumerator rafalControl()
    {
        while (rafalBool && brojmetkova > 0 && !firstRecoil)
        {
            if (brojmetkova != 0)
            {
                okidacOn = true;
                recoil();
                yield return new WaitForSeconds(rafalFloat);
            }

        }
        
    }

    /// <summary>
    /// Outside the Editor, calls the Java methods "Flash" and "Vibrate" on the current Unity
    /// activity; the using blocks release the JNI references.
    /// </summary>
    public void Options()
    {
        if (_gameControl.flash)
        {
            Debug.Log("Blic");
            if (!Application.isEditor)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("Flash", string.Empty);
                    }
                }
            }
        }
        if (_gameControl.vibrate)
        {
            if(!Application.isEditor)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("Vibrate", string.Empty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// switchKocnica cycles 1..lock_state_num and then wraps to 1. Case 4 sets it to 0, so the next
    /// tap gives 1.
    /// </summary>
    void kocnicaMode()
    {
        // With lock_state_num 3 and rafal true the sequence is 1 safe, 2 auto, 3 semi, then 1
        // again.
        if (switchKocnica != lock_state_num)
        {
            switchKocnica++;

        }
        else
        {
            switchKocnica = 1;
        }

        switch (switchKocnica)
        {
            case 1:
               
                rafalBool = false;
                rafalBo = false;
                kocnicaA.Play("auto_locked");
                thisShoot.PlayOneShot(clipOut);
                kocnicaOn = true;

                break;
            case 2:

                // Without rafal this is semi, and the counter is set to 0, so the next tap lands
                // on case 1.
                if (rafal)
                {
                    kocnicaA.Play("locked_auto");
                    thisShoot.PlayOneShot(clipOut);
                    rafalBool = true;
                    rafalBo = true;
                    kocnicaOn = false;
                }
                else
                {
                    rafalBool = false;
                    rafalBo = false;
                    kocnicaA.Play("semi_auto");

                    kocnicaOn = false;
                    switchKocnica = 0;
                }



                break;
            case 3:

                // Without rafal, case 3 leaves the weapon on safe and sets the counter to 1, so
                // the next tap lands on case 2.
                if (rafal)
                {
                    kocnicaA.Play("auto_semi");
                    rafalBool = false;
                    rafalBo = false;
                    kocnicaOn = false;
                }
                else
                {
                    rafalBool = false;
                    rafalBo = false;
                    kocnicaA.Play("auto_semi");

                    kocnicaOn = true;
                    switchKocnica = 1;
                }

                break;

            // This plays the semi_auto animation but sets the burst flags.
            case 4:
                kocnicaA.Play("semi_auto");
                rafalBool = true;
                rafalBo = true;
                kocnicaOn = false;
                switchKocnica = 0;
                break;
        }
    }

    /// <summary>
    /// The round is removed after 0.1 s, with a floor of 0, and the loose-bullet sound follows 0.7
    /// s later.
    /// </summary>
    IEnumerator metakWait()
    {
        thisShoot.PlayOneShot(prazan);
        metakCev.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        if (brojmetkova > 0)
        {
            brojmetkova--;
        }

        yield return new WaitForSeconds(0.7f);
        thisShoot.PlayOneShot(bullets);
    }

    void recoilBut()
    {
        StartCoroutine("recoilWait");
    }

    /// <summary>
    /// With the bolt forward, the first recoil flips it back with okidacOn cleared, which only
    /// dry-clicks. After 0.1 s a second recoil returns it and charges the weapon. A bolt already
    /// back gets only the second call.
    /// </summary>
    IEnumerator recoilWait()
    {

        if (!repetirOn)
        {
            cauraObj.GetComponent<SpriteRenderer>().enabled = false;
            thisShoot.PlayOneShot(repBack);
            okidacOn = false;

            recoil();
            yield return new WaitForSeconds(0.1f);
        }
        recoil();
        thisShoot.PlayOneShot(repFwd);
        

    }

    void OkidacGui()
    {
        Okidac();
    }

    /// <summary>
    /// Mirrors the mouse release, but leaves pressed set.
    /// </summary>
    void okidacStopGui()
    {
        okidacA.Play("okidacStop");
        
        rafalBool = false;
        if (rep)
        {
            recoil();
            rep = false;
            thisShoot.PlayOneShot(repFwd);
        }
        else
        {
            rep = false;
        }
    }


}

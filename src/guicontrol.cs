/*
 * Drives a menu scene's UI: button handlers bound to this component flip static flags in
 * _gameControl, Control and other scripts, play click sounds and start Animator states. Update
 * watches _gameControl.menuInt and, on each change, starts the menu coroutine, which chooses
 * animations, camera size, music fades and a sprite fade for screens 0 to 3. Camera size and
 * animation variant follow the screen aspect in three tiers. Outside the editor several handlers
 * call methods on the current Android activity through JNI. Static fields carry state between this
 * class and other scripts, and Start resets most of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class guicontrol : MonoBehaviour {

    public static bool reklamaOff = false;

    /// <summary>
    /// Counts Home calls; once it reaches 4, Home starts reklama and sets it back to 0.
    /// </summary>
    public static int P;

    private Animator anim;
    GameObject objectB;

    AudioSource OnMenu;
    AudioSource OnMenuSwitch;
    AudioSource MenuAudio;
    public static bool infoOn;
    public static bool settingsBool;

    /// <summary>
    /// Last menuInt value Update acted on; Start sets it to -1, so the first frame runs menu for
    /// the current screen unless menuInt itself is -1.
    /// </summary>
    int smallInt;
    /// <summary>
    /// Starting alpha of the poz sprite, read in Start; fadein lowers the sprite back to this
    /// value.
    /// </summary>
    float alpha;
    GameObject pozz;

    public static bool musicOn;
    public static int music_state;
    bool firstTime;


    public GameObject TheGame;

    bool nijeKupljena;

    float camVal;
    GameObject enableObj;

    /// <summary>
    /// Mutes menuMusic before the first frame when MusicOnOff.musicOn is false; OnEnable repeats
    /// the check every time the component is enabled again. GameObject.Find returns null when no
    /// active menuMusic exists, and the chained GetComponent would then throw.
    /// </summary>
    void Awake() {

        zombiePanelOn = true;
        if (!MusicOnOff.musicOn)
        {
            GameObject.Find("menuMusic").GetComponent<AudioSource>().mute = true;
        }

    }

    private void OnEnable()
    {

        if (!MusicOnOff.musicOn)
        {
            GameObject.Find("menuMusic").GetComponent<AudioSource>().mute = true;
        }
    }

    /// <summary>
    /// Both setters change moreGamesActive 0.1 s later through a coroutine; only the true setter
    /// plays the switch sound, and it plays it at once.
    /// </summary>
    public static bool moreGamesActive;
    public void mGamesBoolTRUE()
    {
        StartCoroutine(ChangeMGbooltrue());
        OnMenuSwitch.Play();
    }
    IEnumerator ChangeMGbooltrue()
    {
        yield return new WaitForSeconds(0.1f);
        moreGamesActive = true;
    }
    public void mGamesBoolFALSE() {
        StartCoroutine(ChangeMGboolfalse());
    }
    IEnumerator ChangeMGboolfalse() {
        yield return new WaitForSeconds(0.1f);
        moreGamesActive = false;
    }


    public GameObject ZombieBTN_GO;
    public static bool usaoJednom;

    public GameObject InterZombiePanel;
    public static bool zombiePanelOn;
    /// <summary>
    /// Clearing zombiePanelOn before the 2 s wait in UpaliZombiPanel ends keeps InterZombiePanel
    /// hidden. This method also sends GooglePLay to the _gplay object and calls zoviBanner.
    /// </summary>
    public void PromeniZombieBool()
    {
        zombiePanelOn = false;
        GameObject.Find("_gplay").gameObject.SendMessage("GooglePLay");
        zoviBanner();
    }
    IEnumerator UpaliZombiPanel()
    {
        yield return new WaitForSeconds(2);
        if (zombiePanelOn)
        {
            InterZombiePanel.SetActive(true);
        }
    }

    void Start() {

        // nijeKupljena keeps its default false when the kupiti key is absent; otherwise it is true
        // for any stored value above 0.
        if (PlayerPrefs.HasKey("kupiti"))
        {
            nijeKupljena=(PlayerPrefs.GetInt("kupiti") > 0);
        }
        


        // Static fields outlive scene reloads, so Start puts them back to their opening values
        // every time the scene starts.
        zombiePanelOn = true;
        StartCoroutine(UpaliZombiPanel());
        P = 0;
        infoOn = false;
        usaoJednom = false;
        // The zombie button stays hidden until ActivateZombie shows it. menu only starts
        // ActivateZombie after usaoJednom has been set by entering screen 2.
        ZombieBTN_GO.SetActive(false);
        moreGamesActive = false;
        OnMenu = GameObject.Find("MenuAudio").GetComponent<AudioSource>();
        OnMenuSwitch = GameObject.Find("SwitchAudio").GetComponent<AudioSource>();
        MenuAudio = GameObject.Find("menuMusic").GetComponent<AudioSource>();
        smallInt = -1;
        anim = GetComponent<Animator>();
        pozz = GameObject.Find("poz");
        alpha = pozz.GetComponent<SpriteRenderer>().color.a;

        MenuAudio.volume = 1;

        // Turning Mirror off and on within the same frame makes Unity run its disable and enable
        // callbacks, if it defines them.
        GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = false;
        GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = true;


        // Aspect tiers used throughout the class: at least 1.7 gives size 5, at least 1.5 gives
        // size 6, and anything narrower gives 7. For example, 1920x1080 (1.78) gets 5, 1280x800
        // (1.6) gets 6 and 1024x768 (1.33) gets 7.
        if (Camera.main.aspect >= 1.7)
        {

            Debug.Log("16:9");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;

        }
        else if (Camera.main.aspect >= 1.5)
        {

            Debug.Log("16:10");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
        }
        else
        {
            Debug.Log("4:3");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
        }

    }



    void Update(){

        // Polls menuInt so that menu runs once per change rather than every frame. menu is started
        // by name, as are the coroutines it starts and stops.
        if (_gameControl.menuInt != smallInt )
        {
            smallInt = _gameControl.menuInt;
            StartCoroutine("menu");
        }

    }

    /// <summary>
    /// Shows the zombie button 1.6 s after the start.
    /// </summary>
    IEnumerator ActivateZombie()
    {
        yield return new WaitForSeconds(1.6f);
        ZombieBTN_GO.SetActive(true);
    }
    public void ClickZombiFun()
    {
        // Outside the editor, fetches the current activity through UnityPlayer and calls its
        // callFlurry_single method with an event string. The using blocks dispose the JNI
        // wrappers. Every activity call below follows the same pattern.
        if (!Application.isEditor)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("callFlurry_single", "aZombie_icon_click ");

                }
            }
        }
    }
    public void InterstitialZombiFun()
    {
        if (!Application.isEditor)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("callFlurry_single", "aZombie_interstitial_click ");

                }
            }
        }
    }


    /// <summary>
    /// Does nothing while settingsBool is set, so the settings view keeps its own animation. It
    /// first stops any running slowAudio by name, because a half-finished fade would leave the
    /// music quiet; cases 0 to 2 then set the volume back to 1. A menuInt outside 0 to 3 matches no
    /// case.
    /// </summary>
    IEnumerator menu()
    {
        StopCoroutine("slowAudio");

        if (!settingsBool)
        {
            switch (_gameControl.menuInt)
            {
                case 0:
                    MenuAudio.volume = 1;
                    if (Camera.main.aspect >= 1.7)
                    {
                        anim.Play("off");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;
                    }
                    else if (Camera.main.aspect >= 1.5)
                    {
                        anim.Play("off");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
                    }
                    else
                    {
                        anim.Play("off43");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
                    }
                    if (!MenuAudio.isPlaying)
                    {
                        MenuAudio.Play();
                    }
                    // Screen 0 shows the zombie button again only after screen 2 has been visited
                    // at least once.
                    if (usaoJednom) {
                        StartCoroutine(ActivateZombie());
                    }
                    break;
                case 1:
                    MenuAudio.volume = 1;
                    if (Camera.main.aspect >= 1.7)
                    {
                        anim.Play("left");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;
                    }
                    else if (Camera.main.aspect >= 1.5)
                    {
                        anim.Play("left");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
                    }
                    else
                    {
                        anim.Play("left43");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
                    }
                    if (!MenuAudio.isPlaying)
                    {
                        MenuAudio.Play();
                    }
                    // Unlike case 0, this case skips ActivateZombie when the button is already
                    // visible.
                    if (usaoJednom && !ZombieBTN_GO.activeInHierarchy)
                    {
                        StartCoroutine(ActivateZombie());
                    }

                    // Cancels a darkening that is still running before fadein brings poz back
                    // toward alpha. Stopping by name works only because both fades are started by
                    // name.
                    StopCoroutine("fadeout");
                    StartCoroutine("fadein");

                    break;
                case 2:
                    MenuAudio.volume = 1;
                    if (Camera.main.aspect >= 1.7)
                    {

                        Debug.Log("16:9");
                        anim.Play("left");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;

                    }
                    else if (Camera.main.aspect >= 1.5)
                    {

                        Debug.Log("16:10");
                        anim.Play("left");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
                    }
                    else
                    {
                        Debug.Log("4:3");
                        anim.Play("left43");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
                    }
                    if (!MenuAudio.isPlaying)
                    {
                        MenuAudio.Play();
                    }
                    StopCoroutine("fadeout");
                    StartCoroutine("fadein");

                    StopCoroutine(ActivateZombie());
                    // Records that screen 2 has been entered, which lets later visits to screens 0
                    // and 1 show the zombie button.
                    usaoJednom = true;
                    break;
                case 3:
                    // Fades the music only if it is playing. The panel animation depends on aspect
                    // unless revoBool is set, which selects panelAnim2 regardless of aspect.
                    // fadeout then darkens poz.
                    if (MenuAudio.isPlaying)
                    {
                        StartCoroutine("slowAudio");
                    }

                    if (!_gameControl.revoBool)
                    {
                        if (Camera.main.aspect >= 1.7)
                        {

                            Debug.Log("16:9");
                            anim.Play("panelAnim");
                            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;

                        }
                        else if (Camera.main.aspect >= 1.5)
                        {

                            Debug.Log("16:10");
                            anim.Play("panelAnim");
                            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
                        }
                        else
                        {
                            Debug.Log("4:3");
                            anim.Play("panelAnim43");
                            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
                        }
                    }
                    else
                    {
                        anim.Play("panelAnim2");
                    }

                    StartCoroutine("fadeout");
                    break;

            }
            Debug.Log("Optim");
            yield break;
        }
    }

    /// <summary>
    /// Hides the zombie button at once, then checks again at 0.2, 0.5 and 0.7 s in total and hides
    /// it if anything has shown it in the meantime.
    /// </summary>
    IEnumerator CheckZombie()
    {
        if (ZombieBTN_GO.activeInHierarchy)
        {
            ZombieBTN_GO.SetActive(false);
            Debug.Log("Ugasen zombie  0");
        }
        yield return new WaitForSeconds(0.2f);
        if (ZombieBTN_GO.activeInHierarchy)
        {
            ZombieBTN_GO.SetActive(false);
            Debug.Log("Ugasen zombie  1");
        }
        yield return new WaitForSeconds(0.3f);
        if (ZombieBTN_GO.activeInHierarchy)
        {
            ZombieBTN_GO.SetActive(false);
            Debug.Log("Ugasen zombie  2");
        }
        yield return new WaitForSeconds(0.2f);
        if (ZombieBTN_GO.activeInHierarchy)
        {
            ZombieBTN_GO.SetActive(false);
            Debug.Log("Ugasen zombie  3");
        }
    }

    /// <summary>
    /// Lowers volume by 0.1 every 0.5 s; from 1 that is about ten steps, roughly five seconds. It
    /// then stops the source and restores volume 1, so the next Play starts at full level.
    /// </summary>
    IEnumerator slowAudio()
    {
        while (MenuAudio.volume > 0)
        {
            MenuAudio.volume -= 0.1f;
            yield return new WaitForSeconds(0.5f);
        }
        MenuAudio.Stop();
        MenuAudio.volume = 1;

    }

    /// <summary>
    /// After a 1 s wait, raises poz alpha by 0.015 per step until it is at least 1; from 0.4 that
    /// takes 40 steps. The red channel is written into all three colour channels. WaitForSeconds
    /// never resumes before the next frame, so at most one step happens per frame.
    /// </summary>
    IEnumerator fadeout()
    {
        yield return new WaitForSeconds(1);
        float alph = pozz.GetComponent<SpriteRenderer>().color.a;
        float rgb = pozz.GetComponent<SpriteRenderer>().color.r;
        while (alph < 1)
        {
            alph += 0.015f;
            pozz.GetComponent<SpriteRenderer>().color = new Color(rgb, rgb, rgb, alph);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Lowers alpha by 0.015 per step until it is no longer above the Start value, so the last step
    /// can pass the target. For example, going from 1 to 0.5 takes 34 steps and ends near 0.49.
    /// </summary>
    IEnumerator fadein()
    {
        float alph = pozz.GetComponent<SpriteRenderer>().color.a;
        float rgb = pozz.GetComponent<SpriteRenderer>().color.r;
        while (alph > alpha)
        {
            alph -= 0.015f;
            pozz.GetComponent<SpriteRenderer>().color = new Color(rgb, rgb, rgb, alph);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Sets Control.okidacOn before sending OkidacGui to Telo. SendMessage invokes the method of
    /// that name on Telo's components. If no active Telo exists, Find returns null and the call
    /// throws.
    /// </summary>
    public void shot() {

        Control.okidacOn = true;
        objectB = GameObject.Find("Telo");
        objectB.SendMessage("OkidacGui");

    }
    /// <summary>
    /// Leaves Control.okidacOn unchanged; repetir is the handler that clears it.
    /// </summary>
    public void ShotUp()
    {
        objectB = GameObject.Find("Telo");
        objectB.SendMessage("okidacStopGui");

    }
    public void repetir() {

        Control.okidacOn = false;
        objectB = GameObject.Find("Telo");
        objectB.SendMessage("recoilBut");

    }

    public void dugme() {
        objectB = GameObject.Find("Telo");
        objectB.SendMessage("dugmePre");
    }

    public void KocnMod()
    {
        objectB = GameObject.Find("Telo");
        objectB.SendMessage("kocnicaMode");
    }





    public void Home()
    {
        // Every fourth call starts reklama; for example, P goes 1, 2, 3, then 4, which starts
        // reklama and resets P to 0.
        P++;
        Debug.Log("P je "+P);
        if (P >= 4) {
            StartCoroutine(reklama());
            P = 0;
        }

        // The score is reported only outside the editor, and the callback ignores the result. The
        // total is saved locally in either case.
        if (!Application.isEditor)
        {
            Social.ReportScore(_gplay.ukupnometkova, "YOUR_LEADERBOARD_ID", delegate (bool success) {

            });
        }
        PlayerPrefs.SetInt("ukupnometkova",_gplay.ukupnometkova);

        // Mirror is disabled while the clones are destroyed, enabled during the animation switch
        // and disabled again at the end, so Home always leaves Mirror off.
        GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = false;
        // Setting menuInt to 0 makes the next Update run menu case 0, unless menuInt was already
        // 0.
        _gameControl.menuInt = 0;

        // Instantiated copies carry Unity's "(Clone)" suffix, so these names are built from gunNum
        // and swipeX.pozicija to find the current weapon copies.
        Destroy(GameObject.Find("" + _gameControl.gunNum + "(Clone)"));
        Destroy(GameObject.Find("HandgunMenu(Clone)"));
        Destroy(GameObject.Find("RevolverMenu(Clone)"));
        Destroy(GameObject.Find("MeniRotate(Clone)"));
        Destroy(GameObject.Find("" + swipeX.pozicija + "(Clone)"));

        GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = true;
        if (Camera.main.aspect >= 1.7)
        {

            Debug.Log("16:9");
            anim.Play("off");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;

        }
        else if (Camera.main.aspect >= 1.5)
        {

            Debug.Log("16:10");
            anim.Play("off");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
        }
        else
        {
            Debug.Log("4:3");
            anim.Play("off43");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
        }
        GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = false;
        // Re-runs Start on Zoom, if an active Zoom exists, through SendMessage.
        if (GameObject.Find("Zoom") != null)
        {
            GameObject.Find("Zoom").SendMessage("Start");
        }
        OnMenuSwitch.Play();

    }

    /// <summary>
    /// Runs backToRMenu after a 0.1 s delay.
    /// </summary>
    void CallIN() {
        StartCoroutine(backToRM());
    }
    IEnumerator backToRM()
    {
        yield return new WaitForSeconds(0.1f);
        backToRMenu();
    }

    /// <summary>
    /// The checks are separate ifs, not else-ifs. Home sets menuInt to 0, so after the screen 0 or
    /// screen 2 branch the later checks no longer match.
    /// </summary>
    public void backToRMenu() {

        if (_gameControl.menuInt == 0)
        {
            // Offsets the increment in Home, so returning from screen 0 leaves P unchanged; with P
            // at 3 it drops to 2 and Home brings it back to 3 without starting reklama.
            P--;
            Home();
        }
        if (_gameControl.menuInt == 1)
        {
            if (Camera.main.aspect >= 1.7)
            {

                anim.Play("left");
                GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;

            }
            else if (Camera.main.aspect >= 1.5)
            {

                anim.Play("left");
                GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
            }
            else
            {
                anim.Play("left43");
                GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
            }
            // The as-cast yields null if MeniRotate is missing from Resources, and the next line
            // would then throw. The copy is parented under TheGame.
            GameObject p = Instantiate(Resources.Load("MeniRotate")) as GameObject;
            p.transform.parent = TheGame.transform;
            OnMenuSwitch.Play();
        }
        if (_gameControl.menuInt == 2)
        {
            Home();

        }
        // infoOn is cleared 0.07 s later, on every path through this method.
        StartCoroutine(WaitInfo());
    }

    IEnumerator WaitInfo() {
        yield return new WaitForSeconds(0.07f);
        infoOn = false;
    }


    /// <summary>
    /// Calls reklama_Home_NoAdmob only when neither detectSwipe.kupljenaApp nor _buysetup.isbought
    /// is set. The following log line also runs in the editor.
    /// </summary>
    void PozoviReklamu()
    {
        if (!detectSwipe.kupljenaApp)
        {
            if (!_buysetup.isbought)
            {

                if (!Application.isEditor)
                {
                    using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            obj_Activity.Call("reklama_Home_NoAdmob", "");

                        }
                    }
                }
                Debug.Log("      !!!!!      SARZER        reklama_Home_NoAdmob!!!!!  ");
            }
        }
        else
        {
            Debug.Log("KUPLJENA");
        }
    }

    /// <summary>
    /// Waits 0.1 s, then calls reklama_Home on the activity only when neither
    /// detectSwipe.kupljenaApp nor _buysetup.isbought is set.
    /// </summary>
    IEnumerator reklama()
    {
        yield return new WaitForSeconds(0.1f);
        if (!detectSwipe.kupljenaApp)
        {
            if (!_buysetup.isbought)
            {
                Debug.Log("reklamaIde");
                if (!Application.isEditor)
                {
                    using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            obj_Activity.Call("reklama_Home", "");
                            Debug.Log("!!!!!!reklama!!!!!!!!");

                        }
                    }
                }
            }
           
        }
        else
        {
            Debug.Log("KUPLJENA");
        }
    }

    /// <summary>
    /// Calls ShowBanner under the same two flags as reklama, outside the editor only.
    /// </summary>
    public void zoviBanner()
    {
        if (!_buysetup.isbought && !detectSwipe.kupljenaApp)
        {

            if (!Application.isEditor)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("ShowBanner", "");

                    }
                }
            }
        }
    }

    public void back() {

        OnMenuSwitch.Play();
        // Moving menuInt down one makes the next Update run menu for the previous screen; for
        // example, 3 becomes 2. This method sets no lower bound.
        _gameControl.menuInt--;
        // The weapon position is saved under pozOruzja before its copy is destroyed.
        PlayerPrefs.SetInt("pozOruzja", swipeX.pozicija);
        Destroy(GameObject.Find("" + swipeX.pozicija + "(Clone)"));
        Destroy(GameObject.Find("MeniRotate(Clone)"));
        if (Camera.main.aspect >= 1.7)
        {

            Debug.Log("16:9");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;

        }
        else if (Camera.main.aspect >= 1.5)
        {

            Debug.Log("16:10");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
        }
        else
        {
            Debug.Log("4:3");
            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
        }
        // Find only returns active objects, so the null check covers the case where SndOnOff2 is
        // already hidden.
        if (GameObject.Find("SndOnOff2") != null)
        {
            GameObject.Find("SndOnOff2").SetActive(false);
        }

        if (!detectSwipe.kupljenaApp)
        {
            // ShowBanner is requested here only after zombiePanelOn has been cleared. HideBanner
            // below is called on every run outside the editor.
            if (!_buysetup.isbought && !zombiePanelOn)
            {

                if (!Application.isEditor)
                {
                    using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            obj_Activity.Call("ShowBanner", "");

                        }
                    }
                }
            }
        }
        if (!Application.isEditor)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("HideBanner", "");

                }
            }
        }
    }


    public void Plus() {
        // _gunMenu.right is set before gunNum changes, for forward (Plus) or backward (Minus).
        // Neither handler sets a range for gunNum.
        _gunMenu.right = true;
        _gameControl.gunNum++;
        OnMenu.Play();
    }

    public void slow() {
        _gameControl.slowmo = !_gameControl.slowmo;
        OnMenuSwitch.Play();
    }

    public void Minus() {
        _gunMenu.right = false;
        _gameControl.gunNum--;
        OnMenu.Play();
    }

    public void settings() {

        OnMenuSwitch.Play();
        // While settingsBool is true, menu ignores menuInt changes.
        settingsBool = true;


        // A zero scale hides the weapon copy without destroying it; settingsOff restores scale 1.
        // This throws if no such copy is active.
        GameObject.Find("" + swipeX.pozicija + "(Clone)").GetComponent<Transform>().localScale = new Vector3(0,0,0);

         // The settings animation depends first on revoBool, then on rafal.
         if (!_gameControl.revoBool)
        {   
            if (_gameControl.rafal)
            {
                anim.Play("setRafal");
            }
            else
                anim.Play("settings");
        }
        else
        {
            anim.Play("settingRev");
        }
    }

    public void settingsOff() {

        GameObject.Find("" + swipeX.pozicija + "(Clone)").GetComponent<Transform>().localScale = new Vector3(1,1,1);

        settingsBool = false;
        OnMenuSwitch.Play();

            // Unlike menu case 3, this does not check revoBool; it picks the panel animation by
            // aspect alone.
            if (Camera.main.aspect >= 1.7)
            {

                Debug.Log("16:9");
                anim.Play("panelAnim");
                GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;

            }
            else if (Camera.main.aspect >= 1.5)
            {

                Debug.Log("16:10");
                anim.Play("panelAnim");
                GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
            }
            else
            {
                Debug.Log("4:3");
                anim.Play("panelAnim43");
                GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
            }
        
        
    }

    /// <summary>
    /// Sets infoOn, drops the rotating menu copy and saves the weapon position; backToRMenu clears
    /// infoOn again 0.07 s after it runs.
    /// </summary>
    public void info() {

        infoOn = true;
        OnMenuSwitch.Play();
        Destroy(GameObject.Find("MeniRotate(Clone)"));
        anim.Play("InfoPanel");
        PlayerPrefs.SetInt("pozOruzja", swipeX.pozicija);

    }

    public void Otvori_URL(string url)
    {
        Application.OpenURL(url);
        OnMenuSwitch.Play();
    }

    public void ammo() {
        OnMenuSwitch.Play();
        _gameControl.ammo = !_gameControl.ammo;
    }

    public void vibr() {
        OnMenuSwitch.Play();
        _gameControl.vibrate = !_gameControl.vibrate;
    }

    public void flash() {
        OnMenuSwitch.Play();
        _gameControl.flash = !_gameControl.flash;
    }

    public void slowMo() {
        OnMenuSwitch.Play();
        _gameControl.slowmo = !_gameControl.slowmo;
    }

    public static bool camOn;

    public GameObject cam;
    /// <summary>
    /// camOn follows the enabled state of Mirror on cam after each toggle.
    /// </summary>
    public void mirror() {
        if (!cam.GetComponent<Mirror>().enabled)
        {
            cam.GetComponent<Mirror>().enabled = true;
            camOn = true;
        }
        else
        {
            cam.GetComponent<Mirror>().enabled = false;
            camOn = false;
        }
        OnMenuSwitch.Play();
    }

    /// <summary>
    /// Turning rafal on plays setRafal; turning it off resets Control.rafalFloat to 0.15, the same
    /// value rafalNorm sets.
    /// </summary>
    public void rafal() {
        OnMenuSwitch.Play();
        _gameControl.rafal = !_gameControl.rafal;
        if (_gameControl.rafal)
        {
            anim.Play("setRafal");
        }
        else
        {
            Control.rafalFloat = 0.15f;
        }
    }

    public void rafalNorm()
    {
        OnMenuSwitch.Play();
        Control.rafalFloat = 0.15f;
    }

    /// <summary>
    /// rafalFast sets 0.07 and rafalSlow sets 0.25, on either side of the 0.15 that rafalNorm sets.
    /// </summary>
    public void rafalFast()
    {
        OnMenuSwitch.Play();
        Control.rafalFloat = 0.07f;
    }
    public void rafalSlow()
    {
        OnMenuSwitch.Play();
        Control.rafalFloat = 0.25f;
    }

    /// <summary>
    /// Sends OnMouseDown to the trigger object, reusing its mouse handler from a UI button;
    /// revPucajStop sends moreOnMouseUp.
    /// </summary>
    public void revPucaj()
    {
        objectB = GameObject.Find("trigger");
        objectB.SendMessage("OnMouseDown");
    }
    public void revPucajStop()
    {

        objectB = GameObject.Find("trigger");
        objectB.SendMessage("moreOnMouseUp");
    }



    /// <summary>
    /// Deletes the stored kupiti key, writes 0 under kupljenaAplikacija and resets both flags
    /// before sending RestorePurchases. PlayerPrefs.Save writes these changes to storage at once.
    /// </summary>
    public void restorePurchase()
    {
        PlayerPrefs.DeleteKey("kupiti");
        detectSwipe.kupljenaApp = false;
        PlayerPrefs.SetInt("kupljenaAplikacija", detectSwipe.kupljenaApp ? 1 : 0);
        PlayerPrefs.Save();
        _buysetup.isbought = false;
        GameObject.Find("_Univerzalni_IAP").SendMessage("RestorePurchases");
    }

    public void share()
    {
        // The switch sound plays in the editor too; only the activity call is limited to device
        // runs, here and in rate and more.
        OnMenuSwitch.Play();

        if (!Application.isEditor)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("Share", "");

                }
            }
        }
    }

    public void rate()
    {
        OnMenuSwitch.Play();

        if (!Application.isEditor)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("Rate", "");

                }
            }
        }
    }
    public void more()
    {
        OnMenuSwitch.Play();

        if (!Application.isEditor)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("moreApps", "");

                }
            }
        }
    }
}

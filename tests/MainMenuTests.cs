/*
 * xUnit tests drive the main menu through the Scene, MainScene and Engine helpers. Each test
 * begins with Scene.StartMenu or Scene.New, then acts by taps, swipes, Escape presses or direct
 * guicontrol calls. It then advances game time with Engine.Run or Engine.Frame and checks objects,
 * static game flags, PlayerPrefs and the recorded phone calls. These tests read the screen from
 * _gameControl.menuInt: 0 on the start screen, 1 on the weapon wheel and 2 with a weapon open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu on the example's main scene.</summary>
public class MainMenuTests
{
	/// <summary>
	/// Unity's GameObject.Find skips inactive objects, so a null here means the object is hidden or
	/// gone, and the panel and clone checks rely on that.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }
	static GameObject Canvas { get { return Find("Canvas"); } }
	/// <summary>
	/// The wheel is an instance of the MeniRotate prefab, so its name carries the (Clone) suffix,
	/// and null means no wheel is shown.
	/// </summary>
	static GameObject Wheel { get { return Find("MeniRotate(Clone)"); } }

	[Fact]
	public void StartScreenShowsMenuMusicAndZombiePanel()
	{
		Scene.StartMenu(false);
		Assert.Equal("TheGame", Find("Menu(Clone)").transform.parent.name);
		Assert.Equal(5, Camera.main.orthographicSize);
		Assert.True(Find("menuMusic").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("Panel_Zombie").activeSelf);
		Assert.True(guicontrol.zombiePanelOn);
		// With the zombie panel up, tapping Weapons must leave menuInt at 0, so the wheel does not
		// open.
		Engine.Tap(Find("Weapons"));
		Assert.Equal(0, _gameControl.menuInt);
	}

	/// <summary>
	/// Wider screens give smaller sizes: 16:9 gives 5, 16:10 gives 6 and 4:3 gives 7.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, 5)]
	[InlineData(1440, 900, 6)]
	[InlineData(1024, 768, 7)]
	public void CameraSizeFollowsAspect(int width, int height, float size)
	{
		Scene.New();
		// The screen size is set before the scene is built, and half a second of game time then
		// lets its scripts size the camera.
		Engine.ScreenSize(width, height);
		MainScene.Build();
		Engine.Run(0.5f);
		Assert.Equal(size, Camera.main.orthographicSize);
	}

	[Fact]
	public void WeaponsOpensTheWheelAndFadesTheBackgroundIn()
	{
		Scene.StartMenu();
		SpriteRenderer poz = Find("poz").GetComponent<SpriteRenderer>();
		poz.color = new Color(0.6f, 0.6f, 0.6f, 1);
		Scene.OpenList(5);
		Assert.Equal(1, _gameControl.menuInt);
		Assert.Equal("TheGame", Wheel.transform.parent.name);
		Assert.Equal("left", Canvas.GetComponent<Animator>().state);
		// poz was set fully opaque above, and after two seconds of game time its alpha must sit
		// near 0.39.
		Engine.Run(2);
		Assert.InRange(poz.color.a, 0.38f, 0.4f);
	}

	[Fact]
	public void WheelSwipesWrapAndATapOpensTheSlot()
	{
		Scene.StartMenu();
		Scene.OpenList(11);
		// The wheel wraps: a right swipe from slot 11 gives 1, which is also stored under
		// pozOruzja, and the left swipe back turns 1 into 11.
		Engine.Swipe(Wheel, new Vector2(300, 0), 0.1f);
		Assert.Equal(1, swipeX.pozicija);
		Assert.Equal(1, PlayerPrefs.GetInt("pozOruzja"));
		Assert.Equal(detectSwipe.oruzja_opis[1, 1], Find("Descr").GetComponent<Text>().text);
		Engine.Swipe(Wheel, new Vector2(-300, 0), 0.1f);
		Assert.Equal(11, swipeX.pozicija);
		Assert.Equal(detectSwipe.oruzja_opis[0, 1], Find("Descr").GetComponent<Text>().text);
		// A vertical swipe must leave the slot alone.
		Engine.Swipe(Wheel, new Vector2(0, 300), 0.1f);
		Assert.Equal(11, swipeX.pozicija);
		Engine.Swipe(Wheel, new Vector2(300, 0), 0.1f);
		// A 5-pixel move over half a second counts as a tap, not a swipe, so it opens the slot and
		// menuInt becomes 2.
		Engine.Swipe(Wheel, new Vector2(5, 0), 0.5f);
		Assert.Equal(2, _gameControl.menuInt);
	}

	[Fact]
	public void OpeningAWeaponPlacesItAndCallsTheInterstitialWhenFree()
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		Assert.Equal(2, _gameControl.menuInt);
		Assert.Equal("TheGame", Find("4(Clone)").transform.parent.name);
		Assert.Null(Wheel);
		// The interstitial and the banner hiding reach the phone only as strings recorded by
		// AndroidJavaObject.Call.
		Assert.Contains("reklama_Home()", Engine.ActivityCalls);
		Assert.Contains("HideBanner()", Engine.ActivityCalls);
		Assert.Equal("panelAnim", Canvas.GetComponent<Animator>().state);
	}

	[Fact]
	public void NoAdIsCalledOnceBought()
	{
		Scene.StartMenu();
		// Marks the game bought both in PlayerPrefs and in the two static flags, then clears the
		// phone log so only later calls are checked.
		PlayerPrefs.SetInt("kupljenaAplikacija", 1);
		detectSwipe.kupljenaApp = true;
		_buysetup.isbought = true;
		Engine.ActivityCalls.Clear();
		Scene.OpenWeapon(4);
		guicontrol gui = Canvas.GetComponent<guicontrol>();
		// Four Home calls are the number that brings an interstitial when the game is not bought,
		// as the next test shows.
		for (int i = 0; i < 4; i++) { gui.Home(); Engine.Run(0.3f); }
		Canvas.SendMessage("PozoviReklamu");
		gui.zoviBanner();
		gui.back();
		Assert.DoesNotContain(Engine.ActivityCalls, c => c.StartsWith("reklama") || c == "ShowBanner()");
	}

	[Fact]
	public void HomeReturnsToTheStartAndEveryFourthCallsTheInterstitial()
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		guicontrol gui = Canvas.GetComponent<guicontrol>();
		// Cleared after OpenWeapon, which itself calls reklama_Home, so the count below starts
		// from the Home calls alone.
		Engine.ActivityCalls.Clear();
		gui.Home();
		Engine.Run(0.5f);
		Assert.Equal(0, _gameControl.menuInt);
		Assert.Null(Find("4(Clone)"));
		Assert.NotNull(Find("Menu(Clone)"));
		// Going home stores the total under ukupnometkova.
		Assert.True(PlayerPrefs.HasKey("ukupnometkova"));
		// The second and third Home calls still make no interstitial, the fourth makes one, and
		// guicontrol.P is back at 0 afterwards.
		for (int i = 0; i < 2; i++) { gui.Home(); Engine.Run(0.3f); }
		Assert.DoesNotContain("reklama_Home()", Engine.ActivityCalls);
		gui.Home();
		Engine.Run(0.3f);
		Assert.Contains("reklama_Home()", Engine.ActivityCalls);
		Assert.Equal(0, guicontrol.P);
	}

	[Fact]
	public void BackStepsOneScreenAndBackToRMenuRebuildsTheWheel()
	{
		Scene.StartMenu();
		Scene.OpenList(3);
		guicontrol gui = Canvas.GetComponent<guicontrol>();
		gui.back();
		Engine.Run(0.5f);
		Assert.Equal(0, _gameControl.menuInt);
		Assert.Null(Wheel);
		Assert.Equal(3, PlayerPrefs.GetInt("pozOruzja"));
		// menuInt is set to 1 by hand while no wheel exists, so backToRMenu must rebuild the wheel
		// and play the left animation.
		_gameControl.menuInt = 1;
		Engine.Run(0.5f);
		gui.backToRMenu();
		Engine.Run(0.1f);
		Assert.Equal("left", Canvas.GetComponent<Animator>().state);
		Assert.NotNull(Wheel);
	}

	[Fact]
	public void EscapeGoesBackOnEachScreen()
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.5f);
		Assert.Equal(0, _gameControl.menuInt);
		Assert.Null(Find("4(Clone)"));
		Scene.OpenList(4);
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.5f);
		Assert.Equal(0, _gameControl.menuInt);
		Assert.Null(Wheel);
		// Transform.Find also finds inactive children, unlike GameObject.Find, so the hidden panel
		// can be reached and shown.
		Find("Canvas").transform.Find("moreGamesPanel").gameObject.SetActive(true);
		guicontrol.moreGamesActive = true;
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.3f);
		Assert.False(guicontrol.moreGamesActive);
		Assert.Null(Find("moreGamesPanel"));
		// On the start screen, Escape opens the exit panel and hides the menu, and a second Escape
		// closes the panel and brings the menu back.
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.3f);
		Assert.True(Find("panelExit").activeSelf);
		Assert.Null(Find("Menu(Clone)"));
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.3f);
		Assert.Null(Find("panelExit"));
		Assert.NotNull(Find("Menu(Clone)"));
		Find("TheGame").SendMessage("ExitGame");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void TheWheelPositionSurvivesAQuitAndANewStart()
	{
		Scene.StartMenu();
		Scene.OpenList(5);
		// A left swipe from slot 5 gives 4; after the exit, a new start on the same data folder
		// must read 4 back.
		Engine.Swipe(Wheel, new Vector2(-300, 0), 0.1f);
		Find("TheGame").SendMessage("ExitGame");
		Scene.StartMenu(true, Application.persistentDataPath);
		Engine.Tap(Find("Weapons"));
		Engine.Run(0.5f);
		Assert.Equal(4, swipeX.pozicija);
	}

	[Fact]
	public void EscapeLeavesInfoAndSettings()
	{
		Scene.StartMenu();
		Scene.OpenList(4);
		guicontrol gui = Canvas.GetComponent<guicontrol>();
		gui.info();
		Engine.Run(0.2f);
		// Info replaces the wheel, and Escape must bring the wheel back with menuInt 1.
		Assert.Equal("InfoPanel", Canvas.GetComponent<Animator>().state);
		Assert.Null(Wheel);
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.5f);
		Assert.False(guicontrol.infoOn);
		Assert.Equal(1, _gameControl.menuInt);
		Assert.NotNull(Wheel);
		Engine.Tap(Wheel);
		Engine.Run(1);
		// Settings shrinks the open weapon to x scale 0, and Escape restores 1 while staying on
		// the weapon screen.
		gui.settings();
		Assert.True(guicontrol.settingsBool);
		Assert.Equal(0, Find("4(Clone)").transform.localScale.x);
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.2f);
		Assert.False(guicontrol.settingsBool);
		Assert.Equal(1, Find("4(Clone)").transform.localScale.x);
		Assert.Equal(2, _gameControl.menuInt);
	}

	[Fact]
	public void OptionsToggleTheGameFlags()
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		guicontrol gui = Canvas.GetComponent<guicontrol>();
		gui.rafal();
		Assert.True(_gameControl.rafal);
		gui.settings();
		Assert.Equal("setRafal", Canvas.GetComponent<Animator>().state);
		// Fire-rate presets in Control.rafalFloat: rafalFast gives 0.07, rafalSlow 0.25 and rafal
		// 0.15.
		gui.rafalFast();
		Assert.Equal(0.07f, Control.rafalFloat);
		gui.rafalSlow();
		Assert.Equal(0.25f, Control.rafalFloat);
		gui.rafal();
		Assert.Equal(0.15f, Control.rafalFloat);
		gui.ammo(); gui.flash(); gui.vibr(); gui.slow();
		Assert.True(_gameControl.ammo && _gameControl.flash && _gameControl.vibrate && _gameControl.slowmo);
		// With slowmo on, leaving settings sets the time scale to 0.25, and slowMo puts it back to
		// 1.
		gui.settingsOff();
		Engine.Run(0.1f);
		Assert.Equal(0.25f, Time.timeScale);
		gui.slowMo();
		Engine.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MirrorOptionFlipsTheNextShell()
	{
		Scene.StartMenu();
		guicontrol gui = Canvas.GetComponent<guicontrol>();
		Assert.False(Camera.main.GetComponent<Mirror>().enabled);
		gui.mirror();
		Assert.True(Camera.main.GetComponent<Mirror>().enabled && guicontrol.camOn && Mirror.Ogled);
		// The mirror option acts on shells made after the change, so a shell prefab is registered
		// here with its components added before each copy.
		GameObject shell = Engine.Prefab("shell");
		shell.AddComponent<Animator>();
		shell.AddComponent<AudioSource>();
		shell.AddComponent<caura>();
		GameObject first = (GameObject)Object.Instantiate(shell);
		// One frame lets the new shell's scripts start; with the mirror on, its x scale must be
		// -1.
		Engine.Frame();
		Assert.Equal(-1, first.transform.localScale.x);
		gui.mirror();
		Assert.False(guicontrol.camOn || _gameControl.mirror);
		GameObject second = (GameObject)Object.Instantiate(shell);
		Engine.Frame();
		Assert.Equal(1, second.transform.localScale.x);
		GameObject toggle = Find("MirrorToggle");
		// mirror is called while the toggle's object is inactive, and once that object is active
		// again the Toggle must show isOn true.
		toggle.SetActive(false);
		gui.mirror();
		toggle.SetActive(true);
		Assert.True(toggle.GetComponent<Toggle>().isOn);
	}
}

/*
 * xUnit tests exercise the menu's helper scripts one at a time. Some run on the full main scene
 * from Scene.StartMenu, others on objects built by hand with Scene.Add or MainScene.Obj before
 * Engine.Frame starts them. Actions are taps, swipes and direct method calls. Results are read
 * from the scripts' static fields, from PlayerPrefs and from the host's records:
 * Engine.ActivityCalls, OpenedUrls, Labels and Log. Banner tests build a local folder of tiny PNGs
 * and a link text file and point the banner at it with a file: URL. Purchases are simulated with
 * Engine.MarkPaid on MainScene.ProductId.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's parts (zoom, carousel, wheels, purchase, ads, banner, Play Games, screen helpers) on the example's main scene or the parts the scripts look up.</summary>
public class MenuPartsTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Looked up on every use, because tests build new scenes and the earlier Canvas is gone.
	/// </summary>
	static guicontrol Gui { get { return Find("Canvas").GetComponent<guicontrol>(); } }

	/// <summary>
	/// Each slot zooms to orthographic size 3.1 and moves its weapon to its own x: 0.85 for slot 4
	/// and 1.2 for slot 1.
	/// </summary>
	[Theory]
	[InlineData(4, 3.1f, 0.85f)]
	[InlineData(1, 3.1f, 1.2f)]
	public void ZoomMovesTheWeaponPerSlotAndBack(int slot, float size, float x)
	{
		Scene.StartMenu();
		Scene.OpenWeapon(slot);
		zoom z = Find("Zoom").GetComponent<zoom>();
		z.klik_zoom();
		Assert.Equal(size, Camera.main.orthographicSize);
		Assert.Equal(x, Find(slot + "(Clone)").transform.localPosition.x);
		Assert.True(zoom.zoomed);
		// A second click undoes both changes, back to size 5 and x 0.
		z.klik_zoom();
		Assert.Equal(5, Camera.main.orthographicSize);
		Assert.Equal(0, Find(slot + "(Clone)").transform.localPosition.x);
		Assert.False(zoom.zoomed);
	}

	[Fact]
	public void CarouselButtonsStepAndATapOpensTheGun()
	{
		Scene.StartMenu();
		Gui.Plus();
		Assert.Equal(1, _gameControl.gunNum);
		Assert.True(_gunMenu.right);
		Gui.Minus();
		Assert.False(_gunMenu.right);
		// Builds a carousel item by hand: an animated object whose thisObj points at a separate
		// text object, with a sprite and a collider added before the frame that starts the
		// scripts.
		Scene.Add<Animator>("item").gameObject.AddComponent<thisObj>().TextObj = MainScene.Obj("text");
		Find("text").AddComponent<Animator>();
		Find("item").AddComponent<SpriteRenderer>();
		Find("item").AddComponent<BoxCollider>();
		Engine.Frame();
		SpriteRenderer poz = Find("poz").GetComponent<SpriteRenderer>();
		AudioSource music = Find("menuMusic").GetComponent<AudioSource>();
		Engine.Tap(Find("item"));
		// A tap opens the gun screen (menuInt 3) and plays down on the item. Two seconds later the
		// music is fading, with volume between 0.4 and 0.8, and poz is opaque. Four more seconds
		// stop the music and reset its volume to 1.
		Engine.Run(0.3f);
		Assert.Equal(3, _gameControl.menuInt);
		Assert.Equal("down", Find("item").GetComponent<Animator>().state);
		Engine.Run(2);
		Assert.InRange(music.volume, 0.4f, 0.8f);
		Assert.True(poz.color.a >= 1);
		Engine.Run(4);
		Assert.False(music.isPlaying);
		Assert.Equal(1, music.volume);
	}

	[Fact]
	public void SwipeXYStepsAndATapEntersTheSlot()
	{
		Scene.StartMenu();
		Engine.Prefab("MeniRotate(Clone)");
		GameObject wheel = MainScene.Obj("XY");
		wheel.AddComponent<AudioSource>();
		wheel.AddComponent<BoxCollider>().size = new Vector3(8, 8, 1);
		wheel.AddComponent<swipeXY>();
		Engine.Frame();
		// A right swipe moves swipeXY to slot 2 and draws a Swipe Right label, and a tap then
		// opens weapon 2 under TheGame.
		Engine.Swipe(wheel, new Vector2(300, 0), 0.1f);
		Assert.Equal(2, swipeXY.pozicija);
		Assert.Contains("Swipe Right", Engine.Labels);
		Engine.Tap(wheel);
		Assert.Equal("TheGame", Find("2(Clone)").transform.parent.name);
		Assert.Equal("panelAnim", Find("Canvas").GetComponent<Animator>().state);
	}

	[Fact]
	public void SwipeMenuStepsOnHorizontalSwipesOnly()
	{
		Scene.StartMenu();
		GameObject wheel = MainScene.Obj("SM");
		AudioSource audio = wheel.AddComponent<AudioSource>();
		wheel.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
		wheel.AddComponent<swipeMenu>().on = Scene.Clip("on");
		Engine.Frame();
		// Two right swipes, one left and one vertical leave swipeMenu.pozicija at 1, and the
		// vertical swipe must not move it.
		Engine.Swipe(wheel, new Vector2(300, 0), 0.1f);
		Engine.Swipe(wheel, new Vector2(300, 0), 0.1f);
		Engine.Swipe(wheel, new Vector2(-300, 0), 0.1f);
		Engine.Swipe(wheel, new Vector2(0, 300), 0.1f);
		Assert.Equal(1, swipeMenu.pozicija);
	}

	[Fact]
	public void LockedWheelItemsShowTheProSprite()
	{
		Scene.StartMenu();
		// With the wheel opened at slot 1, slot 11 is shown locked and slot 4 is not.
		PlayerPrefs.SetInt("pozOruzja", 1);
		Engine.Tap(Find("Weapons"));
		Engine.Run(0.5f);
		Assert.True(Find("11").transform.Find("go_pro").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Find("4").transform.Find("go_pro").GetComponent<SpriteRenderer>().enabled);
		// kupiti 0 together with menu_cyl.change makes the wheel redraw its locks on the next
		// frame, and slot 11 must lose its pro sprite.
		PlayerPrefs.SetInt("kupiti", 0);
		menu_cyl.change = true;
		Engine.Frame();
		Assert.False(Find("11").transform.Find("go_pro").GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void PurchaseFailsUnpaidThenUnlocksOncePaidAndRestoreKeepsOnlyThePaid()
	{
		Scene.StartMenu();
		// kupiti 1 with nothing paid makes opening locked slot 11 fail: the menu stays at 0, the
		// kupiti key is deleted and isbought stays false.
		PlayerPrefs.SetInt("kupiti", 1);
		Scene.OpenWeapon(11);
		Assert.Equal(0, _gameControl.menuInt);
		Assert.False(PlayerPrefs.HasKey("kupiti"));
		Assert.False(_buysetup.isbought);
		// While the game is not bought, the ad request goes out as reklama_Home_NoAdmob.
		Find("Canvas").SendMessage("PozoviReklamu");
		Assert.Contains("reklama_Home_NoAdmob()", Engine.ActivityCalls);
		Gui.Home();
		Engine.Run(0.5f);
		// Once the product is marked paid, the same slot opens and both stored flags flip, kupiti
		// to 0 and kupljenaAplikacija to 1.
		Engine.MarkPaid(MainScene.ProductId);
		Scene.OpenWeapon(11);
		Assert.True(_buysetup.isbought && detectSwipe.kupljenaApp);
		Assert.Equal(0, PlayerPrefs.GetInt("kupiti"));
		Assert.Equal(1, PlayerPrefs.GetInt("kupljenaAplikacija"));
		Engine.ActivityCalls.Clear();
		// Four Home calls, enough for an interstitial when not bought, must now make none.
		for (int i = 0; i < 4; i++) { Gui.Home(); Engine.Run(0.3f); }
		Assert.DoesNotContain("reklama_Home()", Engine.ActivityCalls);
		Gui.restorePurchase();
		Assert.True(_buysetup.isbought && detectSwipe.kupljenaApp);
		// After Engine.Reset and a freshly built scene, restorePurchase must clear both flags and
		// store kupljenaAplikacija 0.
		Engine.Reset();
		Scene.New();
		MainScene.Build();
		Engine.Run(0.1f);
		Gui.restorePurchase();
		Assert.False(_buysetup.isbought || detectSwipe.kupljenaApp);
		Assert.Equal(0, PlayerPrefs.GetInt("kupljenaAplikacija"));
	}

	[Fact]
	public void ABoughtSlotDropsItsLockAndOpens()
	{
		Scene.StartMenu();
		Engine.MarkPaid(MainScene.ProductId);
		Scene.OpenWeapon(11);
		// After MarkPaid, slot 11 shows no pro sprite, and a tap on the wheel opens it so menuInt
		// is 2 a second later.
		Assert.False(Find("11").transform.Find("go_pro").GetComponent<SpriteRenderer>().enabled);
		Engine.Tap(Find("MeniRotate(Clone)"));
		Engine.Run(1);
		Assert.Equal(2, _gameControl.menuInt);
	}

	[Fact]
	public void BuySetupAndCheckVariablesReadTheStoredFlags()
	{
		Scene.New();
		// kupiti -1 alone makes isbought true but leaves kupljenaApp false, and checkVariables
		// draws isbought je True as a label.
		PlayerPrefs.SetInt("kupiti", -1);
		Scene.Add<_buysetup>("setup");
		Scene.Add<checkVariables>("check");
		Engine.Frame();
		Assert.True(_buysetup.isbought);
		Assert.False(detectSwipe.kupljenaApp);
		Assert.Contains("isbought je True", Engine.Labels);
		// A second _buysetup started after both keys are 1 sets both flags.
		PlayerPrefs.SetInt("kupiti", 1);
		PlayerPrefs.SetInt("kupljenaAplikacija", 1);
		Scene.Add<_buysetup>("setup2");
		Engine.Frame();
		Assert.True(_buysetup.isbought && detectSwipe.kupljenaApp);
	}

	[Fact]
	public void ShareRateMoreAndLinksGoToThePhone()
	{
		Scene.StartMenu();
		Engine.ActivityCalls.Clear();
		Gui.share();
		Gui.rate();
		Gui.more();
		Gui.ClickZombiFun();
		Gui.Otvori_URL("https://example.org/game");
		// The calls must be recorded in exactly this order, with ZombiFun sent as a
		// callFlurry_single event; the URL goes to the opened-URL list instead.
		Assert.Equal(new[] { "Share()", "Rate()", "moreApps()", "callFlurry_single(aZombie_icon_click )" }, Engine.ActivityCalls);
		Assert.Equal("https://example.org/game", Engine.OpenedUrls[0]);
	}

	/// <summary>
	/// Writes a 33-byte file with just enough PNG for Texture2D.Load. It holds the signature, then
	/// an IHDR chunk length of 13 and its type, then width and height as the low bytes of the
	/// big-endian fields at bytes 16 to 19 and 20 to 23, so only values below 256 fit. The width
	/// doubles as the image number in the name: Png(2, 9) writes com.gunsim.512x128.google_2.png,
	/// read back as 2 by 9.
	/// </summary>
	static string Png(int width, int height)
	{
		byte[] png = new byte[33];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
		png[19] = (byte)width;
		png[23] = (byte)height;
		string dir = Path.Combine(Application.persistentDataPath, "server");
		Directory.CreateDirectory(dir);
		File.WriteAllBytes(Path.Combine(dir, "com.gunsim.512x128.google_" + width + ".png"), png);
		return dir;
	}

	[Fact]
	public void BannerDownloadsCachesAndCyclesTheImages()
	{
		Scene.New();
		string dir = Png(1, 8);
		Png(2, 9);
		File.WriteAllText(Path.Combine(dir, "com.gunsim.512x128.google.txt"), "https://example.org/app");
		MainScene.Build();
		_banner banner = Find("Banner").GetComponent<_banner>();
		// Pointed at the local folder before the run, so the banner fetches from disk.
		banner.URL_LOCATION = "file:" + dir;
		Engine.Run(0.5f);
		// After the fetch, image 2 is cached as Com2.png, the link text is stored in Links, maxNu
		// counts two images and Last holds today's day of month.
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Com2.png")));
		Assert.Equal("https://example.org/app", PlayerPrefs.GetString("Links"));
		Assert.Equal(2, PlayerPrefs.GetInt("maxNu"));
		Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("Last"));
		Assert.NotNull(Find("bannerImage"));
		// The first image (height 8) shows first, and after 5.1 s the slide show has moved to the
		// second (height 9).
		Assert.Equal(8, banner.UrlMat.mainTexture.height);
		Engine.Run(5.1f);
		Assert.Equal(9, banner.UrlMat.mainTexture.height);
		Find("bannerImage").GetComponent<_bannerURL>().openHere();
		Assert.Equal("https://example.org/app", Engine.OpenedUrls[0]);

		// The first banner is switched off. A fresh one with no URL set, and with Last already
		// today, must still load the cached first image.
		banner.gameObject.SetActive(false);
		_banner sameDay = Scene.Add<_banner>("same day");
		sameDay.UrlMat = new Material();
		sameDay.banners = new GameObject[0];
		sameDay.SlideShowPause = 5;
		Engine.Run(0.2f);
		Assert.Equal(8, sameDay.UrlMat.mainTexture.height);
	}

	[Fact]
	public void BannerDeleteTextClearsTheCacheAndAMissingTextHidesTheBanners()
	{
		Scene.New();
		string dir = Png(1, 8);
		// A DELETE text clears the cache: Com1.png is removed, Last goes to 0, Links to a single
		// space and the banner image is hidden.
		File.WriteAllText(Path.Combine(dir, "com.gunsim.512x128.google.txt"), "DELETE");
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "Com1.png"), new byte[] { 1 });
		MainScene.Build();
		Find("Banner").GetComponent<_banner>().URL_LOCATION = "file:" + dir;
		Engine.Run(0.5f);
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "Com1.png")));
		Assert.Equal(0, PlayerPrefs.GetInt("Last"));
		Assert.Equal(" ", PlayerPrefs.GetString("Links"));
		Assert.Null(Find("bannerImage"));
		// Without the text file, a banner given the image in its list must hide it and log NO TXT
		// FILE FOUND; Transform.Find is used because the image is inactive.
		File.Delete(Path.Combine(dir, "com.gunsim.512x128.google.txt"));
		Scene.Add<_banner>("again").banners = new[] { Find("Canvas").transform.Find("bannerImage").gameObject };
		Find("Canvas").transform.Find("bannerImage").gameObject.SetActive(true);
		Find("again").GetComponent<_banner>().URL_LOCATION = "file:" + dir;
		Engine.Run(0.5f);
		Assert.Null(Find("bannerImage"));
		Assert.Contains(Engine.Log, l => l.StartsWith("NO TXT FILE FOUND"));
	}

	[Fact]
	public void PlayGamesSignsInReportsAndSignsOut()
	{
		Scene.StartMenu();
		_gplay.ukupnometkova = 0;
		// While signed in, the login button's child label reads SIGN OUT and the player name.
		Assert.Equal("SIGN OUT \n Player", Find("btn_GPlogin").transform.GetChild(0).GetComponent<Text>().text);
		_gplay.ukupnometkova = 42;
		// UpdateScore stores the total in PlayerPrefs and, while signed in, reports it to the
		// leaderboard.
		_gplay.UpdateScore();
		Assert.Equal(42, PlayerPrefs.GetInt("ukupnometkova"));
		Assert.Equal(42, GooglePlayGames.PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Find("_gplay").GetComponent<_gplay>().gps_login_logoff();
		Assert.Equal("SIGN IN", Find("btn_GPlogin").transform.GetChild(0).GetComponent<Text>().text);
		// Signed out, a new total of 50 is not reported, so the board still holds 42.
		_gplay.ukupnometkova = 50;
		_gplay.UpdateScore();
		Assert.Equal(42, GooglePlayGames.PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Find("_gplay").GetComponent<_gplay>().gps_login_logoff();
		Assert.Equal("SIGN OUT \n Player", Find("btn_GPlogin").transform.GetChild(0).GetComponent<Text>().text);
	}

	/// <summary>
	/// Each screen gives an orthographic size and a field of view: 1920×1080 gives 5 and 93,
	/// 1440×900 gives 6 and 98, 1024×768 gives 7 and 110.
	/// </summary>
	[Theory]
	[InlineData(1920, 1080, 5, 93)]
	[InlineData(1440, 900, 6, 98)]
	[InlineData(1024, 768, 7, 110)]
	public void ScreenHelpersSizeTheCamera(int width, int height, float size, float fieldOfView)
	{
		Scene.New();
		Engine.ScreenSize(width, height);
		Camera camera = Scene.Add<Camera>("Main Camera");
		camera.gameObject.AddComponent<cameraAspect>();
		camera.gameObject.AddComponent<cameraAspectPersp>();
		Engine.Frame();
		Assert.Equal(size, camera.orthographicSize);
		Assert.Equal(fieldOfView, camera.fieldOfView);
		// PixelDensityCamera then sets the size to height / 200: 1080 gives 5.4, 900 gives 4.5 and
		// 768 gives 3.84.
		camera.gameObject.AddComponent<PixelDensityCamera>();
		Engine.Frame();
		Assert.Equal(height / 200f, camera.orthographicSize);
	}

	[Fact]
	public void FpsAndCountLabels()
	{
		Scene.New();
		fps2 fps = Scene.Add<fps2>("fps");
		Text text = Scene.Add<Text>("count");
		text.gameObject.AddComponent<count>();
		count.brojMetkova = 5;
		count.brojMaxMetkova = 7;
		// After 1.5 s of game time, count shows the static totals as 5/7, and fps2 reports 61
		// frames a second, also drawn as a label ending in (61 fps).
		Engine.Run(1.5f);
		Assert.Equal("5/7", text.text);
		Assert.Equal(61, fps.lastFPS);
		Assert.Contains(Engine.Labels, l => l.EndsWith("(61 fps)"));
	}
}

/*
 * Builds the main menu scene in code. Build makes the camera, the sound sources, the canvas and
 * its menu controllers, the store, sign-in and banner objects, and wires their Inspector fields to
 * each other. It then fills the Menu prefab, the weapon wheel prefab and one prefab per rifle
 * slot. Obj makes every named object, Part adds a tappable sprite on a 1.2-unit grid, and Clips
 * fills a script's sound fields by reflection. Magazine reads each rifle's capacity from
 * detectSwipe's description table, so that text must hold a magazine size before Build runs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: the main scene that the menu scripts look up by name, with their Inspector fields,
/// and the prefabs that Resources.Load hands them. Everything else is the scripts' doing.
/// </summary>
public static class MainScene
{
	/// <summary>
	/// Handed to _Univerzalni_IAP, which registers, buys and accepts only this id.
	/// </summary>
	public const string ProductId = "gunsim.pro";
	/// <summary>Wheel slots that hold a rifle (Control_Rifle); the others load blank placeholders.</summary>
	public static readonly int[] RifleSlots = { 1, 2, 4, 7, 8, 9, 11 };
	/// <summary>Wheel slots marked pro: locked until bought.</summary>
	public static readonly int[] ProSlots = { 9, 10, 11 };

	public static GameObject Obj(string name, GameObject parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name);
		// Setting transform.parent keeps the world position, so a child made here stays at the
		// world origin until its localPosition is set, as Part does.
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	public static void Build()
	{
		// Mirror starts enabled, so once its OnEnable runs the mirror option is on.
		GameObject camera = Obj("Main Camera", null, typeof(Camera), typeof(Mirror));
		// MainCamera is the tag that Unity's Camera.main looks for.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		foreach (string audio in new[] { "menuMusic", "MenuAudio", "SwitchAudio", "ClipAudio" })
			Obj(audio, null, typeof(AudioSource));
		GameObject.Find("menuMusic").GetComponent<AudioSource>().loop = true;
		Obj("poz", null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(0.6f, 0.6f, 0.6f, 0.4f);

		GameObject theGame = Obj("TheGame", null, typeof(_buysetup));
		GameObject canvas = Obj("Canvas", null, typeof(Animator));
		// _gameControl shares TheGame with _buysetup, and the store's Kupljena and Ponistena
		// messages are sent to TheGame by name.
		_gameControl game = theGame.AddComponent<_gameControl>();
		game.panelExit = Obj("panelExit", canvas);
		game.Panel_Zombie = Obj("Panel_Zombie", canvas);
		game.moreGamesPanel = Obj("moreGamesPanel", canvas);
		game.zombiDugme = Obj("zombiDugme", canvas);
		// Inactive objects are skipped by GameObject.Find, so scripts reach these three panels
		// only through the fields set above; zombiDugme stays visible.
		foreach (GameObject panel in new[] { game.panelExit, game.Panel_Zombie, game.moreGamesPanel })
			panel.SetActive(false);
		guicontrol gui = canvas.AddComponent<guicontrol>();
		gui.TheGame = theGame;
		gui.cam = camera;
		// guicontrol gets the same button and panel objects that _gameControl holds, so both
		// scripts act on one pair.
		gui.ZombieBTN_GO = game.zombiDugme;
		gui.InterZombiePanel = game.Panel_Zombie;
		Obj("Descr", canvas, typeof(Text));
		Obj("count", canvas, typeof(Text), typeof(count));
		GameObject zoom = Obj("Zoom", canvas, typeof(zoom));
		Obj("ZoomImage", zoom, typeof(Image));
		// toggleBut gets the camera, whose Mirror component holds the mirror option.
		Obj("MirrorToggle", canvas, typeof(Toggle), typeof(toggleBut)).GetComponent<toggleBut>().cam = camera;

		GameObject weapons = Obj("Weapons", null, typeof(BoxCollider));
		weapons.transform.position = new Vector3(0, -4.2f, 0);
		// Gives Weapons a 3 by 1 unit tap box centred at y -4.2.
		weapons.GetComponent<BoxCollider>().size = new Vector3(3, 1, 1);
		Obj("HandGunsButtOn", weapons, typeof(SpriteRenderer));
		_startMenu start = weapons.AddComponent<_startMenu>();
		start.weapons = weapons;
		start.S0 = new Sprite { name = "S0" };
		start.S1 = new Sprite { name = "S1" };

		Obj("_gplay", null, typeof(_gplay));
		Obj("Label", Obj("btn_GPlogin", canvas, typeof(Image)), typeof(Text));
		// Set before any frame runs, because the component's Start registers this id with the
		// store.
		Obj("_Univerzalni_IAP", null, typeof(_Univerzalni_IAP)).GetComponent<_Univerzalni_IAP>().kProductIDNonConsumable = ProductId;

		GameObject bannerImage = Obj("bannerImage", canvas, typeof(_bannerURL), typeof(BoxCollider));
		bannerImage.transform.position = new Vector3(0, 4.5f, 0);
		// The banner image is parented to Canvas but placed at world y 4.5, with a 6 by 1 collider
		// for taps.
		bannerImage.GetComponent<BoxCollider>().size = new Vector3(6, 1, 1);
		_banner banner = Obj("Banner", null, typeof(_banner)).GetComponent<_banner>();
		banner.PACKAGE_NAME = "com.gunsim";
		banner.SIZE = "512x128";
		banner.MARKET_NAME = "google";
		banner.URL_LOCATION = Environment.GetEnvironmentVariable("BANNER_URL") ?? "";
		banner.UrlMat = new Material();
		banner.banners = new[] { bannerImage };
		banner.SlideShowPause = 5;

		MenuPrefab();
		WheelPrefab();
		// Prefab paths are the slot numbers as text, so slot 7 builds prefab "7" holding
		// Magazine(7) rounds.
		for (int slot = 1; slot <= 11; slot++)
			if (Array.IndexOf(RifleSlots, slot) >= 0) RiflePrefab("" + slot, Magazine(slot));
	}

	/// <summary>The magazine size that detectSwipe.oruzja_opis gives the slot (slot 11 reads row 0).</summary>
	public static int Magazine(int slot)
	{
		// The text must contain "MAGAZINE SIZE: n"; otherwise the group is empty and int.Parse
		// throws during Build.
		return int.Parse(Regex.Match(detectSwipe.oruzja_opis[slot % 11, 1], @"MAGAZINE SIZE: (\d+)").Groups[1].Value);
	}

	static void MenuPrefab()
	{
		GameObject title = Obj("Title", Engine.Prefab("Menu"), typeof(GUIText), typeof(AudioSource));
		title.GetComponent<GUIText>().text = "GUN SIMULATOR";
		// AutoType is added after the title text is set, and its sound is a blank clip named type.
		title.AddComponent<AutoType>().sound = new AudioClip { name = "type" };
	}

	static void WheelPrefab()
	{
		GameObject wheel = Engine.Prefab("MeniRotate");
		wheel.AddComponent<AudioSource>();
		// An 8 by 8 collider covers the whole wheel, whose items sit at radius 3.
		wheel.AddComponent<BoxCollider>().size = new Vector3(8, 8, 1);
		wheel.AddComponent<detectSwipe>();
		wheel.AddComponent<swipeX>();
		for (int slot = 1; slot <= 11; slot++)
		{
			GameObject item = Obj("" + slot, wheel, typeof(SpriteRenderer));
			// Angles run clockwise from the top. Slot 1, at about 32.7 degrees, lands at (1.62,
			// 2.52). Slot 11 completes a full turn and returns to the top at (0, 3).
			double angle = slot * 2 * Math.PI / 11;
			item.transform.localPosition = new Vector3((float)Math.Sin(angle) * 3, (float)Math.Cos(angle) * 3, 0);
			Obj("go_pro", item, typeof(SpriteRenderer));
			// Every item gets a go_pro child; only menu_cyl.isChecked differs between pro and free
			// slots.
			item.AddComponent<menu_cyl>().isChecked = Array.IndexOf(ProSlots, slot) >= 0;
		}
	}

	/// <summary>
	/// A rifle: "Telo" with Control_Rifle beside its muzzle effect "eff_pucaj", its parts as
	/// colliders, and the effects and sounds it looks up by name.
	/// </summary>
	public static GameObject RiflePrefab(string path, int magazine)
	{
		// All of the rifle's objects hang under the root that Engine.Prefab returns for this path.
		GameObject root = Engine.Prefab(path);
		GameObject telo = Obj("Telo", root, typeof(AudioSource), typeof(Animator), typeof(Animation));
		Obj("eff_pucaj", root, typeof(ParticleSystem));
		foreach (string effect in new[] { "Caure", "Meci", "SniperSmoke", "Smoke" })
			Obj(effect, root, typeof(ParticleSystem));
		foreach (string audio in new[] { "LockAudio", "BtrigerAudio", "RepetirStopAudio" })
			Obj(audio, root, typeof(AudioSource));
		Control_Rifle rifle = telo.AddComponent<Control_Rifle>();
		// Every rifle fires bursts and gets lock_state_num 3; only BulletNum varies by slot.
		rifle.BulletNum = magazine;
		rifle.rafal = true;
		rifle.lock_state_num = 3;
		rifle.cauraObj = Part("caura", root, 0, 0);
		rifle.metakCev = Part("metak", root, 0, 0);
		rifle.dugme = Part("dugme", root, -1, -1);
		rifle.repetirObj = Part("repetir", root, 1, 1);
		rifle.backTrig = Part("backtriger", root, -2, 1);
		rifle.okidac = Part("triger", root, 0, -1);
		// Only the trigger gets an AudioSource beyond Part's own components.
		rifle.okidac.AddComponent<AudioSource>();
		rifle.kocnica = Part("kocnica", root, 1, -1);
		rifle.kundak = Part("Kundak", root, -3, 0);
		rifle.sarzer = Part("sarzer", root, -1, -2);
		rifle.repetirPlocica = Part("plocica", root, 2, 1);
		// Runs last and fills Control_Rifle's public AudioClip fields with blank clips named after
		// the fields.
		Clips(rifle);
		return root;
	}

	/// <summary>A part the player taps or swipes, at (x, y) in steps of 1.2 units, with more components.</summary>
	public static GameObject Part(string name, GameObject root, float x, float y, params Type[] components)
	{
		// A sprite, animator and collider come first, then the extra types.
		GameObject part = Obj(name, root, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider));
		foreach (Type t in components) part.AddComponent(t);
		// Set after parenting, so the position is relative to root: (-3, 0) gives (-3.6, 0, 0).
		// With a null root it is a world position.
		part.transform.localPosition = new Vector3(x * 1.2f, y * 1.2f, 0);
		return part;
	}

	/// <summary>Gives each of the script's sounds (its public AudioClip fields) a blank clip named after it.</summary>
	public static T Clips<T>(T script) where T : Component
	{
		// GetFields() returns public fields of typeof(T) and its bases, static ones included. T
		// must therefore be the script's own type for its clips to be found. Only fields typed
		// exactly AudioClip are filled.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(script, new AudioClip { name = f.Name });
		return script;
	}
}

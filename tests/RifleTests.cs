/*
 * Works the rifle in slot 4 from the start menu through guicontrol's button methods and, in one
 * test, by tapping its parts. Each test begins with Scene.StartMenu, directly or through Ready, so
 * Control_Rifle's static fields start fresh. Ready's count of KocnMod presses picks the fire mode:
 * 0 stays locked, 1 gives locked_auto and 2 gives semi. Shot presses and releases the trigger
 * once, and each call fires at most one round in semi.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rifle: Control_Rifle on "Telo", opened from the wheel and worked by the panel's buttons.</summary>
public class RifleTests
{
	/// <summary>
	/// Gui and Shots look their objects up on every read, so they find the objects of the scene
	/// built by the current test.
	/// </summary>
	static guicontrol Gui { get { return GameObject.Find("Canvas").GetComponent<guicontrol>(); } }
	static AudioSource Shots { get { return GameObject.Find("Telo").GetComponent<AudioSource>(); } }

	// Slot 4 (a 30-round rifle) opened, magazine in, cocked, with `selector` presses of the fire selector.
	static void Ready(int selector)
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		// The first dugme puts the magazine in. repetir then cocks the rifle, and the KocnMod loop
		// sets the selector last.
		Gui.dugme();
		Engine.Run(0.5f);
		Gui.repetir();
		Engine.Run(0.3f);
		for (int i = 0; i < selector; i++) Gui.KocnMod();
	}

	static void Shot()
	{
		// The 0.2 s hold and 0.2 s release leave a semi shot time to finish before the next call.
		Gui.shot();
		Engine.Run(0.2f);
		Gui.ShotUp();
		Engine.Run(0.2f);
	}

	[Fact]
	public void MagazineInFillsAndOutKeepsTheChamberedRound()
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		Gui.dugme();
		Engine.Run(0.5f);
		Assert.Equal(30, Control_Rifle.brojmetkova);
		Assert.Equal("30/30", GameObject.Find("count").GetComponent<Text>().text);
		Assert.Equal("clipIn", Shots.lastPlayed.name);
		// The selector is moved to semi but the rifle was never cocked, so the shot only clicks
		// empty (prazan).
		Gui.KocnMod();
		Gui.KocnMod();
		Shot();
		Assert.Equal(30, Control_Rifle.brojmetkova);
		Assert.Equal("prazan", Shots.lastPlayed.name);
		Gui.dugme();
		Engine.Run(0.2f);
		Assert.Equal(0, Control_Rifle.brojmetkova);
		Gui.dugme();
		Engine.Run(0.5f);
		Gui.repetir();
		Engine.Run(0.3f);
		// After cocking, removing the magazine leaves the chambered round: brojmetkova is 1.
		// Putting it back in gives 30 + 1 = 31.
		Gui.dugme();
		Engine.Run(0.2f);
		Assert.Equal(1, Control_Rifle.brojmetkova);
		Gui.dugme();
		Engine.Run(0.5f);
		Assert.Equal(31, Control_Rifle.brojmetkova);
	}

	[Fact]
	public void SafetyOnClicksAndSemiFiresOneRoundPerPress()
	{
		Ready(0);
		Shot();
		Assert.Equal(30, Control_Rifle.brojmetkova);
		Assert.Equal("prazan", Shots.lastPlayed.name);
		Gui.KocnMod();
		Gui.KocnMod();
		Assert.Equal("auto_semi", GameObject.Find("kocnica").GetComponent<Animator>().state);
		Shot();
		Shot();
		Assert.Equal(28, Control_Rifle.brojmetkova);
		Assert.Equal(2, _gplay.ukupnometkova);
		Assert.Equal(2, GameObject.Find("eff_pucaj").GetComponent<ParticleSystem>().plays);
		Assert.Equal("shake", GameObject.Find("Telo").GetComponent<Animation>().clip);
		// After the shots repetirOn is clear, and the shells clip comes about 1.2 s later.
		Assert.False(Control_Rifle.repetirOn);
		Engine.Run(1.2f);
		Assert.Equal("shells", Shots.lastPlayed.name);
	}

	[Fact]
	public void WithoutBurstTheSelectorGoesLockedSemiLocked()
	{
		Ready(0);
		Control_Rifle rifle = GameObject.Find("Telo").GetComponent<Control_Rifle>();
		rifle.rafal = false;
		// With rafal off and lock_state_num at 2, the selector cycles locked → semi → locked. One
		// press gives a shot (29), and the next press locks again, so the next shot does nothing.
		rifle.lock_state_num = 2;
		Gui.KocnMod();
		Shot();
		Assert.Equal(29, Control_Rifle.brojmetkova);
		Gui.KocnMod();
		Assert.Equal("auto_locked", GameObject.Find("kocnica").GetComponent<Animator>().state);
		Shot();
		Assert.Equal(29, Control_Rifle.brojmetkova);
	}

	[Fact]
	public void TappingThePartsWorksTheRifleToo()
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		Engine.Tap(GameObject.Find("dugme"));
		Engine.Run(0.5f);
		Gui.repetir();
		Engine.Run(0.3f);
		Engine.Tap(GameObject.Find("triger"));
		Assert.Equal(30, Control_Rifle.brojmetkova);
		Gui.KocnMod();
		// One KocnMod takes the selector off locked. The tapped trigger then fires one round
		// within 0.3 s.
		Engine.Tap(GameObject.Find("triger"));
		Engine.Run(0.3f);
		Assert.Equal(29, Control_Rifle.brojmetkova);
		Engine.Tap(GameObject.Find("plocica"));
		Assert.Equal("plocica_gore", GameObject.Find("plocica").GetComponent<Animator>().state);
	}

	[Fact]
	public void BurstFiresEveryIntervalWhileHeldAndStopsOnRelease()
	{
		Ready(1);
		Assert.Equal("locked_auto", GameObject.Find("kocnica").GetComponent<Animator>().state);
		Gui.shot();
		Engine.Run(0.6f);
		int fired = 30 - Control_Rifle.brojmetkova;
		// A 0.6 s hold fires 4 to 6 rounds. After release at most one more follows, and a 5 s hold
		// empties the magazine and sets zadnjiMetak and firstRecoil.
		Assert.InRange(fired, 4, 6);
		Gui.ShotUp();
		Engine.Run(0.5f);
		Assert.InRange(30 - Control_Rifle.brojmetkova, fired, fired + 1);
		Gui.shot();
		Engine.Run(5);
		Assert.Equal(0, Control_Rifle.brojmetkova);
		Assert.True(Control_Rifle.zadnjiMetak && Control_Rifle.firstRecoil);
		Shot();
		Assert.Equal("prazan", Shots.lastPlayed.name);
	}

	[Fact]
	public void GlobalBurstAndSlowMotion()
	{
		Ready(2);
		// Gui.rafal turns burst on even with the selector on semi, so a 0.6 s hold again fires 4
		// to 6.
		Gui.rafal();
		Gui.shot();
		Engine.Run(0.6f);
		Gui.ShotUp();
		int fired = 30 - Control_Rifle.brojmetkova;
		Assert.InRange(fired, 4, 6);
		// Slow motion sets timeScale to 0.25 and halves the shot pitch. A 2.1 s hold then fires
		// only two more rounds, and a second slow call restores timeScale 1.
		Gui.slow();
		Engine.Run(0.1f);
		Assert.Equal(0.25f, Time.timeScale);
		Assert.Equal(0.5f, Shots.pitch);
		Gui.shot();
		Engine.Run(2.1f);
		Gui.ShotUp();
		Assert.Equal(fired + 2, 30 - Control_Rifle.brojmetkova);
		Gui.slow();
		Engine.Run(0.1f);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void InfiniteAmmoFlashAndVibrateAndTheAdAfterThreeMagazines()
	{
		Ready(2);
		Gui.ammo();
		Gui.flash();
		Gui.vibr();
		// Clearing the call list first means the 90 Flash() and Vibrate() counts come only from
		// the 90 shots. Infinite ammo keeps brojmetkova at 30 through all of them.
		Engine.ActivityCalls.Clear();
		for (int i = 0; i < 90; i++) Shot();
		Assert.Equal(30, Control_Rifle.brojmetkova);
		Assert.Equal(90, Engine.ActivityCalls.Count(c => c == "Flash()"));
		Assert.Equal(90, Engine.ActivityCalls.Count(c => c == "Vibrate()"));
		Gui.dugme();
		Engine.Run(0.2f);
		// Taking the magazine out after three magazines' worth of shots sends the ad call and logs
		// "reklama Pozvana".
		Assert.Contains("reklama_Home_NoAdmob()", Engine.ActivityCalls);
		Assert.Contains("reklama Pozvana", Engine.Log);
	}

	[Fact]
	public void NoAdAfterThreeMagazinesOnceBought()
	{
		Ready(2);
		// With isbought set, three full magazines are fired, removed, reinserted and recocked, and
		// the log never gets the ad line.
		_buysetup.isbought = true;
		for (int magazine = 0; magazine < 3; magazine++)
		{
			for (int i = 0; i < 30; i++) Shot();
			Gui.dugme();
			Engine.Run(0.2f);
			Gui.dugme();
			Engine.Run(0.5f);
			Gui.repetir();
			Engine.Run(0.3f);
		}
		Assert.DoesNotContain("reklama Pozvana", Engine.Log);
	}

	[Fact]
	public void DraggingTheSlideCocksTheRifle()
	{
		Scene.StartMenu();
		Scene.OpenWeapon(4);
		GameObject.Find("LockAudio").name = "Click";
		GameObject holder = MainScene.Obj("slideHolder", GameObject.Find("4(Clone)"));
		GameObject slide = MainScene.Obj("slide", holder, typeof(Animator));
		slide.transform.localPosition = new Vector3(1, 0, 0);
		gizmo g = slide.AddComponent<gizmo>();
		// XlockMin 1 and XlockMax -1 bound the slide's travel between its start at x 1 and x -1.
		g.XlockMin = 1;
		g.XlockMax = -1;
		Engine.Frame();
		Gui.dugme();
		Engine.Run(0.5f);
		Vector2 start = Engine.ScreenPoint(slide);
		Engine.Press(start);
		// Ten 30-pixel moves, 300 px left, drag the slide to its -1 stop and set repetirOn.
		for (int i = 1; i <= 10; i++) Engine.Move(start + new Vector2(-30 * i, 0));
		Assert.True(Control_Rifle.repetirOn);
		Assert.Equal(-1, slide.transform.localPosition.x, 3);
		// Dragging back and releasing clears firstRecoil and repetirOn. Two KocnMod presses then
		// give a semi shot that takes one round.
		for (int i = 9; i >= 0; i--) Engine.Move(start + new Vector2(-30 * i, 0));
		Engine.Release();
		Assert.False(Control_Rifle.firstRecoil);
		Assert.False(Control_Rifle.repetirOn);
		Gui.KocnMod();
		Gui.KocnMod();
		Shot();
		Assert.Equal(29, Control_Rifle.brojmetkova);
	}
}

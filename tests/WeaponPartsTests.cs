/*
 * Builds each part by hand in a bare scene and checks the animator states, sounds and static flags
 * that swipes and taps leave behind. The constructor resets the statics, adds a camera at z -10
 * and a "Click" AudioSource. Part gives each object a sound, an Animator, an Animation and a 6×6
 * collider. Flags on Control, Control_Rifle, Control_Machine2, f2000_lock and swipeHoriz are
 * shared between parts, so a test that sets one also sees the effect in the others' checks. The
 * machine-gun and Kontroler tests use prebuilt scenes from Scenes.
 */
using UnityEngine;
using Xunit;

/// <summary>Fire selectors, stock and handle, effects, the machine gun and Kontroler.</summary>
public class WeaponPartsTests
{
	/// <summary>
	/// Each swipe is 200 px in one direction, over 0.1 s through the Swipe helper.
	/// </summary>
	static readonly Vector2 Up = new Vector2(0, 200), Down = new Vector2(0, -200), Left = new Vector2(-200, 0), Right = new Vector2(200, 0);

	public WeaponPartsTests()
	{
		Scene.New();
		Scene.Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
		Scene.Add<AudioSource>("Click");
	}

	// A part the player swipes or taps: a collider with a sound and an animator.
	static GameObject Part(string name, float x = 0)
	{
		GameObject part = MainScene.Obj(name, null, typeof(AudioSource), typeof(Animator), typeof(Animation));
		// The 6-unit box spans x-3 to x+3, so a part at x 8 (5 to 11) never overlaps one at 0 (-3
		// to 3).
		part.AddComponent<BoxCollider>().size = new Vector3(6, 6, 1);
		part.transform.position = new Vector3(x, 0, 0);
		return part;
	}

	static string State(GameObject go) { return go.GetComponent<Animator>().state; }

	static void Swipe(GameObject go, Vector2 pixels) { Engine.Swipe(go, pixels, 0.1f); }

	[Fact]
	public void TommyLockStepsLockedSemiAutoAndStops()
	{
		GameObject kocnica = Part("kocnica");
		tommyLock selector = kocnica.AddComponent<tommyLock>();
		selector.off = Scene.Clip("off");
		Control_Rifle.kocnicaOn = true;
		Engine.Frame();
		// Starting on the safety, each Up steps locked → semi → auto. The first step clears
		// kocnicaOn, and the second sets rafalBo.
		Swipe(kocnica, Up);
		Assert.Equal("locked_semi", State(kocnica));
		Assert.False(Control_Rifle.kocnicaOn || Control_Rifle.rafalBo);
		Swipe(kocnica, Up);
		Assert.Equal("semi_auto", State(kocnica));
		Assert.True(Control_Rifle.rafalBo);
		// Past auto, a further Up does not step and plays the off clip.
		Swipe(kocnica, Up);
		Assert.Equal("off", kocnica.GetComponent<AudioSource>().lastPlayed.name);
		Swipe(kocnica, Down);
		Swipe(kocnica, Down);
		Assert.Equal("semi_locked", State(kocnica));
		Assert.True(Control_Rifle.kocnicaOn);
		// With invert set, Down steps the way Up did, from locked to semi.
		selector.invert = true;
		Swipe(kocnica, Down);
		Assert.Equal("locked_semi", State(kocnica));
	}

	[Fact]
	public void KalasLockGoesDownToAutoThenSemi()
	{
		GameObject kocnica = Part("kocnica");
		kocnica.AddComponent<kalasLock>().off = Scene.Clip("off");
		Control_Rifle.kocnicaOn = true;
		Engine.Frame();
		// kalasLock runs the other way: Down goes locked → auto (rafalBo set) → semi (rafalBo
		// cleared), and a third Down plays off.
		Swipe(kocnica, Down);
		Assert.Equal("locked_auto", State(kocnica));
		Assert.True(Control_Rifle.rafalBo);
		Assert.False(Control_Rifle.kocnicaOn);
		Swipe(kocnica, Down);
		Assert.Equal("auto_semi", State(kocnica));
		Assert.False(Control_Rifle.rafalBo);
		Swipe(kocnica, Down);
		Assert.Equal("off", kocnica.GetComponent<AudioSource>().lastPlayed.name);
		Swipe(kocnica, Up);
		Swipe(kocnica, Up);
		Assert.Equal("auto_locked", State(kocnica));
		Assert.True(Control_Rifle.kocnicaOn);
	}

	[Fact]
	public void SwipeRotateTogglesTheSafetyAndStepsInMode4()
	{
		GameObject kocnica = Part("kocnica");
		swipeRotate selector = kocnica.AddComponent<swipeRotate>();
		Engine.Frame();
		// Adding swipeRotate turns both safeties on after one frame.
		Assert.True(Control.kocnicaOn && Control_Rifle.kocnicaOn);
		// Without mode4 the selector only toggles. Down takes the safety off with burst on, and
		// Left puts it back on.
		Swipe(kocnica, Down);
		Assert.Equal("kocnica", State(kocnica));
		Assert.False(Control_Rifle.kocnicaOn);
		Assert.True(Control_Rifle.rafalBo);
		Swipe(kocnica, Left);
		Assert.Equal("kocnicaOff", State(kocnica));
		Assert.True(Control_Rifle.kocnicaOn);
		selector.mode4 = true;
		// In mode4, Up steps locked → semi → auto, setting f2000_semi and then f2000_auto with
		// rafalBo.
		Swipe(kocnica, Up);
		Assert.Equal("locked_semi", State(kocnica));
		Assert.True(f2000_lock.f2000_semi);
		Swipe(kocnica, Up);
		Assert.Equal("semi_auto", State(kocnica));
		Assert.True(f2000_lock.f2000_auto && Control_Rifle.rafalBo);
		Swipe(kocnica, Down);
		Assert.Equal("auto_semi", State(kocnica));
		selector.invert = true;
		Swipe(kocnica, Down);
		Assert.Equal("semi_locked", State(kocnica));
		Assert.True(Control.kocnicaOn);
		selector.mode4 = false;
		// With mode4 off, the slowmo flag sets timeScale to 0.25 on the next frame.
		_gameControl.slowmo = true;
		Engine.Frame();
		Assert.Equal(0.25f, Time.timeScale);
	}

	[Fact]
	public void SwipeRotateMode4SemiStopsBurstsAndLockedPutsTheSafetyOn()
	{
		GameObject kocnica = Part("kocnica");
		swipeRotate selector = kocnica.AddComponent<swipeRotate>();
		selector.mode4 = true;
		Engine.Frame();
		Swipe(kocnica, Up);
		Swipe(kocnica, Up);
		Swipe(kocnica, Down);
		Assert.Equal("auto_semi", State(kocnica));
		// Stepping down to semi clears burst on both Control and Control_Rifle.
		Assert.False(Control.rafalBo || Control_Rifle.rafalBo);
		Swipe(kocnica, Down);
		Assert.Equal("semi_locked", State(kocnica));
		Assert.True(Control.kocnicaOn && Control_Rifle.kocnicaOn);
		// Inverted mode4 has no sideways step.
		selector.invert = true;
		Swipe(kocnica, Right);
		Assert.Equal("semi_locked", State(kocnica));
		Assert.True(Control.kocnicaOn && Control_Rifle.kocnicaOn);
	}

	[Fact]
	public void SwipeDetectionAndRotateFollowTheTouch()
	{
		GameObject kocnica = Part("kocnica");
		swipe_detection detection = kocnica.AddComponent<swipe_detection>();
		// At 50 px the 200 px test swipes clear the minimum on either axis.
		detection.minSwipeDistX = detection.minSwipeDistY = 50;
		GameObject player = MainScene.Obj("player");
		rotate rotor = kocnica.AddComponent<rotate>();
		rotor.rotateObj = kocnica;
		rotor.player = player.transform;
		Engine.Frame();
		Swipe(kocnica, Up);
		Assert.Equal("kocnicaOff", State(kocnica));
		Assert.Equal(0, player.transform.localRotation.eulerAngles.z, 2);
		Swipe(kocnica, Right);
		Assert.Equal("kocnica", State(kocnica));
		// Right turns the safety off and the player to z 325. A second Right leaves it at 325, and
		// Left goes back to 0 with the safety on.
		Assert.Equal(325, player.transform.localRotation.eulerAngles.z, 2);
		Assert.False(Control.kocnicaOn);
		Swipe(kocnica, Right);
		Assert.Equal(325, player.transform.localRotation.eulerAngles.z, 2);
		Swipe(kocnica, Left);
		Assert.Equal("kocnicaOff", State(kocnica));
		Assert.Equal(0, player.transform.localRotation.eulerAngles.z, 2);
		Assert.True(Control.kocnicaOn);
	}

	[Fact]
	public void StockFoldsUpAndUnfoldsDownAndTheVickersHandleCocks()
	{
		GameObject kundak = Part("Kundak");
		swipeHoriz stock = kundak.AddComponent<swipeHoriz>();
		stock.off = Scene.Clip("off");
		Engine.Frame();
		Swipe(kundak, Up);
		Assert.True(swipeHoriz.done);
		// Folding up sets done and plays kundakPreklop at speed 6.7. A second Up only plays off,
		// and Down unfolds.
		Assert.Equal(6.7f, kundak.GetComponent<Animation>()["kundakPreklop"].speed);
		Swipe(kundak, Up);
		Assert.Equal("off", kundak.GetComponent<AudioSource>().lastPlayed.name);
		Swipe(kundak, Down);
		Assert.False(swipeHoriz.done);
		stock.Vickers = true;
		Control_Machine2.firstRecoil = true;
		// With Vickers set, Right cocks: firstRecoil clears on both machine guns and ruckaOn is
		// set. Left sets Control_Machine2.firstRecoil again.
		Swipe(kundak, Right);
		Assert.False(Control_Machine2.firstRecoil || Control_Machine.firstRecoil);
		Assert.True(swipeHoriz.ruckaOn);
		Swipe(kundak, Left);
		Assert.True(Control_Machine2.firstRecoil);

		// At x 8 the handle's collider is clear of Kundak's, so its swipes reach only swipeHoriz2.
		GameObject rucka = Part("Rucka", 8);
		rucka.AddComponent<swipeHoriz2>().Vickers = true;
		Engine.Frame();
		Swipe(rucka, Left);
		Swipe(rucka, Right);
		// The handle's Left then Right swipe plays kundakPreklop2 at speed 1.5, clears firstRecoil
		// and sets ruckaOn.
		Assert.Equal(1.5f, rucka.GetComponent<Animation>()["kundakPreklop2"].speed);
		Assert.False(Control_Machine2.firstRecoil);
		Assert.True(swipeHoriz.ruckaOn);
	}

	[Fact]
	public void EffectsPlaceAndRemoveThemselves()
	{
		MainScene.Obj("FireHold");
		GameObject shell = MainScene.Obj("shell", null, typeof(Animator), typeof(AudioSource), typeof(caura), typeof(unisti));
		GameObject flash = MainScene.Obj("flash", null, typeof(fire), typeof(pozicija));
		// With mirror set, the flash flips its x scale to -1 and moves under FireHold.
		_gameControl.mirror = true;
		Engine.Frame();
		Assert.Equal(-1, flash.transform.localScale.x);
		Assert.Equal("FireHold", flash.transform.parent.name);
		Assert.StartsWith("caura", State(shell));
		// The shell plays its sound once by 0.7 s and is gone by 1.7 s.
		Engine.Run(0.7f);
		Assert.Equal(1, shell.GetComponent<AudioSource>().playCount);
		Engine.Run(1);
		Assert.Null(GameObject.Find("shell"));

		// While Control.stuck is set, a new shell rests in Stuck and stays. Two frames after the
		// flag clears it is gone.
		Control.stuck = true;
		GameObject stuck = MainScene.Obj("stuck", null, typeof(Animator), typeof(AudioSource), typeof(caura), typeof(unisti));
		Engine.Run(2);
		Assert.Equal("Stuck", State(stuck));
		Control.stuck = false;
		Engine.Frame();
		Engine.Frame();
		Assert.Null(GameObject.Find("stuck"));
	}

	[Fact]
	public void BodyMotionFollowsHoldsDragsAndShakes()
	{
		GameObject body = Part("body");
		springdump spring = body.AddComponent<springdump>();
		spring.targetA = MainScene.Obj("A").transform;
		spring.targetB = MainScene.Obj("B").transform;
		spring.targetB.position = new Vector3(1, 0, 0);
		// shakeRotate.rotate is static, so it is set here before the component is added.
		shakeRotate.rotate = 10;
		body.AddComponent<shakeRotate>();
		Engine.Press(Engine.ScreenPoint(body));
		// Held for 2 s, the body springs to targetB at x 1 and turns to z 10. Released, it returns
		// to x 0 within 2 s.
		Engine.Run(2);
		Assert.Equal(1, body.transform.localPosition.x, 2);
		Assert.Equal(10, body.transform.rotation.eulerAngles.z, 1);
		Engine.Release();
		Engine.Run(2);
		Assert.Equal(0, body.transform.localPosition.x, 2);

		GameObject opener = Part("Otvarac", 8);
		openBody open = opener.AddComponent<openBody>();
		open.speed = 1;
		open.zdegMin = -60;
		open.zdegMax = 60;
		open.lerpSpeed = 10;
		Engine.Frame();
		Vector2 start = Engine.ScreenPoint(opener);
		Engine.Press(start);
		// Twenty 40-pixel moves, 800 px left, push zDeg to its zdegMax of 60 and the opener into
		// otvaracDole.
		for (int i = 1; i <= 20; i++) Engine.Move(start - new Vector2(40 * i, 0));
		Engine.Release();
		Assert.Equal(60, open.zDeg);
		Assert.Equal("otvaracDole", State(opener));
	}

	// The machine gun: Control_Machine2 on "Telo" with its parts, cocked by a side swipe on the handle.
	[Fact]
	public void MachineGunLoadsCocksAndFiresInBursts()
	{
		Control_Machine2 machine = Scenes.MachineGun();
		GameObject telo = machine.gameObject, kundak = GameObject.Find("Kundak");
		Engine.Frame();
		Engine.Tap(machine.okidac);
		// The trigger only clicks prazan before the magazine goes in.
		Assert.Equal("prazan", telo.GetComponent<AudioSource>().lastPlayed.name);
		Engine.Tap(machine.dugme);
		Assert.Equal(100, Control_Machine2.brojmetkova);
		// The side swipe on Kundak cocks the gun, and one kocnica tap moves it from locked to
		// auto.
		Swipe(kundak, Right);
		Engine.Tap(machine.kocnica);
		Assert.Equal("locked_auto", State(machine.kocnica));
		Engine.Press(Engine.ScreenPoint(machine.okidac));
		Engine.Run(0.5f);
		Engine.Release();
		Engine.Run(0.5f);
		int fired = 100 - Control_Machine2.brojmetkova;
		// A 0.5 s hold fires 6 to 10 rounds. The next 1 s adds none, so firing stops on release.
		Assert.InRange(fired, 6, 10);
		Engine.Run(1);
		Assert.Equal(fired, 100 - Control_Machine2.brojmetkova);
		// A second dugme tap takes the magazine out, and brojmetkova drops to 0.
		Engine.Tap(machine.dugme);
		Assert.Equal(0, Control_Machine2.brojmetkova);
	}

	[Fact]
	public void TheMachineGunGivesNoShotOnSafe()
	{
		Control_Machine2 machine = Scenes.MachineGun();
		Engine.Frame();
		Engine.Tap(machine.dugme);
		Swipe(GameObject.Find("Kundak"), Right);
		Engine.Tap(machine.kocnica);
		Engine.Tap(machine.kocnica);
		Assert.Equal("auto_locked", State(machine.kocnica));
		Engine.Press(Engine.ScreenPoint(machine.okidac));
		Engine.Run(0.5f);
		Engine.Release();
		Assert.Equal(100, Control_Machine2.brojmetkova);
		// Without burst the selector goes locked, semi, locked.
		machine.rafal = false;
		// With rafal off, one tap moves to semi and the trigger fires one round (99). The next tap
		// locks again.
		Engine.Tap(machine.kocnica);
		Engine.Tap(machine.okidac);
		Engine.Run(0.5f);
		Assert.Equal(99, Control_Machine2.brojmetkova);
		Engine.Tap(machine.kocnica);
		Assert.Equal("auto_locked", State(machine.kocnica));
	}

	[Fact]
	public void KontrolerFiresWithTheBoltClosedAndEjectsWhenOpened()
	{
		Kontroler k = Scenes.KontrolerScene();
		int before = Kontroler.brojmetkova;
		Engine.Frame();
		Engine.Tap(k.okidac);
		Assert.NotNull(GameObject.Find("fire(Clone)"));
		Engine.Run(0.35f);
		// One shot spawns fire(Clone), takes one round within 0.35 s and parents the caura(Clone)
		// shell under kontroler.
		Assert.Equal(before - 1, Kontroler.brojmetkova);
		Assert.Equal("kontroler", GameObject.Find("caura(Clone)").transform.parent.name);
		// Opening the bolt sets repetirOn, takes another round and spawns metak(Clone). While the
		// bolt is open the trigger fires nothing.
		Engine.Tap(k.repetirObj);
		Assert.True(Kontroler.repetirOn);
		Assert.Equal(before - 2, Kontroler.brojmetkova);
		Assert.NotNull(GameObject.Find("metak(Clone)"));
		Engine.Tap(k.okidac);
		Engine.Run(0.35f);
		Assert.Equal(before - 2, Kontroler.brojmetkova);
		Engine.Tap(k.kocnica);
		Assert.Equal("kocnica", State(k.kocnica));
	}

	[Fact]
	public void KontrolerGivesNoShotOnSafe()
	{
		Kontroler k = Scenes.KontrolerScene();
		int before = Kontroler.brojmetkova;
		Engine.Frame();
		// With kocnica tapped first, the trigger leaves brojmetkova where it started.
		Engine.Tap(k.kocnica);
		Engine.Tap(k.okidac);
		Engine.Run(0.35f);
		Assert.Equal(before, Kontroler.brojmetkova);
	}
}

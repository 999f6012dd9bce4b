/*
 * Drives the revolver, its screen, the shooting range, the minigun and the grenade launcher
 * through Engine taps, presses, swipes and timed runs. The checks read static fields such as
 * guncontrol.metakid and the bulletNState values, and each test gets fresh values from Scene.New
 * in the constructor. In Scenes.Chambers, 0 is an empty chamber, 1 a loaded one and 2 a fired one,
 * as the asserts below show. metakid moves in steps of 60 per chamber. vulcan_cyl.pozicija is
 * static and is read by both the minigun and the launcher tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The revolver, its screen and shooting range, the minigun and the grenade launcher.</summary>
public class RevolverTests
{
	public RevolverTests() { Scene.New(); }

	// The example's revolver screen with revolver N; the gun it spawns starts on the next frame.
	static guncontrol Revolver(int gun = 1)
	{
		Scenes.RevolverScreen(gun);
		// Runs two 1/60 s steps, so the gun the screen spawns has started before its guncontrol is
		// fetched.
		Engine.Run(2 / 60f);
		return GameObject.Find("revolver").GetComponent<guncontrol>();
	}

	[Fact]
	public void RevolverLoadsCocksFiresAndClicks()
	{
		guncontrol gun = Revolver();
		gun.metakplus();
		Engine.Frame();
		gun.metakplus();
		Engine.Frame();
		Assert.Equal(new[] { 0, 1, 1, 0, 0, 0 }, Scenes.Chambers());
		// One more frame lets brojmetkova catch up to the two loads. Puni has played once for each
		// load.
		Engine.Frame();
		Assert.Equal(2, guncontrol.brojmetkova);
		Assert.Equal(2, GameObject.Find("Puni").GetComponent<AudioSource>().playCount);
		// The hammer tap turns the cylinder to 120, the second chamber. The first metakminus then
		// fires bullet 2, the second plays Corak, and at 300, an empty chamber, CorakPrazni plays.
		Engine.Tap(GameObject.Find("hammer"));
		Assert.True(backtriger.backtrig1);
		Assert.Equal(120, guncontrol.metakid);
		gun.metakminus();
		Assert.Equal(2, guncontrol.bullet2State);
		Assert.True(GameObject.Find("Pucanj").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(Color.gray.r, gun.metak2.GetComponent<SpriteRenderer>().color.r);
		gun.metakminus();
		Assert.True(GameObject.Find("Corak").GetComponent<AudioSource>().isPlaying);
		guncontrol.metakid = 300;
		gun.metakminus();
		Assert.True(GameObject.Find("CorakPrazni").GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData(1, 360)]
	[InlineData(3, 300)]
	public void LoadingWrapsAfterTheLastChamber(int revolver, int last)
	{
		guncontrol gun = Revolver(revolver);
		// Worked through: six chambers give a last metakid of 6×60 = 360 and five give 5×60 = 300.
		// Loading from either one wraps to 60 and fills bullet 1.
		guncontrol.metakid = last;
		gun.metakplus();
		Engine.Frame();
		Assert.Equal(60, guncontrol.metakid);
		Assert.Equal(1, guncontrol.bullet1State);
	}

	[Fact]
	public void ALoadWithNoEmptyChamberDoesNothing()
	{
		guncontrol gun = Revolver();
		// Setting moontrig fills the cylinder within 1.1 s, with one Puni play. The load that
		// follows finds no empty chamber and plays nothing more.
		guncontrol.moontrig = true;
		Engine.Run(1.1f);
		gun.metakplus();
		Engine.Frame();
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Scenes.Chambers());
		Assert.Equal(1, gun.Puni.playCount);
	}

	// The hammer, the spin and closing the cylinder keep to the five chambers of a five-shot.
	[Fact]
	public void AFiveShotTurnsThroughItsOwnChambers()
	{
		guncontrol gun = Revolver(3);
		for (int i = 0; i < 5; i++) { gun.metakplus(); Engine.Frame(); }
		for (int i = 0; i < 5; i++)
		{
			Engine.Tap(GameObject.Find("hammer"));
			gun.metakminus();
			Engine.Tap(GameObject.Find("hammer"));
		}
		// Only five slots fire, and the sixth stays at 0. No Corak plays, because every
		// hammer-and-fire cycle found a loaded round.
		Assert.Equal(new[] { 2, 2, 2, 2, 2, 0 }, Scenes.Chambers());
		Assert.Equal(0, gun.Corak.playCount);
		Engine.Tap(GameObject.Find("cylinder"));
		// Over 90 frames of spinning, metakid never leaves 60 to 300, the five-shot's own range.
		for (int i = 0; i < 90; i++) { Engine.Frame(); Assert.InRange(guncontrol.metakid, 60, 300); }
		guncontrol.metakid = 300;
		Engine.Tap(GameObject.Find("latch"));
		Engine.Tap(GameObject.Find("cylinder"));
		Assert.Equal(60, guncontrol.metakid);
	}

	[Fact]
	public void TheOpenCylinderBlocksFiringAndEjectsOnATap()
	{
		guncontrol gun = Revolver();
		guncontrol.moontrig = true;
		Engine.Run(1.1f);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Scenes.Chambers());
		// While the latch has the cylinder open, metakminus leaves bullet 1 loaded.
		Engine.Tap(GameObject.Find("latch"));
		Assert.True(lockSC.locktrig);
		gun.metakminus();
		Assert.Equal(1, guncontrol.bullet1State);
		Engine.Tap(GameObject.Find("body"));
		// The ejection is still under way at 1.3 s with bullet 6 loaded. By 1.5 s every chamber is
		// empty, metakint is 0 and prazni has played once per round.
		Engine.Run(1.3f);
		Assert.Equal(1, guncontrol.bullet6State);
		Engine.Run(0.2f);
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, Scenes.Chambers());
		Assert.Equal(0, guncontrol.metakint);
		Assert.Equal(6, GameObject.Find("prazni").GetComponent<AudioSource>().playCount);
		// Closing the cylinder clears locktrig, sets metakid to 120 and plays zat once.
		Engine.Tap(GameObject.Find("cylinder"));
		Assert.False(lockSC.locktrig);
		Assert.Equal(120, guncontrol.metakid);
		Assert.Equal(1, GameObject.Find("zat").GetComponent<AudioSource>().playCount);
	}

	[Fact]
	public void SpinningTheCylinderStepsItUntilTappedAgain()
	{
		Revolver();
		Engine.Tap(GameObject.Find("cylinder"));
		Assert.True(chamber3d.spinTap);
		int before = guncontrol.metakid;
		Engine.Run(0.3f);
		Assert.NotEqual(before, guncontrol.metakid);
		Engine.Tap(GameObject.Find("hammer"));
		Assert.False(chamber3d.spinTap);
		int stopped = guncontrol.metakid;
		Engine.Run(0.3f);
		Assert.Equal(stopped, guncontrol.metakid);
	}

	[Fact]
	public void EachSpinPlaysItsSoundAndVibrates()
	{
		Revolver();
		chamber3d cylinder = GameObject.Find("cylinder").GetComponent<chamber3d>();
		// The 1.5 s clip ends within each 2 s run, so each of the two taps starts a fresh play and
		// one Vibrate(2) call.
		cylinder.Spin1.clip = new AudioClip { length = 1.5f };
		_gameControl.vibrate = true;
		Engine.Tap(cylinder.gameObject);
		Engine.Run(2);
		Engine.Tap(cylinder.gameObject);
		Engine.Run(2);
		Assert.Equal(2, cylinder.Spin1.playCount);
		Assert.Equal(2, Engine.ActivityCalls.Count(c => c == "Vibrate(2)"));
	}

	[Fact]
	public void InfiniteAmmoRefillsTheCylinder()
	{
		guncontrol gun = Revolver();
		// With ammo and flash set, one shot calls Flash(), and the cylinder is full again 1.1 s
		// later.
		_gameControl.ammo = true;
		_gameControl.flash = true;
		gun.metakplus();
		Engine.Frame();
		gun.metakminus();
		Assert.Equal(2, guncontrol.bullet2State);
		Assert.Contains("Flash()", Engine.ActivityCalls);
		Engine.Run(1.1f);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Scenes.Chambers());
	}

	[Fact]
	public void RevolverScreenSpawnsTheGunAndTogglesItsSettings()
	{
		gunInst inst = Scenes.RevolverScreen(2);
		Engine.Frame();
		Assert.Equal("screen", GameObject.Find("Sturm Ruger(Clone)").transform.parent.name);
		Assert.True(thegame.loaded);
		Assert.Equal(-8.888889f, inst.guiObj.transform.position.x, 3);
		Engine.Tap(inst.flashObj);
		Assert.True(thegame.flashB);
		Assert.Equal(Color.white, inst.flashObj.GetComponent<SpriteRenderer>().color);
		Engine.Tap(inst.Settings);
		Assert.True(thegame.menuBool);
		Assert.Equal("start", GameObject.Find("Settings(Clone)").GetComponent<Animator>().state);
		Assert.True(GameObject.Find("fl").GetComponent<Renderer>().enabled);
		Engine.Tap(GameObject.Find("vib"));
		Assert.True(thegame.vibrateB);
		Engine.Tap(GameObject.Find("exit"));
		Engine.Run(0.6f);
		Assert.Null(GameObject.Find("Settings(Clone)"));
		Assert.False(thegame.menuBool);
		// Opening the shooting range sets menuInt to 4 and clears loaded. SceneMinus steps it down
		// to 2, and back leaves it at 2.
		Engine.Tap(inst.ShootingRange);
		Assert.Equal(4, thegame.menuInt);
		Assert.False(thegame.loaded);
		Engine.Tap(GameObject.Find("SceneMinus"));
		Assert.Equal(2, thegame.menuInt);
		Engine.Tap(inst.back);
		Assert.Equal(2, thegame.menuInt);
	}

	[Fact]
	public void TheScreensFlashAndVibrateTogglesReachTheGun()
	{
		guncontrol gun = Revolver();
		// These screen toggles alone, with no _gameControl flags set in the test, make the next
		// shot call Flash() and Vibrate().
		Engine.Tap(GameObject.Find("flash"));
		Engine.Tap(GameObject.Find("vibrate"));
		gun.metakplus();
		Engine.Frame();
		gun.metakminus();
		Assert.Equal(2, guncontrol.bullet2State);
		Assert.Contains("Flash()", Engine.ActivityCalls);
		Assert.Contains("Vibrate()", Engine.ActivityCalls);
	}

	[Fact]
	public void ShootingRangeMovesWithinItsLimitsAndShoots()
	{
		positionSc range = Scenes.Range();
		// Tilt input moves the range: a tilt x of 0.4 puts it at x 0.4 after 0.2 s.
		Engine.Tilt(new Vector3(0.4f, 0.2f, 0));
		Engine.Run(0.2f);
		Assert.Equal(0.4f, range.shootingRange.transform.position.x, 2);
		// Tapping inputAcc whitens it and switches to the on-screen arrows.
		Engine.Tap(range.inputAcc);
		Assert.Equal(Color.white, range.inputAcc.GetComponent<SpriteRenderer>().color);
		Engine.Press(Engine.ScreenPoint(range.positionYp));
		// Holding positionYp for 2 s carries x to its limit, between 2.5 and 2.53.
		Engine.Run(2);
		Assert.InRange(range.shootingRange.transform.position.x, 2.5f, 2.53f);
		Engine.Release();
		Engine.Press(Engine.ScreenPoint(range.positionXm));
		Engine.Run(0.2f);
		Engine.Release();
		// After positionXm is released, y stays put and rests within ±0.1.
		float y = range.shootingRange.transform.position.y;
		Engine.Run(0.2f);
		Assert.Equal(y, range.shootingRange.transform.position.y);
		Assert.InRange(y, -0.1f, 0.1f);
		// The zoom animator plays only while zoomP is held: speed 1 pressed, 0 released.
		Engine.Press(Engine.ScreenPoint(range.zoomP));
		Assert.Equal(1, range.zoomObj.GetComponent<Animator>().speed);
		Engine.Release();
		Assert.Equal(0, range.zoomObj.GetComponent<Animator>().speed);
		// A shoot press sets firestart, plays audio1 and shows fireSprite, and releasing it hides
		// the sprite. applicationback then returns menuInt to 3.
		Engine.Press(Engine.ScreenPoint(range.shootObj));
		Assert.True(positionSc.firestart);
		Assert.True(range.audio1.isPlaying);
		Assert.True(range.fireSprite.GetComponent<SpriteRenderer>().enabled);
		Engine.Release();
		Assert.False(range.fireSprite.GetComponent<SpriteRenderer>().enabled);
		Engine.Tap(range.applicationback);
		Assert.Equal(3, thegame.menuInt);
	}

	[Fact]
	public void TheRightHandDiagonalsStopAtTheLeftEdge()
	{
		positionSc range = Scenes.Range();
		Engine.Frame();
		Engine.Tap(range.inputAcc);
		// Each diagonal is held for 3 s and must stop at the opposite edge, x between -2.52 and
		// -2.5.
		foreach (GameObject arrow in new[] { range.objdesno, range.doledesno })
		{
			Engine.Press(Engine.ScreenPoint(arrow));
			Engine.Run(3);
			Engine.Release();
			Assert.InRange(range.shootingRange.transform.position.x, -2.52f, -2.5f);
		}
	}

	// The minigun: the lock spins the barrels up and down, the trigger fires from the belt while held.
	[Fact]
	public void MinigunSpinsUpFiresWhileHeldAndClicksLocked()
	{
		Scenes.Minigun();
		GameObject trigger = GameObject.Find("trigger"), lockButton = GameObject.Find("lock");
		Engine.Frame();
		Engine.Press(Engine.ScreenPoint(trigger));
		Engine.Run(0.5f);
		Engine.Release();
		// While the lock is on, holding the trigger fires nothing and the belt stays at 500.
		Assert.Equal(500, bullets_vul.Bullets);
		Engine.Tap(lockButton);
		Assert.False(lock_script_vul.lock_locked);
		Engine.Run(0.5f);
		// Unlocking spins the barrels up, so pozicija reaches 1 or 2 within 0.5 s.
		Assert.InRange(vulcan_cyl.pozicija, 1, 2);
		Engine.Press(Engine.ScreenPoint(trigger));
		Engine.Run(1);
		Engine.Release();
		Assert.InRange(500 - bullets_vul.Bullets, 6, 8);
		// Each round taken from the belt matches one eff_pucaj particle play.
		Assert.Equal(500 - bullets_vul.Bullets, GameObject.Find("eff_pucaj").GetComponent<ParticleSystem>().plays);
		int spinning = vulcan_cyl.pozicija;
		Engine.Tap(lockButton);
		Assert.True(lock_script_vul.lock_locked);
		Engine.Run(1);
		// After locking, the barrels run down exactly four more positions in 1 s.
		Assert.Equal(spinning + 4, vulcan_cyl.pozicija);
		// With the belt empty, a trigger press plays the Locked clip instead of firing.
		bullets_vul.Bullets = 0;
		Engine.Press(Engine.ScreenPoint(trigger));
		Engine.Release();
		Assert.Equal("Locked", trigger.GetComponent<AudioSource>().lastPlayed.name);
	}

	// The grenade launcher: swipe the opener down to open, turn the cylinder, swipe up to close; fire closed and off safe.
	[Fact]
	public void GrenadeLauncherFiresOnlyClosedAndOffSafe()
	{
		Scenes.Launcher();
		GameObject trigger = GameObject.Find("trigger"), kocnica = GameObject.Find("kocnica"), opener = GameObject.Find("Otvarac"), body = GameObject.Find("telo2");
		Engine.Frame();
		// While kocnica is on, the trigger plays Locked and the six grenades stay.
		Engine.Tap(trigger);
		Assert.Equal(6, M32_bullets.Bullets);
		Assert.Equal("Locked", trigger.GetComponent<AudioSource>().lastPlayed.name);
		Engine.Swipe(kocnica, new Vector2(0, -100), 0.1f);
		Assert.False(Control.kocnicaOn);
		Engine.Swipe(opener, new Vector2(0, -100), 0.1f);
		Assert.True(rotateAngle.opened);
		Assert.Equal("teloDole", body.GetComponent<Animator>().state);
		// While the body is open, the trigger fires nothing.
		Engine.Tap(trigger);
		Assert.Equal(6, M32_bullets.Bullets);
		Engine.Swipe(body, new Vector2(100, 0), 0.1f);
		Engine.Run(1);
		// A sideways swipe on the open body turns the cylinder, and pozicija reaches 7 within 1 s.
		Assert.Equal(7, vulcan_cyl.pozicija);
		Engine.Swipe(body, new Vector2(0, 100), 0.1f);
		Engine.Run(0.5f);
		Assert.False(rotateAngle.opened);
		// Seven taps on the closed launcher: six fire (six eff_pucaj plays) and the seventh finds
		// 0 left and plays Locked.
		for (int i = 0; i < 7; i++) Engine.Tap(trigger);
		Assert.Equal(0, M32_bullets.Bullets);
		Assert.Equal(6, GameObject.Find("eff_pucaj").GetComponent<ParticleSystem>().plays);
		Assert.Equal("Locked", trigger.GetComponent<AudioSource>().lastPlayed.name);
	}
}

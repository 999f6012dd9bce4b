using System;
using UnityEngine;

/// <summary>
/// Unity's part for the scenes beside the main one: the revolver screen with its ten revolver
/// prefabs, the shooting range, the minigun, the grenade launcher, the machine gun and Kontroler,
/// each with the objects its scripts look up by name and their Inspector fields.
/// </summary>
public static class Scenes
{
	/// <summary>The prefabs gunInst loads for thegame.sceneInt 1..10.</summary>
	public static readonly string[] Revolvers = { "Taurus Raging", "Sturm Ruger", "S&W_M36", "S&W_M29", "S&W_M10", "S&W629", "S&W_500", "colt1850", "Magnum Colt 45", "M60Nambu" };
	static readonly string[] FiveShot = { "S&W_M36", "S&W_500", "M60Nambu" };

	static GameObject Obj(string name, GameObject parent = null, params Type[] components) { return MainScene.Obj(name, parent, components); }

	static GameObject Part(string name, GameObject root, float x, float y, params Type[] components) { return MainScene.Part(name, root, x, y, components); }

	static AudioSource Sound(string name, GameObject root) { return Obj(name, root, typeof(AudioSource)).GetComponent<AudioSource>(); }

	static void MainCamera() { Obj("Main Camera", null, typeof(Camera)).transform.position = new Vector3(0, 0, -10); }

	/// <summary>The six chamber states (0 empty, 1 loaded, 2 spent).</summary>
	public static int[] Chambers() { return new[] { guncontrol.bullet1State, guncontrol.bullet2State, guncontrol.bullet3State, guncontrol.bullet4State, guncontrol.bullet5State, guncontrol.bullet6State }; }

	/// <summary>The revolver screen with revolver N (1-10), as the revolver game's menu sets thegame.sceneInt.</summary>
	public static gunInst RevolverScreen(int gun)
	{
		MainCamera();
		foreach (string name in Revolvers) RevolverPrefab(name, Array.IndexOf(FiveShot, name) >= 0 ? 5 : 6);
		GameObject panel = Engine.Prefab("Settings");
		panel.AddComponent<Animator>();
		Settings settings = panel.AddComponent<Settings>();
		settings.obj1 = Part("vib", panel, -2, -2);
		settings.obj2 = Part("fl", panel, 0, -2);
		settings.exitObj = Part("exit", panel, 2, -2);

		gunInst inst = Obj("screen").AddComponent<gunInst>();
		inst.guiObj = Obj("left");
		inst.guiObjDesno = Obj("right");
		inst.flashObj = Part("flash", null, -5, -3.5f);
		inst.vibrateObj = Part("vibrate", null, -3, -3.5f);
		inst.back = Part("back", null, -1, -3.5f);
		inst.ShootingRange = Part("ShootingRange", null, 1, -3.5f);
		inst.Settings = Part("Settings", null, 3, -3.5f);
		Part("SceneMinus", null, 5, -3.5f, typeof(SceneMinus));
		thegame.sceneInt = gun;
		return inst;
	}

	// A revolver: guncontrol ("revolver") with its sounds and chamber sprites, the hammer, the
	// cylinder, the latch and the body that ejects the shells.
	static void RevolverPrefab(string path, int chambers)
	{
		GameObject root = Engine.Prefab(path);
		guncontrol gun = Obj("revolver", root).AddComponent<guncontrol>();
		gun.bulletnumberInt = chambers;
		foreach (string sound in new[] { "Corak", "CorakPrazni", "Pucanj", "Puni" })
			typeof(guncontrol).GetField(sound).SetValue(gun, Sound(sound, root));
		foreach (string set in new[] { "metak", "buletUsed", "bullet", "shell" })
			for (int i = 1; i <= 6; i++) typeof(guncontrol).GetField(set + i).SetValue(gun, Obj(set + i, root, typeof(SpriteRenderer)));
		Part("hammer", root, -4, 0, typeof(backtriger)).GetComponent<backtriger>().BTrigerAudio = Sound("btriger", root);
		chamber3d cylinder = Part("cylinder", root, 0, 0, typeof(chamber3d), typeof(Spinning)).GetComponent<chamber3d>();
		cylinder.BurenceZat = Sound("zat", root);
		cylinder.Spin1 = Sound("spin1", root);
		cylinder.Spin2 = Sound("spin2", root);
		Part("latch", root, 4, 0, typeof(lockSC));
		gunempty body = Part("body", root, 0, 2, typeof(gunempty)).GetComponent<gunempty>();
		body.Prazni = Sound("prazni", root);
		body.gunobj = Obj("gunobj", root, typeof(Animator));
		body.emptyobj = Obj("emptyobj", root, typeof(Animator));
	}

	/// <summary>The shooting range: positionSc, its buttons in a row along the bottom, the target, hand and zoom.</summary>
	public static positionSc Range()
	{
		MainCamera();
		positionSc range = Obj("range").AddComponent<positionSc>();
		range.audio1 = Sound("shot", null);
		range.handObj = Obj("hand");
		range.fireSprite = Obj("fireSprite", null, typeof(SpriteRenderer));
		range.lopta = Obj("lopta", null, typeof(Animator));
		range.zoomObj = Obj("zoomAnim", null, typeof(Animator));
		range.shootingRange = Obj("target");
		string[] buttons = { "inputAcc", "positionXp", "positionXm", "positionYp", "positionYm", "zoomP", "zoomM", "shootObj", "applicationback", "objdesno", "objlevo", "dolelevo", "doledesno" };
		for (int i = 0; i < buttons.Length; i++)
			typeof(positionSc).GetField(buttons[i]).SetValue(range, Part(buttons[i], null, i - 6, -3.5f));
		return range;
	}

	/// <summary>The minigun: the lock spins the barrels up and down, the trigger fires from the belt while held.</summary>
	public static void Minigun()
	{
		MainCamera();
		GameObject gun = Obj("minigun");
		Obj("Telo", gun, typeof(Animation));
		Obj("eff_pucaj", gun, typeof(ParticleSystem));
		Obj("gui_bullets", null, typeof(bullets_vul));
		Obj("Cylindar", null, typeof(AudioSource), typeof(vulcan_cyl));
		MainScene.Clips(Part("trigger", gun, 0, 0, typeof(Animation), typeof(AudioSource)).AddComponent<trigger_script_vul>());
		MainScene.Clips(Part("lock", null, 4, 0, typeof(Animation), typeof(AudioSource)).AddComponent<lock_script_vul>());
	}

	/// <summary>The grenade launcher: the opener and body (rotateAngle), the trigger and the safety.</summary>
	public static void Launcher()
	{
		MainCamera();
		GameObject gun = Obj("launcher");
		Obj("Telo", gun, typeof(Animation));
		Obj("eff_pucaj", gun, typeof(ParticleSystem));
		Obj("Cylindar", null, typeof(AudioSource), typeof(vulcan_cyl));
		Obj("Click", null, typeof(AudioSource));
		MainScene.Clips(Part("Otvarac", null, -4, 0, typeof(AudioSource)).AddComponent<rotateAngle>()).otvarac = true;
		MainScene.Clips(Part("telo2", null, 0, 2).AddComponent<rotateAngle>()).telo2 = true;
		MainScene.Clips(Part("trigger", gun, 4, 0, typeof(Animation), typeof(AudioSource)).AddComponent<triggerM32>());
		MainScene.Clips(Part("kocnica", null, 0, -2, typeof(AudioSource)).AddComponent<swipeRotate>());
	}

	/// <summary>The machine gun: Control_Machine2 on "Telo" with its parts, cocked by the Vickers handle.</summary>
	public static Control_Machine2 MachineGun()
	{
		MainCamera();
		GameObject gun = Obj("machinegun");
		GameObject telo = Obj("Telo", gun, typeof(AudioSource), typeof(Animator), typeof(Animation));
		Obj("eff_pucaj", gun, typeof(ParticleSystem));
		foreach (string name in new[] { "Caure", "Meci", "SniperSmoke", "Smoke" }) Obj(name, gun, typeof(ParticleSystem));
		foreach (string name in new[] { "TrigerAudio", "LockAudio" }) Obj(name, gun, typeof(AudioSource));
		MainScene.Clips(Part("Kundak", null, 0, 0, typeof(AudioSource), typeof(Animation)).AddComponent<swipeHoriz>()).Vickers = true;
		Control_Machine2 machine = MainScene.Clips(telo.AddComponent<Control_Machine2>());
		machine.BulletNum = 100;
		machine.rafal = true;
		machine.lock_state_num = 2;
		machine.cauraObj = Obj("caura", gun, typeof(SpriteRenderer));
		machine.metakCev = Obj("metak", gun, typeof(SpriteRenderer));
		machine.dugme = Part("dugme", null, -5, 0);
		machine.okidac = Part("triger", null, 5, 0, typeof(AudioSource));
		machine.kocnica = Part("kocnica", null, 0, 3);
		machine.sarzer = Part("sarzer", null, 0, -3);
		Part("repetirP", null, 5, 3, typeof(Animation));
		return machine;
	}

	/// <summary>Kontroler: a manually cycled gun with its bolt, hammer, trigger and safety.</summary>
	public static Kontroler KontrolerScene()
	{
		MainCamera();
		GameObject gun = Obj("kontroler", null, typeof(Animator));
		Kontroler k = gun.AddComponent<Kontroler>();
		k.metakCev = Obj("metak", gun, typeof(SpriteRenderer));
		k.repetirObj = Part("repetir", null, -4, 0);
		k.backTrig = Part("backtriger", null, 4, 0);
		k.okidac = Part("triger", null, 0, -2);
		k.kocnica = Part("kocnica", null, 0, 2);
		return k;
	}
}

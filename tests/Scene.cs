using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new scene for each test: the stand-in engine reset and the scripts' static fields put back to
/// the values they start with, as a fresh run of the game has them.
/// </summary>
static class Scene
{
	static readonly List<(FieldInfo field, object value)> statics = typeof(_gameControl).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToList();

	/// <summary>With data, the game starts again on that PlayerPrefs folder.</summary>
	public static void New(string data = null)
	{
		Engine.Reset(data);
		foreach (var (field, value) in statics) field.SetValue(null, value);
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return MainScene.Obj(name, parent).AddComponent<T>();
	}

	/// <summary>The example's main scene as the phone starts it, with the zombie panel dismissed by Escape.</summary>
	public static void StartMenu(bool dismissZombie = true, string data = null)
	{
		New(data);
		MainScene.Build();
		Engine.Run(2.1f);
		if (dismissZombie) { Engine.Key(KeyCode.Escape); Engine.Run(1.2f); }
	}

	public static void OpenList(int slot)
	{
		PlayerPrefs.SetInt("pozOruzja", slot);
		Engine.Tap(GameObject.Find("Weapons"));
		Engine.Run(0.5f);
	}

	public static void OpenWeapon(int slot)
	{
		OpenList(slot);
		Engine.Tap(GameObject.Find("MeniRotate(Clone)"));
		Engine.Run(1);
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}

// Stand-in for Unity's player loop and scene loading: not Unity API. The host (the example or a
// test) builds the scene, registers prefabs, runs frames and delivers the pointer, keys and tilt,
// and reads the records (log lines, phone-activity calls, opened URLs, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Drives a Unity-like player loop by hand, with the scene, coroutines, prefabs and records all
	/// held in shared static lists that Reset clears. Each Frame wakes new behaviours, calls Start,
	/// sends mouse messages, runs up to 20 fixed steps, then Update, ready coroutines, deferred
	/// destroys, OnGUI and end-of-frame coroutines. Every message is found by reflection on its
	/// method name and cached per type, name and argument type.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
		internal static bool inFrame, inEndOfFrame;
		internal static int frameCount;
		static double fixedTime;

		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> ActivityCalls = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> Labels = new List<string>();
		/// <summary>The sounds started, by clip name (a blank clip: its source's object name).</summary>
		public static readonly List<string> Sounds = new List<string>();
		public static bool Quit;

		/// <summary>An empty scene; PlayerPrefs in a new empty folder, or in dataPath as a new start on it.</summary>
		public static void Reset(string dataPath = null)
		{
			roots.Clear(); coroutines.Clear(); prefabs.Clear(); toDestroy.Clear();
			Log.Clear(); ActivityCalls.Clear(); OpenedUrls.Clear(); Labels.Clear(); Sounds.Clear();
			Quit = false; inFrame = false; frameCount = 0; fixedTime = 0;
			Time.Reset();
			Input.Reset();
			Screen.width = 1920; Screen.height = 1080;
			// Random is seeded with 1, so each run after Reset draws the same numbers, unlike
			// Unity, whose seed differs from run to run.
			Random.generator = new System.Random(1);
			string data = dataPath ?? Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data);
			Application.persistentDataPath = data;
			PlayerPrefs.Reload();
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.Reset();
			Purchasing.UnityPurchasing.Reset();
		}

		/// <summary>An object outside the scene, never woken, that Resources.Load(path) returns.</summary>
		public static GameObject Prefab(string path)
		{
			GameObject p;
			if (prefabs.TryGetValue(path, out p)) return p;
			p = new GameObject(path, false) { isPrefab = true };
			prefabs[path] = p;
			return p;
		}

		public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void MarkPaid(string productId) { Purchasing.UnityPurchasing.paid.Add(productId); }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds * 60 - 1e-3); i > 0; i--) Frame();
		}

		public static void Frame(float dt = 1 / 60f)
		{
			inFrame = true;
			frameCount++;
			Time.Advance(dt);
			WakeAll();
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList())
			{
				if (!Live(mb)) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			Input.SendMouseMessages();
			int steps = 0;
			while (fixedTime + Time.fixedDeltaTime <= Time.exactTime + 1e-6 && steps++ < 20)
			{
				fixedTime += Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			// When a frame would need more than 20 fixed steps, the fixed clock jumps to the
			// current time and the missed steps are dropped, unlike Unity, which bounds the
			// catch-up through Time.maximumDeltaTime.
			if (steps >= 20) fixedTime = Time.exactTime;
			Each("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.lastStep != frameCount && Ready(c)) Step(c);
			DestroyPending();
			Labels.Clear();
			Each("OnGUI");
			inEndOfFrame = true;
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.endOfFrame == frameCount) Step(c);
			inEndOfFrame = false;
			DestroyPending();
			coroutines.RemoveAll(c => c.done || !Live(c.owner));
			Input.EndFrame();
			inFrame = false;
		}

		// ---- the pointer, keys and tilt: each call runs one frame ----

		public static void Press(Vector2 point) { Input.Press(point); Frame(); }

		public static void Move(Vector2 point) { Input.MoveTo(point); Frame(); }

		public static void Release() { Input.Lift(); Frame(); }

		public static Vector2 ScreenPoint(GameObject go)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			return new Vector2(p.x, p.y);
		}

		public static void Tap(GameObject go) { Press(ScreenPoint(go)); Release(); }

		public static void Swipe(GameObject go, Vector2 pixels, float seconds)
		{
			Vector2 start = ScreenPoint(go);
			Press(start);
			int steps = Math.Max(1, (int)Math.Round(seconds * 60));
			for (int i = 1; i <= steps; i++) Move(start + pixels * ((float)i / steps));
			Release();
		}

		public static void Key(KeyCode key) { Input.keyDown = key; Frame(); }

		public static void Tilt(Vector3 acceleration) { Input.tilt = acceleration; }

		// ---- the scene ----

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static IEnumerable<GameObject> Scene() { return roots.ToList().SelectMany(Tree); }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Behaviours().ToList())
				if (mb.started && mb.enabled && Live(mb)) Call(mb, message);
		}

		static void WakeAll()
		{
			foreach (MonoBehaviour mb in Behaviours().Where(b => !b.awoken).ToList())
				if (Live(mb)) Wake(mb);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && Live(mb)) Call(mb, "OnEnable");
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (mb.awoken && Live(mb)) Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void ActivityChanged(GameObject go, bool nowActive)
		{
			foreach (GameObject g in Tree(go).Where(g => g.activeSelf && IsUnder(g, go)).ToList())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					// A behaviour activated outside a frame stays unwoken until the next Frame's
					// WakeAll, unlike Unity, which calls Awake as soon as the object becomes
					// active.
					if (!mb.awoken) { if (nowActive && inFrame) Wake(mb); }
					else if (mb.enabled) Call(mb, nowActive ? "OnEnable" : "OnDisable");
					if (!nowActive) coroutines.RemoveAll(c => c.owner == mb && c.Stop());
				}
		}

		// g and every parent up to top are active themselves.
		static bool IsUnder(GameObject g, GameObject top)
		{
			for (GameObject p = g; p != top; p = p.transform.parent.gameObject)
				if (!p.activeSelf) return false;
			return true;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Clone(source, map);
			foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
			copy.name = source.name + "(Clone)";
			roots.Add(copy);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (MonoBehaviour mb in Tree(copy).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (Live(mb)) Wake(mb);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, false) { isActive = source.isActive, tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component d;
				if (c is MonoBehaviour)
				{
					d = (Component)Activator.CreateInstance(c.GetType());
					((Behaviour)d).enabled = ((Behaviour)c).enabled;
					// Only public fields are copied into the clone, so a private serialized field
					// keeps its default, unlike Unity's Instantiate, which copies every serialized
					// field and skips non-serialized public ones.
					foreach (FieldInfo f in Fields(c.GetType()).Where(f => f.IsPublic))
						f.SetValue(d, f.GetValue(c));
				}
				else d = c.Copy();
				d.destroyed = false;
				copy.Attach(d);
				map[c] = d;
			}
			foreach (Transform child in source.transform.children)
			{
				Transform t = Clone(child.gameObject, map).transform;
				t.parentTransform = copy.transform;
				copy.transform.children.Add(t);
			}
			return copy;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != typeof(MonoBehaviour) && type != typeof(object); type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				object v = f.GetValue(c);
				object mapped;
				if (v is Object && map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
				else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
				{
					Array b = (Array)a.Clone();
					for (int i = 0; i < b.Length; i++)
						if (b.GetValue(i) != null && map.TryGetValue(b.GetValue(i), out mapped)) b.SetValue(mapped, i);
					f.SetValue(c, b);
				}
			}
		}

		internal static void Destroy(Object o)
		{
			if (!toDestroy.Contains(o)) toDestroy.Add(o);
		}

		static void DestroyPending()
		{
			List<Object> now = toDestroy.ToList();
			toDestroy.Clear();
			foreach (Object o in now)
			{
				if (o.destroyed) continue;
				GameObject go = o as GameObject;
				Component comp = o as Component;
				List<Component> parts = go != null ? Tree(go).SelectMany(g => g.components).ToList() : new List<Component> { comp };
				foreach (MonoBehaviour mb in parts.OfType<MonoBehaviour>())
					if (mb.awoken && mb.enabled && Live(mb)) Call(mb, "OnDisable");
				foreach (MonoBehaviour mb in parts.OfType<MonoBehaviour>())
				{
					if (mb.awoken) Call(mb, "OnDestroy");
					coroutines.RemoveAll(c => c.owner == mb && c.Stop());
				}
				if (go != null)
				{
					foreach (GameObject g in Tree(go).ToList()) g.destroyed = true;
					if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
					else roots.Remove(go);
				}
				else if (!(comp is Transform)) comp.gameObject.components.Remove(comp);
				foreach (Component c in parts) c.destroyed = true;
			}
		}

		// ---- messages and coroutines ----

		// The method of that name taking no arguments, or with a value, one parameter that takes it.
		internal static MethodInfo Method(Type type, string name, Type valueType = null)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name, valueType), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && (valueType == null ? x.GetParameters().All(p => p.IsOptional)
						: x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsAssignableFrom(valueType)));
			methods[(type, name, valueType)] = m;
			return m;
		}

		static bool Call(MonoBehaviour mb, string name, object value = null)
		{
			MethodInfo m = Method(mb.GetType(), name, value?.GetType());
			if (m == null) return false;
			try
			{
				object result = m.Invoke(mb, value != null ? new[] { value } : m.GetParameters().Select(p => p.DefaultValue).ToArray());
				if (result is IEnumerator routine) StartCoroutine(mb, routine, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + mb.GetType().Name + "." + name + ")");
			}
			return true;
		}

		internal static void Send(GameObject go, string name, bool requireReceiver, object value = null)
		{
			if (!go.activeInHierarchy) return;
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed && Call(mb, name, value)) received = true;
			if (!received && requireReceiver) Debug.Log("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (!Live(c.owner)) return false;
			object w = c.waitFor;
			if (w is WaitForEndOfFrame) return false;
			if (w is WaitForSeconds) return Time.exactTime + 1e-5 >= c.resumeAt;
			if (w is Coroutine inner) return inner.done;
			if (w is WWW www) return www.Finish();
			return true;
		}

		static void Step(Coroutine c)
		{
			c.lastStep = frameCount;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				Debug.Log(e.GetType().Name + ": " + e.Message + " (" + c.owner.GetType().Name + " coroutine)");
				return;
			}
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds w) c.resumeAt = Time.exactTime + w.seconds;
			if (c.waitFor is WaitForEndOfFrame) c.endOfFrame = inFrame && !inEndOfFrame ? frameCount : frameCount + 1;
		}
	}
}

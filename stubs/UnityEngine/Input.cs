// Stand-in for Unity's Input, Screen, Camera and Physics: the host's pointer, keys and tilt, an
// orthographic camera mapping and ray casts against box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Feeds the host's single pointer to both the mouse calls and one touch, and maps screen
	/// points through an orthographic-only camera that ignores fieldOfView. Ray casts test the
	/// axis-aligned bounds of each transformed box, which for a rotated box is larger than the box
	/// Unity tests, and a collider that is not a BoxCollider counts as a unit box.
	/// </summary>
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		static Vector3 pointer, previous;
		static bool held, pressed, released;
		static GameObject mouseTarget;
		internal static KeyCode keyDown;
		internal static Vector3 tilt;

		internal static void Reset()
		{
			pointer = previous = Vector3.zero;
			held = pressed = released = false;
			mouseTarget = null;
			keyDown = KeyCode.None;
			tilt = Vector3.zero;
		}

		internal static void Press(Vector2 p) { pointer = previous = new Vector3(p.x, p.y, 0); held = pressed = true; }

		internal static void MoveTo(Vector2 p) { pointer = new Vector3(p.x, p.y, 0); }

		internal static void Lift() { held = false; released = true; }

		internal static void EndFrame() { pressed = released = false; previous = pointer; keyDown = KeyCode.None; }

		public static Vector3 mousePosition { get { return pointer; } }
		public static Vector3 acceleration { get { return tilt; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && held; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && keyDown == key; }

		// A mouse axis is the pointer's movement this frame times Unity's default sensitivity, 0.1.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return (pointer.x - previous.x) * 0.1f;
			if (axisName == "Mouse Y") return (pointer.y - previous.y) * 0.1f;
			return 0;
		}

		public static Touch[] touches
		{
			get
			{
				// The pointer also shows as one touch while held and on its release frame, unlike
				// Unity, which reports no touches for mouse input.
				if (!held && !released) return new Touch[0];
				TouchPhase phase = pressed ? TouchPhase.Began : released ? TouchPhase.Ended
					: pointer.x != previous.x || pointer.y != previous.y ? TouchPhase.Moved : TouchPhase.Stationary;
				return new[] { new Touch { phase = phase, position = new Vector2(pointer.x, pointer.y) } };
			}
		}

		public static int touchCount { get { return touches.Length; } }

		// OnMouseDown on press to the object hit, OnMouseDrag while held and OnMouseUp on release to
		// that object, OnMouseOver to whatever is under the pointer.
		internal static void SendMouseMessages()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			RaycastHit hit;
			GameObject under = Physics.Raycast(cam.ScreenPointToRay(pointer), out hit) ? hit.collider.gameObject : null;
			if (pressed)
			{
				mouseTarget = under;
				if (under != null) Engine.Send(under, "OnMouseDown", false);
			}
			else if (held && mouseTarget) Engine.Send(mouseTarget, "OnMouseDrag", false);
			if (released && mouseTarget)
			{
				Engine.Send(mouseTarget, "OnMouseUp", false);
				mouseTarget = null;
			}
			if (under != null) Engine.Send(under, "OnMouseOver", false);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public struct Ray
	{
		internal Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		/// <summary>The nearest active box collider that the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.Scene().Where(g => g.activeInHierarchy))
				foreach (Collider c in go.components.OfType<Collider>())
				{
					float d;
					if (Hits(ray, c, out d) && d < best) { best = d; hit.collider = c; }
				}
			return hit.collider != null;
		}

		static bool Hits(Ray ray, Collider c, out float distance)
		{
			BoxCollider box = c as BoxCollider;
			Vector3 centre = box == null ? Vector3.zero : box.center;
			Vector3 size = box == null ? new Vector3(1, 1, 1) : box.size;
			float[] min = { float.MaxValue, float.MaxValue, float.MaxValue }, max = { float.MinValue, float.MinValue, float.MinValue };
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = c.transform.TransformPoint(new Vector3(
					centre.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f),
					centre.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f),
					centre.z + size.z * ((i & 4) == 0 ? -0.5f : 0.5f)));
				float[] p = { corner.x, corner.y, corner.z };
				for (int k = 0; k < 3; k++) { min[k] = Math.Min(min[k], p[k]); max[k] = Math.Max(max[k], p[k]); }
			}
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			// Because near starts at 0, a ray that starts inside a box hits it at distance 0,
			// unlike Unity's Raycast, which skips colliders the ray starts inside.
			float near = 0, far = float.MaxValue;
			distance = 0;
			for (int k = 0; k < 3; k++)
			{
				if (Math.Abs(dir[k]) < 1e-7f)
				{
					if (o[k] < min[k] || o[k] > max[k]) return false;
					continue;
				}
				float t1 = (min[k] - o[k]) / dir[k], t2 = (max[k] - o[k]) / dir[k];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;
		public float fieldOfView { get; set; } = 60;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				// A camera also counts as main by the name Main Camera, unlike Unity, which goes
				// by the MainCamera tag only.
				return Engine.Scene().Where(g => g.activeInHierarchy && (g.tag == "MainCamera" || g.name == "Main Camera"))
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 local = new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit, (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(Screen.width / 2f + local.x * PixelsPerUnit, Screen.height / 2f + local.y * PixelsPerUnit, local.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), direction = transform.rotation * Vector3.forward };
		}
	}
}

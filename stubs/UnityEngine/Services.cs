// Stand-in for Unity's Time, Debug, Application, PlayerPrefs, Resources and WWW, and for the phone's
// Java side (AndroidJavaClass/AndroidJavaObject), whose activity calls are only recorded and printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		internal static double exactTime;
		public static float time { get { return (float)exactTime; } }
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>
		/// Unity restarts timeSinceLevelLoad at each scene load, but in this stub it always equals
		/// Time.time.
		/// </summary>
		public static float timeSinceLevelLoad { get { return time; } }

		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			exactTime += deltaTime;
		}

		internal static void Reset()
		{
			exactTime = 0; deltaTime = 0; timeScale = 1; fixedDeltaTime = 0.02f;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = "" + message;
			Engine.Log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>
		/// Unity logs this as a warning, but this stub records and prints it as a plain message.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
	}

	public static class Application
	{
		public static bool isEditor { get { return false; } }

		public static string persistentDataPath { get; internal set; } = DefaultDataPath();

		static string DefaultDataPath()
		{
			string path = Environment.GetEnvironmentVariable("GAME_DATA");
			if (string.IsNullOrEmpty(path))
				path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "gun-simulator");
			Directory.CreateDirectory(path);
			return path;
		}

		public static void OpenURL(string url)
		{
			Engine.OpenedUrls.Add(url);
			Console.WriteLine("[open url] " + url);
		}

		/// <summary>Closes the game: PlayerPrefs are written, as Unity's player writes them on quit.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.Quit = true;
			Console.WriteLine("[quit]");
		}
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Store Values
		{
			get
			{
				if (store == null)
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				return store;
			}
		}

		internal static void Reload() { store = null; }

		public static bool HasKey(string key) { return Values.ints.ContainsKey(key) || Values.strings.ContainsKey(key); }

		public static int GetInt(string key) { int v; return Values.ints.TryGetValue(key, out v) ? v : 0; }

		public static void SetInt(string key, int value) { Values.strings.Remove(key); Values.ints[key] = value; }

		public static string GetString(string key) { string v; return Values.strings.TryGetValue(key, out v) ? v : ""; }

		public static void SetString(string key, string value) { Values.ints.Remove(key); Values.strings[key] = value; }

		public static void DeleteKey(string key) { Values.ints.Remove(key); Values.strings.Remove(key); }

		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under the path, else a blank placeholder named after it.</summary>
		public static Object Load(string path) { return Engine.Prefab(path); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<byte[]> download;

		public WWW(string url) { download = Task.Run(() => Fetch(url)); }

		static async Task<byte[]> Fetch(string url)
		{
			if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring(5);
				return await File.ReadAllBytesAsync(Uri.UnescapeDataString(path.StartsWith("//") ? path.Substring(2) : path));
			}
			return await client.GetByteArrayAsync(url);
		}

		// A coroutine that yields this resumes once the download has ended.
		internal bool Finish()
		{
			try { download.Wait(TimeSpan.FromSeconds(30)); } catch (AggregateException) { }
			return download.IsCompleted;
		}

		byte[] bytes { get { return Finish() && download.Status == TaskStatus.RanToCompletion ? download.Result : new byte[0]; } }

		public string error
		{
			get
			{
				if (!Finish()) return "timed out";
				return download.IsFaulted ? download.Exception.InnerException.Message : null;
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture { get { Texture2D t = new Texture2D(1, 1); t.Load(bytes); return t; } }

		public void LoadImageIntoTexture(Texture2D texture) { texture.Load(bytes); }
	}

	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(", ", args) + ")";
			Engine.ActivityCalls.Add(call);
			Console.WriteLine("[activity] " + call);
		}

		/// <summary>
		/// This stub ignores the field name and returns a new recording object, while Unity reads
		/// that Java static field.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>
		/// This stub ignores the class name, while Unity looks up that Java class.
		/// </summary>
		public AndroidJavaClass(string className) { }
	}
}

// Stand-in for Unity's runtime services: Time, Input, Screen, Application, PlayerPrefs, Debug, Resources,
// WWW (a real HTTP request) and OnGUI's GUI, all fed or read by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
		/// <summary>
		/// Here the fixed step is Engine.FixedTime scaled by timeScale and cannot be set, while
		/// Unity's fixedDeltaTime is a settable value that timeScale does not change.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.FixedTime * timeScale; } }
		/// <summary>
		/// No smoothing is done: this is the scaled frame delta, while Unity returns a smoothed
		/// value.
		/// </summary>
		public static float smoothDeltaTime { get { return frameDelta; } }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale = 1;
		public static int frameCount { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal static float levelLoadTime, frameDelta;
		internal static bool inFixed;
		internal static void Advance(float dt)
		{
			frameDelta = dt * timeScale;
			time += frameDelta;
			unscaledTime += dt;
			unscaledDeltaTime = dt;
			frameCount++;
		}
		internal static void Reset() { time = 0; unscaledTime = 0; frameCount = 0; timeScale = 1; levelLoadTime = 0; frameDelta = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape, Space, H, M, N, P }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public int fingerId;
	}

	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		/// <summary>
		/// A key name the host never reported gives false here, even when it is not a real key
		/// name, while Unity throws for a name it does not know.
		/// </summary>
		public static bool GetKeyDown(string key) { return down.Contains(key.ToLowerInvariant()); }
		public static bool GetKeyUp(string key) { return up.Contains(key.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString()); }
		/// <summary>Host: a touch in this frame (screen pixels, y up).</summary>
		public static void AddTouch(TouchPhase phase, float x, float y) { touches.Add(new Touch { phase = phase, position = new Vector2(x, y) }); }
		/// <summary>Host: a key went down or up in this frame.</summary>
		public static void AddKey(string key, bool isDown) { (isDown ? down : up).Add(key.ToLowerInvariant()); }
		internal static void Clear() { touches.Clear(); down.Clear(); up.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1136;
		public static int height = 640;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
		/// <summary>Set by the host: the folder where saves go.</summary>
		public static string dataPath = ".";
		public static List<string> openedURLs = new List<string>();
		public static bool quit;
		public static string loadedLevelName;
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.LoadLevel(name);
			loadedLevelName = name;
			return Engine.pendingOperation = new AsyncOperation();
		}
		public static void LoadLevel(string name) { LoadLevelAsync(name); }
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
	}

	/// <summary>Kept in "playerprefs.txt" (key=value lines) in the data folder, as Unity keeps them between starts:
	/// read at the first call after a start, written by Save and when the game quits.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> loaded;
		static string FilePath { get { return Path.Combine(Application.dataPath, "playerprefs.txt"); } }
		static Dictionary<string, int> values
		{
			get
			{
				if (loaded != null) return loaded;
				loaded = new Dictionary<string, int>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) loaded[line.Substring(0, eq)] = v;
					}
				return loaded;
			}
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void Save() { if (loaded != null) File.WriteAllLines(FilePath, loaded.Select(kv => kv.Key + "=" + kv.Value)); }
		internal static void Clear() { loaded = null; }
	}

	public static class Debug
	{
		/// <summary>Where Log writes; the host's standard output unless a test points it elsewhere.</summary>
		public static TextWriter output = Console.Out;
		public static void Log(object message) { output.WriteLine(message); }
		public static void LogWarning(object message) { output.WriteLine("Warning: " + message); }
		public static void LogError(object message) { output.WriteLine("Error: " + message); }
	}

	public class TextAsset : Object
	{
		public string text;
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		/// <summary>The folder the game's Resources files are copied to by the build.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>
		/// The type argument is ignored: any file found is returned as a TextAsset, while Unity
		/// returns only an asset of the requested type, else null.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			foreach (string file in new[] { path, path + ".txt", path + ".bytes" })
			{
				string full = Path.Combine(root, file);
				if (File.Exists(full)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(full) };
			}
			return null;
		}
		public static Object Load(string path) { return Load(path, typeof(TextAsset)); }
		/// <summary>
		/// Only components of objects in Engine.objects are found, and GameObject's constructor
		/// does not add prefabs there, while Unity also returns prefabs and other loaded assets; a
		/// type that is not a Component, such as GameObject, finds nothing here.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var found = Engine.objects.Where(g => !g.destroyed).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToList();
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
	}

	/// <summary>A real HTTP request, made at once; without network it ends with error set, as on a phone.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string text = "";
		public string error;
		public bool isDone;
		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage r = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				text = r.Content.ReadAsStringAsync().Result;
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e) { error = (e.InnerException ?? e).Message; }
			isDone = true;
		}
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		/// <summary>What OnGUI drew in the last frame: "box: text" and "button: text".</summary>
		public static List<string> drawn = new List<string>();
		static List<string> drawing = new List<string>();
		static HashSet<string> clicks = new HashSet<string>(), clicking = new HashSet<string>();
		/// <summary>Host: the button with this caption is clicked at the next OnGUI.</summary>
		public static void Click(string caption) { clicks.Add(caption); }
		public static void Box(Rect r, string text) { drawing.Add("box: " + text); }
		public static bool Button(Rect r, string text)
		{
			drawing.Add("button: " + text);
			return clicking.Contains(text);
		}
		internal static void BeginFrame() { drawing = new List<string>(); clicking = clicks; clicks = new HashSet<string>(); }
		internal static void EndFrame() { drawn = drawing; }
		internal static void Clear() { drawn.Clear(); drawing.Clear(); clicks.Clear(); clicking.Clear(); }
	}
}

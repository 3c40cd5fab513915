// The host's command loop: turns typed lines into frames and input, as a player at the phone would.
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace ShipBreakerHost
{
	public class Host
	{
		/// <summary>
		/// output receives the echoed commands, Show's lines and the engine's Debug output. held is
		/// the touch position between press and release.
		/// </summary>
		readonly TextWriter output;
		Vector2? held;
		public bool quit;

		public Host(TextWriter output) { this.output = output; }

		/// <summary>Starts the game as the player does: a fresh engine, saves in dataDir, the loading scene.</summary>
		public void Start(string dataDir, int? seed = null)
		{
			// Statics are reset before the engine, so game scripts created in the new scene see
			// first values.
			ResetStatics();
			Engine.Reset();
			Debug.output = output;
			Directory.CreateDirectory(dataDir);
			Application.dataPath = Path.GetFullPath(dataDir);
			if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
			Scenes.Register();
			Engine.BeginScene();
			// The scene is ended even if building the loading scene throws.
			try { Scenes.Loading(); } finally { Engine.EndScene(); }
		}

		/// <summary>A fresh start is a fresh process: the game's static fields take their first values again.</summary>
		static void ResetStatics()
		{
			// Covers only types in gameControl's assembly, skipping generic types and any type
			// whose name contains '<'. Writable statics go back to zero, false or null. Then the
			// type's static initializer is called again through a DynamicMethod that skips
			// visibility checks, so initializers, including those of readonly fields, assign their
			// first values again.
			foreach (Type t in typeof(gameControl).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters || t.Name.Contains("<")) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (t.TypeInitializer == null) continue;
				DynamicMethod run = new DynamicMethod("cctor", null, Type.EmptyTypes, t.Module, true);
				ILGenerator il = run.GetILGenerator();
				il.Emit(OpCodes.Call, t.TypeInitializer);
				il.Emit(OpCodes.Ret);
				run.Invoke(null, null);
			}
		}

		public void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				// A held touch is reported as Stationary on every stepped frame until release.
				if (held.HasValue) Input.AddTouch(TouchPhase.Stationary, held.Value.x, held.Value.y);
				Engine.Step();
			}
		}

		/// <summary>
		/// Assumes 60 frames per second; 0.5 s runs 30 frames, and 1.5 s runs 90.
		/// </summary>
		public void Wait(float seconds) { Frames((int)Math.Round(seconds * 60)); }

		/// <summary>
		/// Invariant culture, so "1.5" parses the same on any locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public void Do(string line)
		{
			string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0 || p[0].StartsWith("#")) return;
			output.WriteLine("> " + line.Trim());
			// Only tap and press with both x and y use given coordinates; otherwise the touch goes
			// to the screen centre.
			bool at = p.Length > 2 && (p[0] == "tap" || p[0] == "press");
			float x = at ? F(p[1]) : Screen.width / 2f, y = at ? F(p[2]) : Screen.height / 2f;
			switch (p[0])
			{
				case "wait": Wait(p.Length > 1 ? F(p[1]) : 1); break;
				case "tap":
					Input.AddTouch(TouchPhase.Began, x, y); Frames(1);
					Input.AddTouch(TouchPhase.Ended, x, y); Frames(1);
					break;
				// held is set after the Began frame, so the first Stationary touch comes on the
				// next frame.
				case "press": Input.AddTouch(TouchPhase.Began, x, y); Frames(1); held = new Vector2(x, y); break;
				case "release":
					if (held.HasValue) Input.AddTouch(TouchPhase.Ended, held.Value.x, held.Value.y);
					held = null; Frames(1);
					break;
				case "key":
					string key = p.Length > 1 ? p[1] : "space";
					Input.AddKey(key, true); Frames(1);
					Input.AddKey(key, false); Frames(1);
					break;
				case "send":
					if (p.Length < 3) { output.WriteLine("usage: send PATH METHOD [ARG]"); break; }
					// the path may hold spaces ("List/Item - Helmet"): the longest run of words naming an object
					GameObject go = null;
					// Tries the longest run of words first. For "send List/Item - Helmet Select",
					// k = 3 finds "List/Item - Helmet", the method is "Select" and there is no
					// argument. If nothing matches, the loop stops at k = 0 with go null.
					int k = p.Length - 2;
					while (k > 0 && (go = GameObject.Find(string.Join(" ", p, 1, k))) == null) k--;
					if (go == null) output.WriteLine("no active object " + p[1]);
					else go.SendMessage(p[k + 1], p.Length > k + 2 ? string.Join(" ", p.Skip(k + 2)) : null, SendMessageOptions.DontRequireReceiver);
					Frames(1);
					break;
				case "button": GUI.Click(string.Join(" ", p.Skip(1))); Frames(1); break;
				case "alert":
					if (!EtceteraBinding.ClickAlert(string.Join(" ", p.Skip(1)))) output.WriteLine("no alert button " + string.Join(" ", p.Skip(1)));
					Frames(1);
					break;
				case "show": Show(); break;
				// No frame is stepped after quit; the caller reads the quit flag.
				case "quit": Engine.Broadcast("OnApplicationQuit"); quit = true; break;
				default: output.WriteLine("unknown command " + p[0] + " (wait, tap, press, release, key, send, button, alert, show, quit)"); break;
			}
		}

		/// <summary>Prints every active UILabel and TextMesh with its path, the player, the /Music source and what OnGUI drew.</summary>
		public void Show()
		{
			// Walks a copy of the object list. An enabled UILabel wins; a disabled one falls
			// through to the TextMesh check. Newlines are escaped so each label prints on one
			// line.
			foreach (GameObject g in Engine.objects.ToList())
				if (g.activeInHierarchy && g.GetComponent<UILabel>() is UILabel l && l.enabled) output.WriteLine(g.path + ": " + l.text.Replace("\n", "\\n"));
				else if (g.activeInHierarchy && g.GetComponent<TextMesh>() is TextMesh t && t.text != "") output.WriteLine(g.path + ": " + t.text);
			if (GameObject.Find("/Player") is GameObject player) output.WriteLine("Player at " + player.transform.position);
			if (GameObject.Find("/Music") is GameObject music && music.audio is AudioSource a)
				output.WriteLine("Music: " + (a.clip != null ? a.clip.name : "none") + ", volume " + a.volume.ToString("0.00", CultureInfo.InvariantCulture) + (a.isPlaying ? ", playing" : ", stopped"));
			foreach (string d in GUI.drawn) output.WriteLine("OnGUI " + d.Replace("\n", "\\n"));
		}
	}
}

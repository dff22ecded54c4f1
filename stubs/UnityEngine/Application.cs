// Stand-in for the Unity 4 engine, not the engine: the level, the frame loop, game time, saved
// prefs and the log. Members marked "host side" are not called by src/; the example program uses
// them to play the engine's part.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Application {
		public static int loadedLevel;

		/// <summary>Host side: loads a level as an empty scene, for the host to fill.</summary>
		public static void LoadLevel(int level) {
			loadedLevel = level;
			GameObject.scene.Clear();
			Physics.Reset();
		}

		/// <summary>
		/// Host side: one frame of Time.deltaTime. Awake for the scripts of objects active for the
		/// first time and Start for enabled scripts come first, then physics, Update and coroutines.
		/// </summary>
		public static void RunFrame() {
			foreach (MonoBehaviour script in Scripts())
				if (!script.awoken && script.gameObject.activeSelf) {
					script.awoken = true;
					script.Send("Awake");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && !script.started && script.gameObject.activeSelf) {
					script.started = true;
					script.Send("Start");
				}
			Physics.Step();
			foreach (MonoBehaviour script in Scripts())
				if (script.enabled && script.started && script.gameObject.activeSelf) script.Send("Update");
			foreach (MonoBehaviour script in Scripts())
				if (script.gameObject.activeSelf) script.StepCoroutines();
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in GameObject.scene.ToArray())
				if (o.activeSelf)
					foreach (Component c in o.components)
						if (c is MonoBehaviour script) scripts.Add(script);
			return scripts;
		}
	}

	public static class Time {
		/// <summary>Every frame is this much game time; nothing waits on the clock.</summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Saved in PlayerPrefs.txt in the working folder, one "key=value" line each, so values last from run to run.</summary>
	public static class PlayerPrefs {
		const string Saved = "PlayerPrefs.txt";

		public static int GetInt(string key) {
			return Load().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in prefs) lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(Saved, lines);
		}

		static Dictionary<string, int> Load() {
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(Saved))
				foreach (string line in File.ReadAllLines(Saved)) {
					int i = line.LastIndexOf('=');
					prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
				}
			return prefs;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}

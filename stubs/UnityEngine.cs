// Stand-in for the Unity engine: not Unity, only what the game's scripts call, plus the engine's own part,
// a frame loop on a simulated clock that calls Start, the named invokes and Update.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {
}

namespace UnityEngine {
	public class Texture2D {
		public string name;
	}

	public class Material {
		Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
		public void SetTexture(string name, Texture2D value) { textures[name] = value; }
		public Texture2D GetTexture(string name) { return textures.GetValueOrDefault(name); }
	}

	public class GameObject {
		List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return component;
		}
	}

	public class Component {
		public GameObject gameObject;
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add((this, methodName, Engine.now + Engine.Ms(time), Engine.Ms(repeatRate)));
		}
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		internal static KeyCode pressed, down;
		public static bool GetKeyDown(KeyCode key) { return key == down; }
		// the host presses a key: it is down for the next frame
		public static void Press(KeyCode key) { pressed = key; }
	}

	public static class Application {
		public static int loadedLevel = -1;
		/// <summary>
		/// This stub loads no scene: it only records the index and drops every behaviour and
		/// pending invoke, where Unity builds the new level's objects.
		/// </summary>
		public static void LoadLevel(int index) {
			loadedLevel = index;
			Engine.Clear();
		}
	}

	// the engine's own part: a frame every 10 ms of a simulated clock
	public static class Engine {
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<(MonoBehaviour behaviour, string method, int due, int rate)> invokes = new List<(MonoBehaviour, string, int, int)>();
		internal static int now;

		internal static int Ms(float seconds) { return (int)System.Math.Round(seconds * 1000); }

		// ends the current scene: its behaviours and their pending invokes
		public static void Clear() {
			behaviours.Clear();
			invokes.Clear();
		}

		public static void Run(float seconds) {
			for (int end = now + Ms(seconds); now < end; ) {
				now += 10;
				Input.down = Input.pressed;
				Input.pressed = KeyCode.None;
				// Start here, and Update below, reach every behaviour even when its GameObject is
				// inactive. Unity calls neither on an inactive object, so in this stub a script on
				// an object that starts inactive, such as the static screen's, still runs.
				for (int i = 0; i < behaviours.Count; i++) {
					if (!behaviours[i].started) {
						behaviours[i].started = true;
						Call(behaviours[i], "Start");
					}
				}
				for (int i = 0; i < invokes.Count; i++) {
					var invoke = invokes[i];
					if (invoke.due > now)
						continue;
					if (invoke.rate > 0)
						invokes[i] = (invoke.behaviour, invoke.method, invoke.due + invoke.rate, invoke.rate);
					else
						invokes.RemoveAt(i--);
					Call(invoke.behaviour, invoke.method);
				}
				for (int i = 0; i < behaviours.Count; i++)
					Call(behaviours[i], "Update");
			}
		}

		static void Call(MonoBehaviour behaviour, string method) {
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}
}

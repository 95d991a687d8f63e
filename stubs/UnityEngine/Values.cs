// A plain stand-in for the Unity engine, not Unity itself: its values, maths and services (time, input,
// saved settings, scene loading, resources, sound, UI), as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	// Stands for a turn: here it keeps the Euler angles it was made from.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t){
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static float MoveTowards(float current, float target, float maxDelta){
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}

		public static int RoundToInt(float f){
			return (int)Math.Round(f);
		}
	}

	public static class Time {
		public static float deltaTime, time, realtimeSinceStartup;
		public static float timeScale = 1f;
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed){
			random = new System.Random(seed);
		}

		// From min up to, not including, max.
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key){
			return prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		}

		public static string GetString(string key){
			return prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		}

		public static void SetInt(string key, int value){ prefs[key] = value; }
		public static void SetString(string key, string value){ prefs[key] = value; }
		public static bool HasKey(string key){ return prefs.ContainsKey(key); }
		public static void DeleteAll(){ prefs.Clear(); }
	}

	// Loading a scene empties the scene and calls onLoad, where the host builds the new one.
	public static class Application {
		public static string[] scenes = new string[0];
		public static Action onLoad;
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool quitRequested;
		public static string openedURL;

		public static void LoadLevel(int index){
			loadedLevel = index;
			loadedLevelName = scenes[index];
			foreach(GameObject g in Object.scene) g.destroyed = true;
			Object.scene.Clear();
			Engine.calls.Clear();
			if(onLoad != null) onLoad();
		}

		public static void LoadLevel(string name){
			LoadLevel(Array.IndexOf(scenes, name));
		}

		public static void Quit(){ quitRequested = true; }
		public static void OpenURL(string url){ openedURL = url; }
	}

	// Prefabs that the host files under a path; a filed prefab is not in the scene.
	public static class Resources {
		internal static Dictionary<string, List<GameObject>> files = new Dictionary<string, List<GameObject>>();

		public static void Add(string path, GameObject prefab){
			foreach(Transform t in prefab.GetComponentsInChildren<Transform>(true)) Object.scene.Remove(t.gameObject);
			if(!files.ContainsKey(path)) files[path] = new List<GameObject>();
			files[path].Add(prefab);
		}

		public static T[] LoadAll<T>(string path){
			return files.TryGetValue(path, out List<GameObject> found) ? found.OfType<T>().ToArray() : new T[0];
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key){
			return released.Contains(key);
		}

		// For the host: the key goes up in the next frame.
		public static void Release(KeyCode key){
			released.Add(key);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour {}
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;
	}
}

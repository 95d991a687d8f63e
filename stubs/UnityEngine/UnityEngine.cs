// A plain stand-in for the Unity engine, not Unity itself: what the game's scripts call, and what a host
// (example/, the tests) needs to run them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal static List<GameObject> scene = new List<GameObject>();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			// Only a GameObject can be copied in this stub, unlike Unity, where any Object can be
			// instantiated.
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}

		/// <summary>
		/// Destruction happens at once here, children included. Unity defers it to the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(Object obj){
			foreach(Transform t in ((GameObject)obj).GetComponentsInChildren<Transform>(true)){
				t.gameObject.destroyed = true;
				scene.Remove(t.gameObject);
			}
		}

		public static T[] FindObjectsOfType<T>(){
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){
			List<Behaviour> before = Live();
			active = value;
			List<Behaviour> after = Live();
			foreach(Behaviour b in before.Except(after)) b.Send("OnDisable");
			foreach(Behaviour b in after.Except(before)) b.Send("OnEnable");
		}

		List<Behaviour> Live(){
			return GetComponentsInChildren<Behaviour>(true).Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			// Awake is never sent in this stub, unlike Unity, which calls Awake before OnEnable.
			if(c is Behaviour && activeInHierarchy) c.Send("OnEnable");
			return c;
		}

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>(){
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		// Unity's order: this object's components, then each active child's, depth first.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false){
			List<T> found = components.OfType<T>().ToList();
			foreach(Transform child in transform.children){
				if(includeInactive || child.gameObject.active) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null){
			// A message that no component handles is ignored silently here. Unity's default
			// options log an error.
			foreach(Component c in components.ToList()) c.Send(methodName, value);
		}

		public static GameObject Find(string name){
			// Only an exact name matches here. Unity also takes a path with slashes.
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal GameObject Clone(Transform parent){
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.SetParent(parent);
			copy.transform.local = transform.local;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach(Component c in components.Skip(1)){
				Component made = c.Copy();
				made.gameObject = copy;
				copy.components.Add(made);
			}
			foreach(Transform child in transform.children.ToList()) child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(){
			return gameObject.GetComponentsInChildren<T>();
		}

		internal Component Copy(){
			return (Component)MemberwiseClone();
		}

		// Calls the named method, private ones too, when this component has it, as Unity's messages do.
		internal void Send(string method, object arg = null){
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[]{arg}, null);
		}
	}

	public class Behaviour : Component {
		bool on = true;
		internal bool started;

		public bool enabled {
			get { return on; }
			set {
				if(value == on) return;
				on = value;
				if(gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Engine.calls.Add(new Engine.Call{owner = this, method = methodName, at = Time.time + time, rate = repeatRate});
		}

		public void CancelInvoke(){
			Engine.calls.RemoveAll(c => c.owner == this && c.method != null);
		}

		/// <summary>
		/// Returns nothing in this stub, unlike Unity, which returns a Coroutine handle. Any
		/// yielded value other than WaitForSeconds resumes the routine on the next frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine){
			Engine.Resume(new Engine.Call{owner = this, routine = routine});
		}

		public static void print(object message){
			Console.WriteLine(message);
		}
	}

	public class Collider : Component {}

	public class Transform : Component {
		internal Vector3 local;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles;

		public Vector3 position {
			// Parent rotation and scale are ignored here: world position is the parent's plus the
			// local offset, unlike Unity's full transform.
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation { get { return new Quaternion{eulerAngles = eulerAngles}; } }

		public void SetParent(Transform p){
			Vector3 world = position;
			if(parent != null) parent.children.Remove(this);
			parent = p;
			if(p != null) p.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index){
			return children[index];
		}

		public Transform FindChild(string n){
			return children.Find(c => c.gameObject.name == n);
		}

		// Moves in the object's own space, turned by its y angle.
		public void Translate(Vector3 t){
			double a = eulerAngles.y * Math.PI / 180.0;
			float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
			position += new Vector3(t.x * cos + t.z * sin, t.y, t.z * cos - t.x * sin);
		}

		public void Rotate(Vector3 angles){
			eulerAngles += angles;
		}
	}

	// The player loop, for the host to run.
	public static class Engine {
		internal class Call {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float at, rate;
		}
		internal static List<Call> calls = new List<Call>();

		internal static void Resume(Call c){
			calls.Remove(c);
			if(!c.routine.MoveNext()) return;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.at = Time.time + (wait == null ? 0f : wait.seconds);
			calls.Add(c);
		}

		// One frame: Start before a behaviour's first Update, Update, then the due invokes and coroutines.
		public static void Step(float seconds){
			// No FixedUpdate or LateUpdate is sent in this stub, unlike Unity.
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			Behaviour[] live = Object.FindObjectsOfType<Behaviour>();
			foreach(Behaviour b in live){
				if(!b.started && b.enabled && b.gameObject.activeInHierarchy){
					b.started = true;
					b.Send("Start");
				}
			}
			foreach(Behaviour b in live){
				if(b.enabled && b.gameObject.activeInHierarchy) b.Send("Update");
			}
			foreach(Call c in calls.Where(c => c.at <= Time.time).ToList()){
				if(c.owner.gameObject.destroyed){
					calls.Remove(c);
				}else if(c.routine != null){
					Resume(c);
				}else if(calls.Contains(c)){
					c.at += c.rate;
					c.owner.Send(c.method);
				}
			}
			Input.released.Clear();
		}

		public static void Reset(){
			Object.scene.Clear();
			calls.Clear();
			Resources.files.Clear();
			PlayerPrefs.DeleteAll();
			Input.released.Clear();
			Time.time = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			Application.quitRequested = false;
			Application.openedURL = null;
			AudioListener.pause = false;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public class Sprite : Object {}

	public class ExecuteInEditMode : Attribute {}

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

	// Here a turn keeps its Euler angles.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;

		public static Color white { get { return new Color{r = 1f, g = 1f, b = 1f, a = 1f}; } }
		public static Color gray { get { return new Color{r = 0.5f, g = 0.5f, b = 0.5f, a = 1f}; } }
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

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory here. Unity keeps them between runs.
		/// </summary>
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

		/// <summary>
		/// Only records the request here. Unity closes the player.
		/// </summary>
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

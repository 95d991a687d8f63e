// A plain stand-in for the Unity engine, not Unity itself: the objects, components and player loop that the
// game's scripts call, and the few members a host (example/, the tests) needs to run them frame by frame.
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
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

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
			foreach(Component c in components.ToList()) c.Send(methodName, value);
		}

		public static GameObject Find(string name){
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
			Component c = (Component)MemberwiseClone();
			if(c is Behaviour) ((Behaviour)c).started = false;
			return c;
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
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return new Quaternion{eulerAngles = eulerAngles}; }
			set { eulerAngles = value.eulerAngles; }
		}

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

	// The player loop, for the host to run: Unity's frames, and a fresh start.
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

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute {}
}

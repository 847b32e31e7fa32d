// Stand-in for the Unity 4.6 engine (UnityEngine), not Unity itself: objects, components, messages
// and the frame loop, with only the members that src/ calls and what host/ needs to build a level
// and run frames. No rendering, no real physics, no real sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		public override string ToString() { return name; }

		/// <summary>Takes the object away at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add((GameObject)obj); }

		/// <summary>Copies the object, its components field by field and its children; the copy wakes at once.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) Engine.Activate(copy, true);
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		/// <summary>The new object joins the loaded level.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && activeInHierarchy && Engine.objects.Contains(this) && c is Behaviour b) Engine.Wake(b);
			return c;
		}

		/// <summary>Calls the method on every behaviour of the object, the value converted to its parameter.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToList())
				Engine.Send(c, methodName, value == null ? new object[0] : new[] { value });
		}

		public static GameObject Find(string path) { return Engine.Find(path, false); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awake, started;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls the method after the given seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) {
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time });
		}

		/// <summary>Runs the routine up to its first yield; a WaitForSeconds resumes it after scaled time.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Timer { owner = this, routine = routine }); }
	}

	public class Transform : Component {
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		/// <summary>The parent's position plus localPosition; the parent's rotation and scale are ignored.</summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Quaternion rotation { get { return new Quaternion(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		public Vector3 forward {
			get {
				double yaw = localEulerAngles.y * Math.PI / 180;
				return new Vector3((float)Math.Sin(yaw), 0, (float)Math.Cos(yaw));
			}
		}
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }
	}

	/// <summary>
	/// The player loop: the registered levels, the objects of the loaded one, messages, timers,
	/// triggers. Not part of Unity's API; host/ drives it.
	/// </summary>
	public static class Engine {
		public static (string name, Action build)[] levels;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static bool loading;
		internal static int pendingLevel = -1;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float at;
		}

		/// <summary>
		/// Drops the old level, runs the level's builder, then wakes every behaviour of each active
		/// object; OnLevelWasLoaded follows for a level opened by Application.LoadLevel.
		/// </summary>
		public static void Load(int index, bool byLoadLevel = false) {
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			timers.Clear();
			touching.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = levels[index].name;
			loading = true;
			levels[index].build();
			loading = false;
			foreach (GameObject g in objects.ToList())
				if (g.activeInHierarchy)
					foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => !b.awake).ToList()) Wake(b);
			if (byLoadLevel)
				foreach (GameObject g in objects.Where(g => g.activeInHierarchy).ToList()) g.SendMessage("OnLevelWasLoaded", index);
		}

		/// <summary>One frame of the given unscaled seconds.</summary>
		public static void Step(float seconds) {
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour b in objects.SelectMany(g => g.components.OfType<Behaviour>()).ToList()) {
				if (!b.enabled || !b.gameObject.activeInHierarchy || b.gameObject.destroyed) continue;
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
				Send(b, "Update");
			}
			foreach (Timer t in timers.Where(t => t.at <= Time.time).ToList()) {
				timers.Remove(t);
				if (!t.owner.gameObject.destroyed) Resume(t);
			}
			Triggers();
			EndFrame();
		}

		/// <summary>Removes the destroyed objects and opens a level asked for by Application.LoadLevel.</summary>
		public static void EndFrame() {
			foreach (GameObject g in destroyQueue) Remove(g);
			destroyQueue.Clear();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level, true);
			}
		}

		/// <summary>Keeps an object out of the level, as a prefab: Find does not see it.</summary>
		public static void KeepOut(GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children) KeepOut(child.gameObject);
		}

		static void Remove(GameObject g) {
			g.destroyed = true;
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Remove(child.gameObject);
		}

		/// <summary>A path A/B/C starts at an object named A and walks down its children by name.</summary>
		public static GameObject Find(string path, bool inactiveToo) {
			string[] names = path.Split('/');
			foreach (GameObject g in objects.Where(g => g.name == names[0] && (inactiveToo || g.activeInHierarchy))) {
				GameObject at = g;
				for (int i = 1; at != null && i < names.Length; i++)
					at = at.transform.children.Select(c => c.gameObject).FirstOrDefault(c => c.name == names[i] && (inactiveToo || c.activeSelf));
				if (at != null) return at;
			}
			return null;
		}

		static void Triggers() {
			List<Collider> colliders = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) }) {
						if (!touching.Contains((a, b))) self.gameObject.SendMessage("OnTriggerEnter", other);
						self.gameObject.SendMessage("OnTriggerStay", other);
					}
				}
			touching = now;
		}

		internal static void Activate(GameObject g, bool on) {
			if (loading || !objects.Contains(g)) return;
			foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
				if (on) Wake(b);
				else if (b.awake && b.enabled) Send(b, "OnDisable");
			foreach (Transform child in g.transform.children.ToList())
				if (child.gameObject.activeSelf) Activate(child.gameObject, on);
		}

		internal static void Wake(Behaviour b) {
			if (!b.awake) {
				b.awake = true;
				Send(b, "Awake");
			}
			if (b.enabled) Send(b, "OnEnable");
		}

		internal static void Resume(Timer t) {
			if (t.routine == null) {
				Send(t.owner, t.method);
				return;
			}
			if (!t.routine.MoveNext()) return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.at = Time.time + (wait == null ? 0 : wait.seconds);
			timers.Add(t);
		}

		internal static GameObject Copy(GameObject source, Transform parent) {
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				Component clone = c.Clone();
				clone.gameObject = copy;
				if (clone is Behaviour b) b.awake = b.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>
		/// Calls a message method, public or private, as Unity does, the values converted to its
		/// parameters. An exception is logged, and the frame goes on.
		/// </summary>
		internal static void Send(Component c, string name, params object[] args) {
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[(type, name)] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(c, args.Take(m.GetParameters().Length).ToArray());
			} catch (TargetInvocationException e) {
				Debug.Log("Exception in " + type.Name + "." + name + ": " + e.InnerException);
			}
		}
	}
}

// Stand-in for the Unity engine: scene objects, components, messages, coroutines, the frame and its plain 2D physics.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies only the prefab's own components after its Transform, not its children, unlike
		/// Unity, which clones the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)");
			clone.tag = prefab.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in prefab.components.Skip(1)) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b) b.started = false;
				clone.components.Add(copy);
			}
			return clone;
		}

		/// <summary>
		/// Only a GameObject is accepted, unlike Unity, which also destroys a single component;
		/// removal waits for the end of Engine.Frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroying.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		// prefab: kept out of the scene (host-side)
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (!prefab) Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf && found == null)) {
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Each later step runs once per frame whatever the routine yields, unlike Unity, where a
		/// WaitForSeconds waits that long.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.routines.Add((this, routine));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}

	// Host-side: the frame that Unity's player loop runs, and the scene it runs over.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Reset()
		{
			objects.Clear(); destroying.Clear(); routines.Clear(); touching.Clear();
			Time.timeScale = 1; Application.levelToLoad = -1; Application.quitting = false;
		}

		static void Send(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(target, method.GetParameters().Length == args.Length ? args : new object[0]);
		}

		static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		public static void Frame()
		{
			List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
				if (b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
			}
			foreach (MonoBehaviour b in behaviours.Where(b => b.started)) {
				if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
			}
			Physics();
			foreach (var r in routines.ToList()) {
				if (!objects.Contains(r.owner.gameObject) || !r.routine.MoveNext()) routines.Remove(r);
			}
			GUI.boxes.Clear();
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.started && b.enabled)) Send(b, "OnGUI");
			Input.buttonsDown.Clear();
			foreach (GameObject o in destroying.ToList()) Remove(o);
			destroying.Clear();
			if (Application.levelToLoad >= 0) {
				int level = Application.levelToLoad;
				Application.levelToLoad = -1;
				foreach (GameObject o in objects.Where(o => !o.kept && o.transform.parent == null).ToList()) Remove(o);
				Application.loadedLevel = level;
				Application.levelBuilder(level);
			}
		}

		static void Remove(GameObject o)
		{
			objects.Remove(o);
			foreach (Transform child in o.transform.children) Remove(child.gameObject);
		}

		/// <summary>
		/// Bodies are never pushed apart, and any two overlapping colliders report contact even
		/// with no Rigidbody2D, unlike Unity, which needs a body on one of them; no stay or exit
		/// messages are sent.
		/// </summary>
		static void Physics()
		{
			foreach (Rigidbody2D body in Live<Rigidbody2D>()) {
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				body.transform.position = body.transform.position + (Vector3)body.velocity * Time.deltaTime;
			}
			List<Collider2D> colliders = Live<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (Mathf.Abs(d.x) * 2 > a.size.x + b.size.x || Mathf.Abs(d.y) * 2 > a.size.y + b.size.y) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (var (self, other) in new[] { (a, b), (b, a) }) {
						foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>()) {
							if (a.isTrigger || b.isTrigger) Send(m, "OnTriggerEnter2D", other);
							else Send(m, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
						}
					}
				}
			}
			touching = now;
		}
	}
}

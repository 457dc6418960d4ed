// Stand-in for Unity's engine (not rebuilt): the player loop. A host builds a scene with new GameObject,
// AddComponent and field values, calls Loaded, then Frame once a frame (30 a second); Reset starts afresh.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static List<(GameObject target, float due)> doomed = new List<(GameObject, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loaded;
		static GameObject hovered, pressed;

		public static void Reset()
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			scene.Clear();
			coroutines.Clear();
			doomed.Clear();
			touching.Clear();
			loaded = false;
			hovered = pressed = null;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Set(new Vector3(), false);
		}

		// The scene is built: Awake on every active object, in creation order.
		public static void Loaded()
		{
			loaded = true;
			foreach (GameObject g in scene.ToArray())
				if (g.transform.parent == null) Wake(g);
		}

		// Takes an object and its children out of the scene as an asset that Instantiate copies.
		public static GameObject Prefab(GameObject g)
		{
			g.asset = true;
			scene.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
			return g;
		}

		public static void Frame(Vector3 pointer, bool held)
		{
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			Input.Set(pointer, held);
			Triggers();
			Pointer();
			for (List<MonoBehaviour> fresh; (fresh = Live().Where(b => !b.started).ToList()).Count > 0; )
				foreach (MonoBehaviour b in fresh)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Live())
				if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
			// Any yield resumes one frame later, and coroutines keep running while their owner is
			// inactive; in Unity, WaitForSeconds waits its time and deactivating an object stops
			// its coroutines.
			foreach (var c in coroutines.ToArray())
				if (!c.owner || !c.routine.MoveNext()) coroutines.Remove(c);
			for (List<GameObject> due; (due = doomed.Where(d => d.due <= Time.time).Select(d => d.target).ToList()).Count > 0; )
			{
				doomed.RemoveAll(d => due.Contains(d.target));
				due.ForEach(Kill);
			}
		}

		static List<MonoBehaviour> Live() =>
			scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled).ToList();

		internal static void Wake(GameObject g)
		{
			if (!loaded || g.asset || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			g.transform.parent = parent;
			g.transform.position = source.transform.position;
			g.transform.localScale = source.transform.localScale;
			g.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component c in source.components.Skip(1))
			{
				// Fields are copied as they stand, so lists and references into the source stay
				// shared with it; Unity copies serialized lists and points such references at the
				// copies.
				Component copy = (Component)c.Copy();
				copy.gameObject = g;
				copy.Cloned();
				g.components.Add(copy);
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, g.transform);
			return g;
		}

		internal static void Destroy(GameObject g, float delay)
		{
			if (g) doomed.Add((g, Time.time + delay));
		}

		static void Kill(GameObject g)
		{
			if (!g) return;
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
				c.destroyed = true;
			}
			g.destroyed = true;
			scene.Remove(g);
		}

		// A message: the method of that name on a script, private or public, with or without its argument.
		internal static void Send(Component c, string message, object arg = null)
		{
			if (!(c is MonoBehaviour)) return;
			Type t = c.GetType();
			if (!methods.TryGetValue((t, message), out MethodInfo m))
				methods[(t, message)] = m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + " in " + t.Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		static void Triggers()
		{
			List<Collider> all = Physics.Colliders();
			var now = new HashSet<(Collider, Collider)>();
			// No Rigidbody is needed here and no OnTriggerStay is sent, unlike Unity, which needs
			// a Rigidbody on one side and sends OnTriggerStay each frame of contact.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && Physics.Overlap(all[i], all[j].transform.position, all[j].reach))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Except(touching))
			{
				a.gameObject.SendMessage("OnTriggerEnter", b);
				b.gameObject.SendMessage("OnTriggerEnter", a);
			}
			foreach (var (a, b) in touching.Except(now).Where(p => p.Item1 && p.Item2))
			{
				a.gameObject.SendMessage("OnTriggerExit", b);
				b.gameObject.SendMessage("OnTriggerExit", a);
			}
			touching = now;
		}

		static void Pointer()
		{
			Camera cam = Camera.main;
			if (!cam) return;
			// OnMouseOver and OnMouseUpAsButton are never sent here, unlike Unity.
			GameObject over = Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit) ? hit.collider.gameObject : null;
			if (over != hovered)
			{
				if (hovered) hovered.SendMessage("OnMouseExit");
				if (over) over.SendMessage("OnMouseEnter");
				hovered = over;
			}
			if (Input.GetMouseButtonDown(0))
			{
				pressed = over;
				if (pressed) pressed.SendMessage("OnMouseDown");
			}
			else if (!pressed) return;
			else if (Input.GetMouseButton(0)) pressed.SendMessage("OnMouseDrag");
			else
			{
				pressed.SendMessage("OnMouseUp");
				pressed = null;
			}
		}
	}
}

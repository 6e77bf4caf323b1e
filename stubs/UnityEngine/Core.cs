// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and the frame loop that
// Unity runs. Not Unity: only the members the game's scripts call, doing their plain work, so the scripts
// run on this machine. Engine is the stand-in's own class, for the host and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Destruction waits for EndFrame, after LateUpdate, the visibility messages and OnGUI, so
		/// an object destroyed in Update still compares non-null and still draws its OnGUI that
		/// frame; in Unity it is destroyed after the Update loop and before rendering.
		/// </summary>
		public static void Destroy(Object obj) { if (obj != null) Engine.destroys.Add(obj); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Copy(original, position, rotation); }

		public static Object[] FindObjectsOfType(Type type)
		{
			// As Unity's, an array of that type, so that "as HingeJoint[]" casts work.
			var found = Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
			var typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool prefab, active = true;
		internal int order;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			order = Engine.counter++;
			var t = new Transform();
			t.go = this;
			components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool InScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			var before = Engine.Hierarchy(this).Where(g => g.activeInHierarchy).ToList();
			active = value;
			if (value) { if (InScene && !Engine.building) foreach (var g in Engine.Hierarchy(this)) if (g.activeInHierarchy) foreach (var c in g.components.ToList()) Engine.Wake(c); }
			else foreach (var g in before) foreach (var c in g.components.OfType<MonoBehaviour>().ToList()) if (c.enabled && c.awoken) Engine.Call(c, "OnDisable");
		}

		public Component AddComponent(Type type) { return Engine.Add(this, type, null); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName) { Send(methodName, null, true); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }
		public void SendMessageUpwards(string methodName, object value)
		{
			bool got = false;
			for (var t = transform; t != null; t = t.parent) got |= t.gameObject.Send(methodName, value, false);
			if (!got) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		internal bool Send(string methodName, object value, bool requireReceiver)
		{
			bool got = false;
			if (!activeInHierarchy) return false;
			foreach (var c in components.ToList())
			{
				var m = Engine.Method(c.GetType(), methodName, value != null);
				if (m == null) continue;
				got = true;
				var ps = m.GetParameters();
				Engine.Invoke(c, m, ps.Length == 0 ? new object[0] : new[] { Engine.Convert(value, ps[0].ParameterType) });
			}
			if (!got && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
			return got;
		}

		/// <summary>
		/// Matches the whole name against objects in the order they were made. Unity also accepts a
		/// path such as Parent/Child, but this stub does not split on slashes, so such a name finds
		/// only an object literally named that.
		/// </summary>
		public static GameObject Find(string name) { return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;
		internal int order;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessageUpwards(string methodName, object value) { go.SendMessageUpwards(methodName, value); }
		internal virtual void EngineTick() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour && awoken && go.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal int guiDepth;
	}

	public class Transform : Component
	{
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public Vector3 position
		{
			// There is no scale here: the world position is the parent's position plus the
			// parent's rotation applied to localPosition. Unity also applies the parents' scale,
			// so a child at local (1,0,0) under an unrotated parent at (5,0,0) is at (6,0,0) here
			// even when the parent is scaled.
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
			set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Transform GetChild(int index) { return children[index]; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void LookAt(Vector3 worldPosition) { if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}

	/// <summary>
	/// The type argument is ignored, and Engine.Add never adds the required component. In Unity,
	/// AddComponent of a script carrying this attribute also adds the required component.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class HideInInspector : Attribute { }

	/// <summary>The stand-in's frame loop, scenes and injected input, for the host and the tests.</summary>
	public static class Engine
	{
		public class Item { public string Kind; public Rect Rect; public string Text; }

		public static Action<string> Log = Console.WriteLine;
		public static float Step = 0.02f;
		public static bool QuitRequested;
		public static Vector3 Accel;
		public static List<Item> Drawn = new List<Item>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();
		internal static Vector2? click;
		internal static List<Item> drawing = new List<Item>();
		internal static Dictionary<Renderer, bool> seen = new Dictionary<Renderer, bool>();
		internal static string pendingLevel;
		internal static bool building;
		internal static int counter;
		static List<Component> toWake = new List<Component>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		public static void Reset()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.Clear(); destroys.Clear(); scenes.Clear(); down.Clear(); held.Clear(); touches.Clear(); seen.Clear();
			Drawn = new List<Item>(); click = null; pendingLevel = null; building = false; QuitRequested = false;
			Accel = Vector3.zero; Step = 0.02f; Time.timeScale = 1f; Time.time = 0f; Time.frameCount = 0;
			Screen.width = 1920; Screen.height = 1080; GUI.depth = 0; GUI.color = Color.white;
			Application.loadedLevelName = ""; PlayerPrefs.DeleteAll(); Random.seed = 0;
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static GameObject NewPrefab(string name) { var g = new GameObject(name); g.prefab = true; return g; }
		public static void KeyDown(KeyCode k) { down.Add(k); }
		public static void Hold(KeyCode k) { held.Add(k); }
		public static void Release(KeyCode k) { held.Remove(k); }
		public static void Touch(Vector2 position, TouchPhase phase) { touches.Add(new Touch { position = position, phase = phase, fingerId = touches.Count }); }
		public static void Click(Vector2 pointFromTopLeft) { click = pointFromTopLeft; }

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.InScene).ToList(); }
		internal static IEnumerable<GameObject> Hierarchy(GameObject g) { yield return g; foreach (var c in g.transform.children.ToList()) foreach (var d in Hierarchy(c.gameObject)) yield return d; }

		public static Component Add(GameObject go, Type type, Action<Component> setup)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = go;
			c.order = counter++;
			foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
				else if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			go.components.Add(c);
			setup?.Invoke(c);
			if (go.InScene && go.activeInHierarchy)
			{
				if (building) toWake.Add(c); else Wake(c);
			}
			return c;
		}

		internal static void Wake(Component c)
		{
			if (c.awoken || c.destroyed) return;
			c.awoken = true;
			Call(c, "Awake");
			if (c is MonoBehaviour b && b.enabled && !c.destroyed) Call(c, "OnEnable");
		}

		internal static MethodInfo Method(Type type, string name, bool withValue)
		{
			var key = (type, name, withValue);
			if (methods.TryGetValue(key, out var found)) return found;
			MethodInfo m = null;
			for (var t = type; t != null && m == null && t != typeof(Component); t = t.BaseType)
			{
				var ms = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(x => x.Name == name && x.GetParameters().Length <= 1).ToList();
				m = ms.OrderBy(x => x.GetParameters().Length == (withValue ? 1 : 0) ? 0 : 1).FirstOrDefault();
			}
			return methods[key] = m;
		}

		internal static void Call(Component c, string name)
		{
			var m = Method(c.GetType(), name, false);
			if (m != null && m.GetParameters().Length == 0) Invoke(c, m, new object[0]);
		}

		internal static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e)
			{
				var x = e.InnerException;
				Debug.LogError(x.GetType().Name + ": " + x.Message + " (" + c.GetType().Name + "." + m.Name + ")");
				return null;
			}
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type == typeof(int) && value is float f) return (int)f;
			try { return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture); }
			catch { return value; }
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().OrderBy(b => b.order).ToList();
		}

		static void Each(string message)
		{
			foreach (var b in Live()) if (b.enabled && b.started && !b.destroyed && b.go.activeInHierarchy) Call(b, message);
		}

		public static void Frame()
		{
			foreach (var b in Live())
				if (b.enabled && !b.started && !b.destroyed) { if (!b.awoken) Wake(b); b.started = true; Call(b, "Start"); }
			foreach (var g in SceneObjects().Where(g => g.activeInHierarchy)) foreach (var c in g.components.ToList()) c.EngineTick();
			Each("Update");
			Each("LateUpdate");
			foreach (Camera cam in Object.FindObjectsOfType(typeof(Camera)))
				if (cam.enabled) foreach (var b in cam.go.components.OfType<MonoBehaviour>().ToList()) if (b.enabled) Call(b, "OnPreCull");
			var main = Camera.main;
			foreach (Renderer r in Object.FindObjectsOfType(typeof(Renderer)))
			{
				// Only the main camera is tested, and only at the renderer's transform position.
				// Unity tests the renderer's bounds against every camera, so here an object whose
				// centre leaves the view becomes invisible even while part of it would still show.
				bool vis = main != null && main.Sees(r.transform.position);
				seen.TryGetValue(r, out bool was);
				if (vis != was) { seen[r] = vis; r.go.Send(vis ? "OnBecameVisible" : "OnBecameInvisible", null, false); }
			}
			drawing = new List<Item>();
			foreach (var b in Live().Where(b => b.enabled && b.started && Method(b.GetType(), "OnGUI", false) != null).OrderBy(b => b.guiDepth).ToList())
			{
				if (b.destroyed || !b.go.activeInHierarchy) continue;
				GUI.depth = b.guiDepth;
				Call(b, "OnGUI");
				b.guiDepth = GUI.depth;
			}
			Drawn = drawing;
			EndFrame();
		}

		static void EndFrame()
		{
			var list = destroys.ToList();
			destroys.Clear();
			foreach (var o in list) Remove(o);
			if (pendingLevel != null) { var l = pendingLevel; pendingLevel = null; LoadNow(l); }
			down.Clear(); touches.Clear(); click = null;
			Time.time += Time.deltaTime;
			Time.frameCount++;
		}

		static void Remove(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				var all = Hierarchy(g).ToList();
				foreach (var x in all) if (x.activeInHierarchy) foreach (var b in x.components.OfType<MonoBehaviour>().ToList()) if (b.enabled && b.awoken) Call(b, "OnDisable");
				foreach (var x in all) { x.destroyed = true; foreach (var c in x.components) c.destroyed = true; }
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				objects.RemoveAll(x => x.destroyed);
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c is MonoBehaviour b && b.enabled && b.awoken && b.go.activeInHierarchy) Call(b, "OnDisable");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
		}

		public static void LoadNow(string name)
		{
			var old = SceneObjects().ToList();
			foreach (var b in Live()) if (b.enabled && b.awoken) Call(b, "OnDisable");
			foreach (var g in old) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.RemoveAll(x => x.destroyed);
			seen.Clear();
			Application.loadedLevelName = name;
			building = true;
			toWake.Clear();
			if (scenes.TryGetValue(name, out var build)) build();
			else Debug.LogWarning("Level '" + name + "' has no scene builder: empty scene");
			building = false;
			var wake = SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.awoken).OrderBy(c => c.order).ToList();
			foreach (var c in wake) Wake(c);
		}

		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			var src = original is Component oc ? oc.gameObject : (GameObject)original;
			var map = new Dictionary<object, object>();
			var copy = Clone(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				for (var t = pair.Key.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy && !building)
				foreach (var g in Hierarchy(copy)) if (g.activeInHierarchy) foreach (var c in g.components.ToList()) Wake(c);
			return original is Component ? map[original] as Object : copy;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			if (parent != null) { parent.children.Add(g.transform); SetParentRaw(g.transform, parent); }
			foreach (var c in src.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g; n.order = counter++;
				if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var child in src.transform.children.ToList()) Clone(child.gameObject, g.transform, map);
			return g;
		}

		static readonly FieldInfo parentField = typeof(Transform).GetField("parentT", BindingFlags.NonPublic | BindingFlags.Instance);
		static void SetParentRaw(Transform t, Transform parent) { parentField.SetValue(t, parent); }

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out var n)) return n;
			if (v is Array a && (v is Object[] || typeof(Object).IsAssignableFrom(a.GetType().GetElementType())))
			{
				var r = (Array)a.Clone();
				for (int i = 0; i < r.Length; i++) r.SetValue(Remap(r.GetValue(i), map), i);
				return r;
			}
			return v;
		}
	}
}

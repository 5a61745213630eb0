// Stand-in for UnityEngine's object model (Unity is not rebuilt): Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform and the yield instructions. A plain object tree;
// UnityEngine.EngineLoop runs the messages, coroutines and invokes on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the scene as a plain in-memory tree in which each GameObject lists its components with
	/// the Transform first. Any change of activation walks the affected subtree to send Awake,
	/// OnEnable and OnDisable. Instantiate deep-copies a tree and points references inside it at
	/// the copies. A destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			if (IsNull(x) || IsNull(y))
				return IsNull(x) && IsNull(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored in this stub, whereas Unity applies it to the clone.
			return Clone(original, position);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
				EngineLoop.QueueDestroy(obj, t);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in EngineLoop.objects)
			{
				if (!go.activeInHierarchy)
					continue;
				if (go is T g)
					found.Add(g);
				foreach (Component c in go.components)
					if (c is T t && !c.destroyed)
						found.Add(t);
			}
			return found.ToArray();
		}

		// Deep copy of a GameObject tree: serialized fields copied, references into the tree remapped.
		static Object Clone(Object original, Vector3? position = null)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Only GameObjects and components can be copied here; Unity's Instantiate also copies
			// other objects such as ScriptableObjects.
			if (source == null)
				throw new NotSupportedException("Instantiate of " + original.GetType().Name);
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CopyTree(source, null, map, pairs);
			root.name = source.name + "(Clone)";
			if (position.HasValue)
				root.transform.position = position.Value;
			foreach (KeyValuePair<Component, Component> pair in pairs)
				CopyFields(pair.Key, pair.Value, map);
			if (root.activeInHierarchy)
				GameObject.Propagate(root, true);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.Link(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component copy = go.Attach(c.GetType());
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		// Stand-in types copy all their fields; game types copy what Unity serializes (public or [SerializeField]).
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool standIn = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!standIn && (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))))
						continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(IDictionary).IsAssignableFrom(f.FieldType))
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		bool active = true;

		public GameObject(string name) : this(name, new Type[0]) { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
			EngineLoop.objects.Add(this);
			foreach (Type type in components)
				if (type != typeof(Transform) && type != typeof(RectTransform))
					AddComponent(type);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } internal set { active = value; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!active || destroyed)
					return false;
				Transform parent = transform.parent;
				return parent == null ? !isAsset : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value || destroyed)
				return;
			bool before = activeInHierarchy;
			active = value;
			if (activeInHierarchy != before)
				Propagate(this, !before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) || type.IsSubclassOf(typeof(UI.Graphic)))
				MakeRect();
			if (type == typeof(RectTransform))
				return transform;
			Component c = Attach(type);
			if (activeInHierarchy)
				Enable(c);
			return c;
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			return c;
		}

		void MakeRect()
		{
			if (transform is RectTransform)
				return;
			Transform old = transform;
			var rect = new RectTransform { go = this };
			rect.CopyFrom(old);
			components[0] = rect;
			old.destroyed = true;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed)
					found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			if (!includeInactive && !activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>
		/// Matches the whole name only; Unity's Find also accepts a slash-separated path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineLoop.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					received |= EngineLoop.Send(c, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Sends Awake/OnEnable (enable) or OnDisable (disable) through a subtree whose activeInHierarchy changed.
		internal static void Propagate(GameObject go, bool enable)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (enable && go.activeInHierarchy)
					Enable(c);
				else if (!enable)
					Disable(c);
			}
			foreach (Transform child in go.transform.children.ToArray())
				Propagate(child.gameObject, enable);
		}

		static void Enable(Component c)
		{
			if (c.live || c.destroyed || !(c is MonoBehaviour))
				return;
			if (!c.awoken)
			{
				c.awoken = true;
				EngineLoop.Send(c, "Awake");
				if (!c.gameObject.activeInHierarchy || c.live || c.destroyed)
					return;
			}
			c.live = true;
			EngineLoop.Send(c, "OnEnable");
		}

		internal static void Disable(Component c)
		{
			if (!c.live)
				return;
			c.live = false;
			EngineLoop.Send(c, "OnDisable");
			EngineLoop.StopCoroutines((MonoBehaviour)c);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, live, started;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { EngineLoop.StopCoroutines(this); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.InvokeRepeating(this, methodName, time, repeatRate); }

		public void CancelInvoke() { EngineLoop.CancelInvoke(this); }
	}

	// Positions add up along the parent chain (no rotation or scale of the parent is applied).
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPositionValue, localEulerValue, localScaleValue = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPositionValue : parentTransform.position + localPositionValue; }
			set { localPositionValue = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

		public Vector3 localEulerAngles { get { return localEulerValue; } set { localEulerValue = value; } }

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerValue : parentTransform.eulerAngles + localEulerValue; }
			set { localEulerValue = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			bool before = gameObject.activeInHierarchy;
			Link(parent);
			if (worldPositionStays)
				position = world;
			if (gameObject.activeInHierarchy != before)
				GameObject.Propagate(gameObject, !before);
		}

		internal void Link(Transform parent)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = parent;
			if (parent != null)
				parent.children.Add(this);
		}

		internal void CopyFrom(Transform old)
		{
			localPositionValue = old.localPositionValue;
			localEulerValue = old.localEulerValue;
			localScaleValue = old.localScaleValue;
			parentTransform = old.parentTransform;
			if (parentTransform != null)
				parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			foreach (Transform child in children)
				child.parentTransform = this;
		}
	}

	public sealed class RectTransform : Transform
	{
		/// <summary>
		/// Here anchoredPosition is just the x and y of localPosition; Unity measures it from the
		/// anchors, so the two agree only in some layouts.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double resumeAt;
		internal int yieldFrame;
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction { }
}

using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// What Unity's editor does for a scene: child objects, components, inspector fields.
/// </summary>
public static class Ui
{
	static GameObject prefabs;

	/// <summary>A new child object of parent holding a new T.</summary>
	public static T Add<T>(Transform parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	public static GameObject Child(Transform parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// An object kept out of the scene (under an inactive root), ready for Instantiate, as a
	/// prefab asset is.
	/// </summary>
	public static GameObject Prefab(string name)
	{
		if (prefabs == null) prefabs = Child(null, "Prefabs", false);
		return Child(prefabs.transform, name);
	}

	/// <summary>
	/// Fills every unassigned inspector field of c whose type is GameObject, Panel or an engine
	/// component with a new child object named after the field; the named arrays get that many.
	/// </summary>
	public static void Fill(Component c, params (string field, int length)[] arrays)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
			if (f.FieldType.IsArray) {
				int length = arrays.Where(a => a.field == f.Name).Select(a => a.length).FirstOrDefault();
				if (length == 0 || !IsFillable(f.FieldType.GetElementType()) || f.GetValue(c) != null) continue;
				Array items = Array.CreateInstance(f.FieldType.GetElementType(), length);
				for (int i = 0; i < length; i++)
					items.SetValue(Make(f.FieldType.GetElementType(), c.transform, f.Name + i), i);
				f.SetValue(c, items);
			}
			else if (IsFillable(f.FieldType) && !(f.GetValue(c) as Object))
				f.SetValue(c, Make(f.FieldType, c.transform, f.Name));
		}
	}

	static bool IsFillable(Type t)
	{
		return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract &&
			(t == typeof(Panel) || (t.Namespace ?? "").StartsWith("UnityEngine")));
	}

	static object Make(Type t, Transform parent, string name)
	{
		GameObject go = Child(parent, name);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		return Component(go, t);
	}

	/// <summary>GetComponent, else AddComponent, for a type known only at run time.</summary>
	public static Component Component(GameObject go, Type t)
	{
		Component existing = go.GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType);
		if (existing) return existing;
		return (Component)typeof(GameObject).GetMethods().First(m => m.Name == "AddComponent" && m.IsGenericMethod)
			.MakeGenericMethod(t).Invoke(go, null);
	}
}

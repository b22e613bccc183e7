// Stand-in for the Unity engine: Object, the base of all scene things, with Unity's fake null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		/// <summary>
		/// This works on a destroyed object too, while in Unity reading or setting the name of a
		/// destroyed object throws a MissingReferenceException.
		/// </summary>
		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b))
				return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return Alive(o);
		}

		public override bool Equals(object other)
		{
			if (other == null)
				return destroyed;
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		// Acts at the end of the frame t seconds (scaled time) later.
		public static void Destroy(Object obj, float t)
		{
			if (Alive(obj))
				Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).Cast<Object>().FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				found.AddRange(go.components.Where(c => type.IsInstanceOfType(c)));
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}

		// Copies a GameObject (or a component's GameObject) with its children and components; then Awake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyHierarchy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
				if (o is Component)
					((Component)o).OnInstantiated();
			// Only Awake runs here, while Unity also calls OnEnable on the copy's enabled scripts
			// right after their Awake.
			copy.WakeUp();
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.isStatic = source.isStatic;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform;
			t.parentTransform = parent;
			if (parent != null)
				parent.children.Add(t);
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.go = copy;
				copy.components.Add(made);
				if (made is MonoBehaviour)
					Engine.behaviours.Add((MonoBehaviour)made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children)
				CopyHierarchy(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool script = from is MonoBehaviour;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !Engine.IsSerialized(f))
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
				}
			}
			if (from is Behaviour)
				((Behaviour)to).isEnabled = ((Behaviour)from).isEnabled;
		}

		// A field's value in the copy: references into the copied hierarchy point to the copies.
		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null || depth > 8)
				return value;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			Type type = value.GetType();
			if (value is Array && !type.GetElementType().IsPrimitive)
			{
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++)
					array.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, map, depth + 1));
				return list;
			}
			if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
			{
				object copy = RuntimeHelpers.GetUninitializedObject(type);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				return copy;
			}
			return value;
		}
	}
}

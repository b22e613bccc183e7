// Stand-in for the Unity engine: GameObject, a scene object holding a Transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isPrefab;

		public string tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelfFlag || isPrefab)
					return false;
				Transform parent = transform.parentTransform;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		/// <summary>
		/// Only Awake is called here, and only for scripts that never woke. Unity also calls
		/// OnEnable on activation and OnDisable on deactivation.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelfFlag == value)
				return;
			activeSelfFlag = value;
			if (value)
				WakeUp();
			else
				foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>(true))
					b.StopAllCoroutines();
		}

		// Awake for the scripts of this hierarchy that are active now and never woke.
		internal void WakeUp()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !((MonoBehaviour)c).awoken && !c.destroyed)
				{
					((MonoBehaviour)c).awoken = true;
					Engine.CallMessage(c, "Awake", null);
				}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.WakeUp();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour)
			{
				Engine.SetSerializedDefaults(c);
				Engine.behaviours.Add((MonoBehaviour)c);
				if (activeInHierarchy)
				{
					((MonoBehaviour)c).awoken = true;
					Engine.CallMessage(c, "Awake", null);
				}
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().Where(c => !c.destroyed).ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			CollectInChildren(found, includeInactive);
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children)
				child.gameObject.CollectInChildren(found, includeInactive);
		}

		// Calls the method, private or public, on each script of this object that has it.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
				return;
			// When no script has the method, nothing is logged, while Unity's default of
			// SendMessageOptions.RequireReceiver logs an error.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Engine.CallMessage(c, methodName, value);
		}

		/// <summary>
		/// This compares only the object's own name, while Unity also accepts a path of names
		/// joined by slashes.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, while Unity throws a
		/// UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			Transform t = transform;
			foreach (Transform child in t.children.ToArray())
				child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray())
				if (c != t)
					c.DestroyNow();
			destroyed = t.destroyed = true;
			if (t.parentTransform != null)
				t.parentTransform.children.Remove(t);
			Engine.objects.Remove(this);
		}
	}
}

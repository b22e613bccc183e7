// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public Camera camera { get { return go.camera; } }

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return go.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return go.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return go.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return go.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null)
		{
			go.SendMessage(methodName, value);
		}

		// Called on each component of a copy made by Instantiate, after its fields were filled.
		internal virtual void OnInstantiated()
		{
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			if (this is MonoBehaviour)
			{
				MonoBehaviour b = (MonoBehaviour)this;
				b.StopAllCoroutines();
				if (b.awoken)
					Engine.CallMessage(this, "OnDestroy", null);
			}
			destroyed = true;
			go.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		/// <summary>
		/// Setting it only flips the flag here, where Unity also calls OnEnable or OnDisable on a
		/// MonoBehaviour.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Coroutine.running.Add(c);
			c.Advance();
			return c;
		}

		// Starts a parameterless IEnumerator method, private or public, found by name.
		public Coroutine StartCoroutine(string methodName)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
					return StartCoroutine((IEnumerator)m.Invoke(this, null));
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Coroutine.running)
				if (c.owner == this)
					c.done = true;
		}
	}
}

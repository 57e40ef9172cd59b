// Stand-in for the Unity engine (no registry serves it): objects, components and scripts, written
// from what src/ calls. Engine.cs runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj, float t = 0f)
		{
			// Only GameObjects can be destroyed in this stub: passing a component throws
			// InvalidCastException, whereas Unity destroys just that component.
			Engine.Destroy((GameObject)obj, t);
		}

		/// <summary>Puts a copy of the object and its components into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			// The copy always starts active, because the active flag is not copied. Unity's
			// Instantiate keeps the original's active state.
			var copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (var c in source.components)
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.Attach(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public void SetActive(bool value) { active = value; }
		public bool CompareTag(string t) { return tag == t; }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components)
				if (c is T t) return t;
			return null;
		}

		/// <summary>Adds the component after those that its [RequireComponent] asks for. Scripts
		/// get Awake and Start on the next frame, so fields can be set first, as a scene does.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Exists(r.type.IsInstanceOfType)) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				b.awoken = false;
				Engine.pending.Add(b);
			}
		}

		/// <summary>Calls the method of that name on each script of the object, private ones too.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// An object with no script that has the method is silently skipped. Unity's default
			// SendMessage logs an error when nothing receives the message.
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour b) b.Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(g => g.active && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined just gives an empty array here, unlike Unity, which
			// throws.
			return Engine.scene.FindAll(g => g.active && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public string tag { get { return gameObject.tag; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal void Call(string method, object value = null)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>Runs to the first yield at once; the engine resumes it when it is due.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			var turn = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void LookAt(Transform target)
		{
			var d = (target.position - position).normalized;
			rotation = Quaternion.Euler(-(float)Math.Asin(d.y) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}

// Stand-in for the Unity engine (no registry serves it): the built-in components and assets that
// src/ uses. There is no renderer, no sound and no physics solver: bodies move by their velocity
// each frame (Engine.cs) and the host sends contacts as Collision or Collision2D messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		/// <summary>A one-shot sound; there is no sound device, so nothing is heard.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>An orthographic camera centred on its position, orthographicSize units from the
		/// centre to the top of the screen.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		/// <summary>A force on a unit mass over one step.</summary>
		public void AddForce(Vector2 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public class Collider : Component { }
	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics2D
	{
		/// <summary>The first enabled collider of an active object whose box holds the point.</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (var g in Engine.scene)
			{
				var box = g.GetComponent<BoxCollider2D>();
				if (!g.activeSelf || box == null || !box.enabled) continue;
				var c = g.transform.position;
				if (Math.Abs(point.x - c.x) <= box.size.x / 2 && Math.Abs(point.y - c.y) <= box.size.y / 2) return box;
			}
			return null;
		}
	}

	/// <summary>A contact with another object, made by the host from that object.</summary>
	public class Collision
	{
		public readonly GameObject gameObject;
		public readonly Collider collider;

		public Collision(GameObject other) { gameObject = other; collider = other.GetComponent<Collider>(); }
	}

	public class Collision2D
	{
		public readonly GameObject gameObject;

		public Collision2D(GameObject other) { gameObject = other; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type) { this.type = type; }
	}
}

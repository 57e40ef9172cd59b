using UnityEngine;
using Xunit;

// The stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part in the tests: a fresh start, objects as a scene holds them, contacts,
/// keys and swipes.</summary>
static class Host
{
	public static void Reset(params string[] levels)
	{
		Engine.Reset(levels);
		Screen.width = 744;
		Screen.height = 465;
		SoundDisable.SoundEnabled = true;
		TransScene.levelname = null;
	}

	public static GameObject Make(string name, string tag = "Untagged", float z = 0)
	{
		var go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(0, 0, z);
		go.AddComponent<Collider>();
		return go;
	}

	public static void Hit(GameObject target, GameObject other)
	{
		target.SendMessage("OnCollisionEnter", new Collision(other));
	}

	public static void Hold(KeyCode key, int frames = 1)
	{
		Engine.Keys.Add(key);
		Engine.Step(frames);
		Engine.Keys.Remove(key);
	}

	public static void Swipe(float x0, float y0, float x1, float y1)
	{
		Engine.Touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x0, y0) } };
		Engine.Step();
		Engine.Touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(x1, y1) } };
		Engine.Step();
		Engine.Touches = new Touch[0];
	}
}

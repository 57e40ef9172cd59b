// Does the host's part for one level of the keyboard game: builds the scene in code, as its scene
// file would, then feeds input and contacts and runs frames on the engine stand-in.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Set by BuildLevel1 each time Level1 is built and read by Show; after a later load clears the
	/// scene, they still hold the old Level1 objects.
	/// </summary>
	static GameObject player, hpBar, coin, enemy, key;
	static LRUDControls controls;
	static leveltarget target;

	/// <summary>
	/// Each object gets a Collider, so a Collision built from it for a contact carries that
	/// collider.
	/// </summary>
	static GameObject Make(string name, string tag, Vector3 position)
	{
		var go = new GameObject(name);
		go.tag = tag;
		go.transform.position = position;
		go.AddComponent<Collider>();
		return go;
	}

	/// <summary>
	/// Registered as the Level1 builder, this runs when the engine loads Level1, after the scene is
	/// cleared. Scripts added here wake only on the next frame, so their fields can still be set
	/// after AddComponent.
	/// </summary>
	static void BuildLevel1()
	{
		var cam = Make("Main Camera", "MainCamera", new Vector3(0, 3, -6));
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		hpBar = new GameObject("HPbar");
		hpBar.transform.localScale = new Vector3(0.1f, 1, 1);
		// Taken out of the scene at once, the portal is only a template. A copy made from it is
		// named portal(Clone), which is the name Show looks for.
		var portal = Engine.Prefab(Make("portal", "portal", new Vector3(0, 0, 0)));

		player = Make("Player", "Player", new Vector3(0, 0, 0));
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		controls = player.AddComponent<LRUDControls>();
		controls.coins = new GameObject("Coins").AddComponent<GUIText>();
		controls.hptxt = new GameObject("Hp").AddComponent<GUIText>();
		controls.thundertxt = new GameObject("Thunder").AddComponent<GUIText>();
		controls.HPbar = hpBar;
		controls.thecamera = cam.GetComponent<Camera>();
		controls.rootation1 = new GameObject("CameraPoint1").transform;
		controls.rootation2 = new GameObject("CameraPoint2").transform;
		controls.maxspeed = 5;
		controls.angle = 3;
		target = player.AddComponent<leveltarget>();
		target.keysss = new GameObject("Keys").AddComponent<GUIText>();
		target.keyNum = 1;
		target.nextlevel = 2;
		target.next = "Level2";
		target.prefab = portal;
		target.location = new GameObject("PortalPoint").transform;
		target.location.position = new Vector3(0, 0, 12);
		target.thecamera = cam.transform;

		enemy = Make("Enemy", "Enemy", new Vector3(4, 0, 8));
		enemy.AddComponent<Animator>();
		var chase = enemy.AddComponent<pokedChase>();
		chase.leader = player.transform;
		chase.pokeRange = 6;
		chase.chaseRange = 15;
		chase.speed = 2;
		coin = Make("Coin", "Coin", new Vector3(0, 0, 3));
		coin.AddComponent<spinning>();
		key = Make("Key", "key", new Vector3(0, 0, 6));
	}

	/// <summary>
	/// Once any other level has loaded, the Level1 objects are out of the scene, so only the
	/// heading line is printed.
	/// </summary>
	static void Show(string step)
	{
		Console.WriteLine("{0,-22} level {1}", step, Application.loadedLevelName);
		if (Application.loadedLevelName != "Level1") return;
		Console.WriteLine("    player at {0}, enemy at {1}, coins {2}, hp {3}, thunder {4}, keys {5}, HP bar x {6:F3}, portal {7}",
			player.transform.position, enemy.transform.position, controls.coins.text, controls.hptxt.text, controls.thundertxt.text,
			target.keysss.text, hpBar.transform.localScale.x, GameObject.Find("portal(Clone)") != null ? "open" : "none");
	}

	/// <summary>
	/// The message reaches every script on the player. The frame after it lets destroys and level
	/// loads that it requested take effect before the state is printed.
	/// </summary>
	static void Contact(GameObject other, string step)
	{
		player.SendMessage("OnCollisionEnter", new Collision(other));
		Engine.Step();
		Show(step);
	}

	static void Main()
	{
		// Reset empties the builders and the prefs, so both are filled after it. MainMenu, first
		// in the list, counts as loaded and has no builder.
		Engine.Reset("MainMenu", "Level1", "Level2", "transitional", "transitionallost", "transitionalwon");
		Engine.Builders["Level1"] = BuildLevel1;
		Engine.Builders["transitionalwon"] = () => new GameObject("Transition").AddComponent<TransScene>();
		PlayerPrefs.SetInt("Coins", 5);
		PlayerPrefs.SetInt("Hp", 2);
		PlayerPrefs.SetInt("Thunder", 3);
		// LoadLevel only records the name. The first frame ends by building Level1, and the second
		// runs Awake and Start on its scripts.
		Application.LoadLevel("Level1");
		Engine.Step(2);
		Show("start");

		Engine.Axes["Vertical"] = 1;
		// With FrameTime at 0.02 s, 25 frames make the half second in the label, and the 10 frames
		// below make 0.2 s.
		Engine.Step(25);
		Show("forward 0.5 s");
		Engine.Axes["Horizontal"] = 1;
		Engine.Step(10);
		Engine.Axes["Horizontal"] = 0;
		Show("turn right 0.2 s");
		Contact(coin, "touch the coin");
		Contact(enemy, "enemy hit");
		// R is held for a single frame, so it counts as pressed down only in that frame; a key is
		// down only when it was not held in the frame before.
		Engine.Keys.Add(KeyCode.R);
		Engine.Step();
		Engine.Keys.Remove(KeyCode.R);
		Show("burst (R)");
		Engine.Axes["Vertical"] = 0;
		Contact(key, "collect the key");
		// A portal copy must exist by now. With none, Find gives null and building the Collision
		// from it throws.
		Contact(GameObject.Find("portal(Clone)"), "touch the portal");
		Engine.Step();
		Show("next frame");
	}
}

/*
 * Drives the 3D runner's player controllers, key counter and portal, tower health, both chasers
 * and the spinning coin through the Engine and Host helpers. The tests assert on positions,
 * PlayerPrefs stocks, HUD texts, the HP bar's x scale and the loaded level. Each test resets the
 * host with the level names it uses, builds its objects and sets any stock in PlayerPrefs. It then
 * takes one Engine.Step so their setup runs, and only after that feeds axes, keys, swipes or
 * contacts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The 3D runner: keyboard and tilt controllers, keys and portal, health, chasers, coin.</summary>
public class RunnerTests
{
	/// <summary>A player with LRUDControls or MoLRUD, wired to its HUD, HP bar (x 0.1) and camera
	/// points as the level scene wires it.</summary>
	static dynamic Player<T>() where T : MonoBehaviour, new()
	{
		// The camera starts at z -6, the same place as Point1, so a switch to Point2 at z 20 shows
		// up as a change of camera position.
		var cam = Host.Make("Main Camera", "MainCamera", -6);
		cam.AddComponent<AudioListener>();
		var go = Host.Make("Player", "Player");
		go.AddComponent<Rigidbody>();
		go.AddComponent<AudioSource>();
		dynamic p = go.AddComponent<T>();
		p.coins = new GameObject("Coins").AddComponent<GUIText>();
		p.hptxt = new GameObject("Hp").AddComponent<GUIText>();
		p.thundertxt = new GameObject("Thunder").AddComponent<GUIText>();
		var bar = new GameObject("HPbar");
		// The bar's x scale is the health: 0.1 is full, and the tests read and write it only
		// through Bar and SetBar.
		bar.transform.localScale = new Vector3(0.1f, 1, 1);
		p.HPbar = bar;
		p.thecamera = cam.AddComponent<Camera>();
		p.rootation1 = Host.Make("Point1", "Untagged", -6).transform;
		p.rootation2 = Host.Make("Point2", "Untagged", 20).transform;
		p.maxspeed = 5;
		return p;
	}

	/// <summary>
	/// Sets the health directly, so a potion or a final hit can be tested without a run of enemy
	/// contacts first.
	/// </summary>
	static void SetBar(dynamic p, float x)
	{
		((GameObject)p.HPbar).transform.localScale = new Vector3(x, 1, 1);
	}

	static float Bar(dynamic p)
	{
		return ((GameObject)p.HPbar).transform.localScale.x;
	}

	[Fact]
	public void KeyboardPlayerRunsCollectsCoinsAndLosesWhenTheBarEmpties()
	{
		Host.Reset("Level1", "transitionallost");
		PlayerPrefs.SetInt("Coins", 4);
		var p = Player<LRUDControls>();
		GameObject go = p.gameObject;
		Engine.Step();
		Engine.Axes["Vertical"] = 1;
		// Ten steps at full forward input move the body 1 unit along z, which is 0.1 per step with
		// maxspeed 5.
		Engine.Step(10);
		Assert.Equal(1f, go.transform.position.z, 4);
		Assert.True(go.GetComponent<Animator>().GetBool("Running"));

		// The coin adds one to the saved count of 4, updates the HUD and is destroyed.
		Host.Hit(go, Host.Make("Coin", "Coin"));
		Engine.Step();
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("5", p.coins.text);
		Assert.Null(GameObject.Find("Coin"));

		var enemy = Host.Make("Enemy", "Enemy");
		Host.Hit(go, enemy);
		Host.Hit(go, enemy);
		// Each contact takes 0.014 off the bar, so two leave 0.072; eight more would go below
		// zero, and the bar stops at 0.
		Assert.Equal(0.072f, Bar(p), 5);
		for (int i = 0; i < 8; i++) Host.Hit(go, enemy);
		Assert.Equal(0f, Bar(p));
		// The empty bar loads the loss level on the following step, with TransScene.levelname set
		// to Level1.
		Engine.Step();
		Assert.Equal("transitionallost", Application.loadedLevelName);
		Assert.Equal("Level1", TransScene.levelname);
	}

	[Fact]
	public void PotionAndBurstNeedStockAndTheirConditions()
	{
		Host.Reset("Level1");
		PlayerPrefs.SetInt("Hp", 1);
		PlayerPrefs.SetInt("Thunder", 2);
		var p = Player<LRUDControls>();
		Engine.Step();

		// With the bar already full at 0.1, E changes nothing and, as the next check shows, leaves
		// the single potion unspent.
		Host.Hold(KeyCode.E);
		Assert.Equal(0.1f, Bar(p));
		SetBar(p, 0.03f);
		Host.Hold(KeyCode.E);
		Assert.Equal(0.04f, Bar(p), 5);
		Assert.Equal("0", p.hptxt.text);
		SetBar(p, 0.03f);
		// The stock is now 0, so a third press leaves the bar at 0.03.
		Host.Hold(KeyCode.E);
		Assert.Equal(0.03f, Bar(p));

		// Standing still, R spends nothing; after one moving step the same press spends one burst.
		Host.Hold(KeyCode.R);
		Assert.Equal(2, PlayerPrefs.GetInt("Thunder"));
		Engine.Axes["Vertical"] = 1;
		Engine.Step();
		Host.Hold(KeyCode.R);
		Assert.Equal(1, PlayerPrefs.GetInt("Thunder"));
		// An immediate second press is refused, so bursts are spaced by a wait of no more than 60
		// steps.
		Host.Hold(KeyCode.R);
		Assert.Equal(1, PlayerPrefs.GetInt("Thunder"));
		Engine.Step(60);
		Host.Hold(KeyCode.R);
		Assert.Equal("0", p.thundertxt.text);
		Engine.Step(60);
		// With the stock at 0, a further press keeps it at 0.
		Host.Hold(KeyCode.R);
		Assert.Equal(0, PlayerPrefs.GetInt("Thunder"));
	}

	[Fact]
	public void CameraKeyAndPauseMenu()
	{
		Host.Reset("Level1", "transitional", "MainMenu");
		Engine.Builders["transitional"] = () => new GameObject("Transition").AddComponent<TransScene>();
		var p = Player<LRUDControls>();
		Transform cam = p.thecamera.transform;
		Engine.Step();
		// C moves the camera to Point2; it stays there through 49 further steps and returns to
		// Point1 on the 50th.
		Host.Hold(KeyCode.C);
		Assert.Equal(p.rootation2.position, cam.position);
		Engine.Step(49);
		Assert.Equal(p.rootation2.position, cam.position);
		Engine.Step();
		Assert.Equal(p.rootation1.position, cam.position);

		// The button with the empty label pauses: after two steps the time scale is 0 and the
		// pause window is drawn.
		Engine.Press("");
		Engine.Step(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains(Engine.Drawn, d => d.Value == "Game Paused");
		Engine.Press("Continue");
		Engine.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(p.paused);
		Engine.Press("");
		Engine.Step(2);
		// MainMenu goes through the transitional level, whose TransScene loads MainMenu one step
		// later.
		Engine.Press("MainMenu");
		Engine.Step();
		Assert.Equal("transitional", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TiltAndSwipePlayer()
	{
		Host.Reset("Level1");
		int builds = 0;
		// builds counts loads of Level1, so the Retry button can be checked.
		Engine.Builders["Level1"] = () => builds++;
		PlayerPrefs.SetInt("Hp", 1);
		PlayerPrefs.SetInt("Thunder", 1);
		var p = Player<MoLRUD>();
		GameObject go = p.gameObject;
		Transform cam = p.thecamera.transform;
		Engine.Step();
		// A tilt of 1 along x gives the same 1 unit over ten steps as the keyboard's full forward
		// input.
		Engine.Acceleration = new Vector3(1, 0, 0);
		Engine.Step(10);
		Assert.Equal(1f, go.transform.position.z, 4);
		Assert.True(go.GetComponent<Animator>().GetBool("Running"));

		// Swiping up uses the single burst.
		Host.Swipe(100, 100, 100, 200);
		Assert.Equal("0", p.thundertxt.text);
		SetBar(p, 0.03f);
		// A right swipe neither heals nor moves the camera.
		Host.Swipe(100, 100, 200, 100);
		Assert.Equal(0.03f, Bar(p));
		Assert.Equal(p.rootation1.position, cam.position);
		// A left swipe drinks the potion: 0.03 goes to 0.04 and the Hp stock to 0.
		Host.Swipe(200, 100, 100, 100);
		Assert.Equal(0.04f, Bar(p), 5);
		Assert.Equal(0, PlayerPrefs.GetInt("Hp"));
		// A down swipe moves the camera to Point2.
		Host.Swipe(100, 200, 100, 100);
		Assert.Equal(p.rootation2.position, cam.position);

		var enemy = Host.Make("Enemy", "Enemy");
		// This player loses 0.01 per contact, from 0.04 to 0.03, where the keyboard player lost
		// 0.014.
		Host.Hit(go, enemy);
		Assert.Equal(0.03f, Bar(p), 5);
		p.Won();
		Engine.Step();
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains(Engine.Drawn, d => d.Value == "Won");
		SetBar(p, 0.01f);
		// Even with time stopped after the win, a contact that empties the bar brings up the loss
		// window.
		Host.Hit(go, enemy);
		Engine.Step();
		Assert.Contains(Engine.Drawn, d => d.Value == "You Lost");
		Engine.Press("Retry");
		Engine.Step();
		Assert.Equal(1, builds);
	}

	[Fact]
	public void TiltDrivesAndTurnsAboutTheWorldUpAxis()
	{
		Host.Reset();
		var go = Host.Make("Player");
		go.AddComponent<Rigidbody>();
		var controls = go.AddComponent<mobileControls>();
		controls.maxspeed = 5;
		controls.angle = 90;
		Engine.Step();
		// A tilt of 0.5 with maxspeed 5 moves 0.05 in one step; at 0.1 the body no longer counts
		// as running.
		Engine.Acceleration = new Vector3(0.5f, 0, 0);
		Engine.Step();
		Assert.Equal(0.05f, go.transform.position.z, 4);
		Assert.True(go.GetComponent<Animator>().GetBool("Running"));
		Engine.Acceleration = new Vector3(0.1f, 0, 0);
		Engine.Step();
		Assert.False(go.GetComponent<Animator>().GetBool("Running"));

		// Pitched 30 degrees, the forward is (0, -0.5, 0.866); angle 90 turns it about world up to
		// (0.866, -0.5, 0), keeping the pitch's -0.5 in y.
		go.transform.rotation = Quaternion.Euler(30, 0, 0);
		Engine.Acceleration = new Vector3(0, 0, 1);
		Engine.Step();
		Assert.Equal(0.866f, go.transform.forward.x, 3);
		Assert.Equal(-0.5f, go.transform.forward.y, 3);
	}

	[Fact]
	public void KeysOpenThePortalOnceAndThePortalWinsTheLevel()
	{
		Host.Reset("Level1", "transitionalwon");
		var portal = Engine.Prefab(Host.Make("portal", "portal"));
		var go = Host.Make("Player");
		var target = go.AddComponent<leveltarget>();
		target.keysss = go.AddComponent<GUIText>();
		target.keyNum = 2;
		target.nextlevel = 3;
		target.next = "Level3";
		target.prefab = portal;
		target.location = Host.Make("PortalPoint", "Untagged", 12).transform;
		target.thecamera = go.transform;
		Engine.Step();
		// The counter shows keys taken over keyNum from the first step.
		Assert.Equal("0/2", target.keysss.text);
		Host.Hit(go, Host.Make("key", "key"));
		Assert.Equal("1/2", target.keysss.text);
		Assert.Empty(GameObject.FindGameObjectsWithTag("portal"));
		Host.Hit(go, Host.Make("key", "key"));
		// The second key reaches keyNum and spawns the portal; the third only counts, so exactly
		// one portal exists, at PortalPoint's z of 12.
		Host.Hit(go, Host.Make("key", "key"));
		Assert.Equal("3/2", target.keysss.text);
		var spawned = GameObject.FindGameObjectsWithTag("portal");
		Assert.Single(spawned);
		Assert.Equal(12f, spawned[0].transform.position.z);

		PlayerPrefs.SetInt("LevelCounter", 5);
		// A LevelCounter of 5, already past nextlevel 3, is not lowered; at 1 it is raised to 3.
		Host.Hit(go, spawned[0]);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelCounter"));
		PlayerPrefs.SetInt("LevelCounter", 1);
		Host.Hit(go, spawned[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelCounter"));
		// The win loads transitionalwon on the next step, with TransScene.levelname set to next.
		Engine.Step();
		Assert.Equal("transitionalwon", Application.loadedLevelName);
		Assert.Equal("Level3", TransScene.levelname);
	}

	[Fact]
	public void EnemyContactsTakeLifeAndPushTheEnemyBack()
	{
		Host.Reset();
		var go = Host.Make("Tower");
		var health = go.AddComponent<healthAndDamage>();
		health.lif = go.AddComponent<GUIText>();
		health.colDamage = 30;
		var enemy = Host.Make("Enemy", "Enemy", 5);
		// Life starts at 100 and a contact costs colDamage, giving 70; the enemy at z 5 ends at z
		// 2.
		Host.Hit(go, enemy);
		Engine.Step();
		Assert.Equal("70", health.lif.text);
		Assert.Equal(2f, enemy.transform.position.z, 4);
		health.AddHp(10);
		Assert.Equal(80, health.life);

		// A hit of 80 takes the 80 life to 0 or below; the tower is still there after one step and
		// gone 25 steps later.
		health.colDamage = 80;
		Host.Hit(go, enemy);
		Engine.Step();
		Assert.NotNull(GameObject.Find("Tower"));
		Engine.Step(25);
		Assert.Null(GameObject.Find("Tower"));
	}

	[Fact]
	public void ChaserStartsInsidePokeRangeAndGivesUpPastChaseRange()
	{
		Host.Reset();
		var leader = Host.Make("Player", "Player", 10);
		var go = Host.Make("Enemy", "Enemy");
		go.AddComponent<Animator>();
		var chase = go.AddComponent<pokedChase>();
		chase.leader = leader.transform;
		chase.pokeRange = 5;
		chase.chaseRange = 15;
		chase.speed = 10;
		// The leader is 10 away, outside pokeRange 5, so the enemy stays put.
		Engine.Step();
		Assert.False(chase.poked);
		Assert.Equal(0f, go.transform.position.z);

		// Within pokeRange the enemy moves 0.2 per step at speed 10.
		leader.transform.position = new Vector3(0, 0, 4);
		Engine.Step();
		Assert.Equal(0.2f, go.transform.position.z, 4);
		Assert.True(go.GetComponent<Animator>().GetBool("Running"));
		// At 29.8 away, past chaseRange 15, the chase stops on that step without moving.
		leader.transform.position = new Vector3(0, 0, 30);
		Engine.Step();
		Assert.False(chase.poked);
		Assert.False(go.GetComponent<Animator>().GetBool("Running"));
		Assert.Equal(0.2f, go.transform.position.z, 4);
	}

	[Fact]
	public void RangerInTheTriggerStartsAChaseUntilItLeaves()
	{
		Host.Reset();
		var leader = Host.Make("Player", "Player", 10);
		var go = Host.Make("Enemy", "Enemy");
		go.AddComponent<AudioSource>();
		go.AddComponent<Animator>();
		var chase = go.AddComponent<pokedChase1>();
		chase.leader = leader.transform;
		chase.speed = 10;
		Engine.Step();
		var ranger = Host.Make("Ranger", "Ranger").GetComponent<Collider>();
		// A Ranger-tagged collider in the trigger starts the sound and the chase: 4 steps move
		// 0.8, or 0.2 per step at speed 10.
		go.SendMessage("OnTriggerStay", ranger);
		Assert.True(go.audio.isPlaying);
		Engine.Step(4);
		Assert.Equal(0.8f, go.transform.position.z, 4);
		// After the Ranger leaves, the enemy stays at 0.8 and stops running.
		go.SendMessage("OnTriggerExit", ranger);
		Engine.Step(4);
		Assert.Equal(0.8f, go.transform.position.z, 4);
		Assert.False(go.GetComponent<Animator>().GetBool("Running"));
	}

	[Fact]
	public void CoinSpinsAboutTheDownAxis()
	{
		Host.Reset();
		var coin = new GameObject("Coin");
		coin.AddComponent<spinning>();
		// 25 steps give forward (-0.985, 0, -0.174), a 100 degree turn about the down axis, 4
		// degrees per step; about up, x would be +0.985.
		Engine.Step(25);
		Assert.Equal(-0.985f, coin.transform.forward.x, 3);
		Assert.Equal(-0.174f, coin.transform.forward.z, 3);
	}
}

/*
 * Checks the 2D side runner's keyboard and swipe controls and the two spawners by stepping the
 * engine and reading velocities, collider state, animator values and tagged copies. Bodies start
 * at x 5 with a Rigidbody2D, a BoxCollider2D and an Animator. Spawned copies are found by their
 * "spawned" or "shot" tag, so each test clones a tagged prefab.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The 2D side runner's controls and the spawners.</summary>
public class SideRunnerTests
{
	static GameObject Body(string name)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(5, 0, 0);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<Animator>();
		return go;
	}

	[Fact]
	public void KeysJumpCrouchFireAndKeepTheBodyInBounds()
	{
		Host.Reset();
		var shot = new GameObject("Shot");
		shot.tag = "shot";
		shot.AddComponent<Rigidbody2D>();
		var go = Body("Player");
		var controls = go.AddComponent<controlsonly>();
		controls.grounded = true;
		controls.jumpspeed = 7;
		controls.prefab = Engine.Prefab(shot);
		var box = go.GetComponent<BoxCollider2D>();
		var anime = go.GetComponent<Animator>();
		Engine.Step();

		// Space sets the vertical speed to jumpspeed and clears grounded until the body touches a
		// "background" collider.
		Host.Hold(KeyCode.Space);
		Assert.Equal(7f, go.rigidbody2D.velocity.y);
		Assert.False(controls.grounded);
		go.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Ground") { tag = "background" }));
		Assert.True(controls.grounded);

		// S crouches by switching the box collider off and setting runcrouchjump to 2; the
		// collider stays off through 34 more steps and is back on the 35th.
		Host.Hold(KeyCode.S);
		Assert.False(box.enabled);
		Assert.Equal(2, anime.GetInteger("runcrouchjump"));
		Engine.Step(34);
		Assert.False(box.enabled);
		Engine.Step();
		Assert.True(box.enabled);

		Engine.Keys.Add(KeyCode.E);
		Engine.Step();
		var shots = GameObject.FindGameObjectsWithTag("shot");
		Assert.Single(shots);
		Assert.True(shots[0].rigidbody2D.velocity.x > 0);
		// Holding E fires once, then again only after 101 more steps; the first shot is still
		// there when the second appears.
		Engine.Step(100);
		Assert.Single(GameObject.FindGameObjectsWithTag("shot"));
		Engine.Step();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("shot").Length);
		Engine.Keys.Clear();

		// A body moved out to x 16 is at x 14.8 after one step.
		go.transform.position = new Vector3(16, 0, 0);
		Engine.Step();
		Assert.Equal(14.8f, go.transform.position.x, 4);
		go.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Enemy") { tag = "enemy" }));
		Engine.Step();
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void SwipeUpJumpsAndSwipeDownCrouchesOnTheGroundForAWhile()
	{
		Host.Reset();
		var go = Body("Player");
		var controls = go.AddComponent<touchcontrols>();
		controls.anime = go.GetComponent<Animator>();
		controls.jumpspeed = 7;
		var box = go.GetComponent<BoxCollider2D>();
		Engine.Step();
		Host.Swipe(100, 100, 100, 200);
		Assert.Equal(7f, go.rigidbody2D.velocity.y);

		// A down swipe crouches only while grounded.
		Host.Swipe(100, 200, 100, 100);
		Assert.True(box.enabled);
		controls.grounded = true;
		Host.Swipe(100, 200, 100, 100);
		Assert.False(box.enabled);
		Assert.Equal(2, controls.anime.GetInteger("runcrouchjump"));
		Engine.Step(35);
		Assert.True(box.enabled);
	}

	[Fact]
	public void SpawnerRollsEachIntervalAndCopiesLiveForTheirLifeSpan()
	{
		Host.Reset();
		var thing = new GameObject("Thing");
		thing.tag = "spawned";
		var spawner = new GameObject("Spawner").AddComponent<MulPosSpawner>();
		spawner.prefab = Engine.Prefab(thing);
		spawner.interval = 1;
		spawner.LifeSpan = 0.5f;
		var spots = new[] { 1, 2, 3, 4 }.Select(i => new GameObject("Spot").transform).ToArray();
		for (int i = 0; i < 4; i++) spots[i].position = new Vector3(i + 1, 0, 0);
		spawner.location1 = spots[0];
		spawner.location2 = spots[1];
		spawner.location3 = spots[2];
		spawner.location4 = spots[3];
		var places = spots.Select(t => t.position).ToList();

		// About 39 rolls in 40 s: one in three spawns nothing, so fewer copies than rolls.
		int spawned = 0;
		var born = new Dictionary<GameObject, int>();
		for (int frame = 0; frame < 2000; frame++)
		{
			Engine.Step();
			var live = GameObject.FindGameObjectsWithTag("spawned");
			Assert.True(live.Length <= 1);
			foreach (var g in live.Where(g => !born.ContainsKey(g)))
			{
				Assert.Contains(g.transform.position, places);
				born[g] = frame;
				spawned++;
			}
			foreach (var g in born.Keys.Except(live).ToList())
			{
				// Each copy lasts 25 frames, LifeSpan 0.5 s at 0.02 s per frame.
				Assert.Equal(25, frame - born[g]);
				born.Remove(g);
			}
		}
		// 2000 frames make 40 s, so with interval 1 and a roll that spawns nothing one time in
		// three, the count stays between 5 and 38.
		Assert.InRange(spawned, 5, 38);
	}

	[Fact]
	public void WaveSpawnerPlacesFiveCopiesOnEachPress()
	{
		Host.Reset();
		var thing = new GameObject("Thing");
		thing.tag = "spawned";
		var spawner = new GameObject("Waves").AddComponent<waveSpawner>();
		spawner.prefab = Engine.Prefab(thing);
		var spots = new[] { 1, 2, 3, 4, 5 }.Select(i => Host.Make("Pos", "Untagged", i).transform).ToArray();
		spawner.Pos1 = spots[0];
		spawner.Pos2 = spots[1];
		spawner.Pos3 = spots[2];
		spawner.Pos4 = spots[3];
		spawner.Pos5 = spots[4];
		Engine.Step();
		// Two fixed steps in each frame: the press still spawns one wave.
		Engine.FrameTime = 0.04f;
		Engine.Keys.Add(KeyCode.S);
		// Holding S over three frames gives exactly one copy at each of the five points, z 1 to 5.
		Engine.Step(3);
		var copies = GameObject.FindGameObjectsWithTag("spawned").Select(g => g.transform.position.z);
		Assert.Equal(new[] { 1f, 2f, 3f, 4f, 5f }, copies.OrderBy(z => z));
	}
}

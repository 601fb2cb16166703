/*
 * Unit tests drive the game's scripts in the clayshot namespace through a hand-stepped Engine.
 * Each test builds objects with the SceneTest helpers, advances time with Run or Engine.Step, then
 * asserts on text, transforms, textures and object counts. Parallel runs are turned off because
 * the Engine and static state such as GUI.color, Screen, Input.axes, Player_HP.HP and
 * js_Fade_InOut.beShot are shared by every test. Near supplies the tolerance used when comparing
 * vectors.
 */
using System;
using System.Linq;
using clayshot;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty scene; the scripts' static fields live on, as they do across levels.
public abstract class SceneTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset gives every test an empty scene.
	/// </summary>
	protected SceneTest() => Engine.Reset();

	/// <summary>
	/// Converts seconds to whole steps at 60 per second, rounded to the nearest step: Run(1.5f) is
	/// 90 steps and Run(6 / 60f) is 6. Zero or negative time runs no steps.
	/// </summary>
	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Step();
	}

	/// <summary>
	/// The name defaults to "object" and is what Count later matches on.
	/// </summary>
	protected static T Add<T>(string name = "object") where T : Component, new() => new GameObject(name).AddComponent<T>();
	protected static TextMesh Text(string name = "text") => Add<TextMesh>(name);
	/// <summary>
	/// Matches names exactly, so instantiated copies must be counted as "name(Clone)".
	/// </summary>
	protected static int Count(string name) => Engine.Objects.Count(g => g.name == name);
	/// <summary>
	/// The world direction the object faces: its rotation applied to +z.
	/// </summary>
	protected static Vector3 Forward(Component c) => c.transform.rotation * Vector3.forward;
}

// The scripts that need no scene of the game.
public class ScriptTests : SceneTest
{
	[Fact]
	public void HudCountersCountDownAndHide()
	{
		var ready = Add<ready_cnt>();
		ready.ready_object = new GameObject("ready");
		ready.ready_mesh = Text();
		var count = Add<clay_cnt>("count");
		var clock = Add<timer>();
		clock.timer_in_screen = Text();
		var hp = Add<Player_HP>();
		hp.player_HP_in_screen = Text();
		var score = Add<Score>();
		score.score_in_screen = Text();
		// After 90 steps the counters are expected to read 2, 178.5, 20 and 0.
		Run(1.5f);
		Assert.Equal("2", ready.ready_mesh.text);
		Assert.Equal("178.5", clock.timer_in_screen.text);
		Assert.Equal("20", hp.player_HP_in_screen.text);
		Assert.Equal("0", score.score_in_screen.text);
		// Destroys the score object mid-run while the other counters keep being checked.
		UnityEngine.Object.Destroy(score.gameObject);
		Run(1.6f);
		Assert.False(ready.ready_object.activeSelf);
		Run(1);
		Assert.False(count.gameObject.activeSelf);
		// The total is now 1.5 + 1.6 + 1 + 177 = 181.1 s, past the 180 s the timer started from,
		// so it reads TimeOver.
		Run(177);
		Assert.Equal("TimeOver", clock.timer_in_screen.text);

		var countdown = Add<Timer>();
		countdown.Time_num = Text();
		// A countdown from 2 is expected to load the "End" level once it runs out, leaving the
		// scene empty.
		countdown.Time_number = 2;
		Engine.Step();
		Assert.Equal("2", countdown.Time_num.text);
		Run(2);
		Assert.Equal("End", Application.loadedLevelName);
		Assert.Empty(Engine.Objects);
	}

	[Fact]
	public void HpBarScalesAboutItsEndVertexAndTurnsRed()
	{
		Add<Player_HP>().player_HP_in_screen = Text();
		Func<bool, PivotScale> bar = min => {
			var b = Add<PivotScale>();
			b.MinMaxChange = min;
			b.mesh = b.gameObject.AddComponent<MeshFilter>();
			b.gameObject.AddComponent<MeshRenderer>();
			b.mesh.sharedMesh = new Mesh { vertices = new[] { new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0) } };
			return b;
		};
		// The left bar sets MinMaxChange and the right bar does not.
		PivotScale left = bar(true), right = bar(false);
		Engine.Step();
		Assert.Equal("image/hp_yellow", left.mesh.renderer.material.mainTexture.name);
		Player_HP.HP = 10;
		Engine.Step();
		// At HP 10, half of 20, each bar halves its width about one end. The left keeps x = -1, so
		// 1 becomes -1 + 2 × 0.5 = 0. The right keeps x = 1, so -1 becomes 0.
		Assert.Equal(new[] { -1f, 0, 0 }, left.mesh.sharedMesh.vertices.Select(v => v.x));
		Assert.Equal(new[] { 0f, 1, 1 }, right.mesh.sharedMesh.vertices.Select(v => v.x));
		Assert.Equal(1f, left.mesh.sharedMesh.vertices[2].y);
		Assert.Equal("image/hp_yellow", left.mesh.renderer.material.mainTexture.name);
		// HP 10 still shows yellow, while HP 5 is expected to show red.
		Player_HP.HP = 5;
		Engine.Step();
		Assert.Equal("image/hp_red", left.mesh.renderer.material.mainTexture.name);
	}

	[Fact]
	public void ClaysArcAndAreGone()
	{
		var clay = Add<Targetmove>("clay");
		var pair = Add<Targetmove_double>("pair");
		var back = Add<Targetmove1>("back");
		Add<Targetmove2>("right");
		Add<Targetmove3>("left");
		Run(1);
		Assert.True(clay.transform.position.x > 15 && clay.transform.position.y > 5);
		Assert.True(pair.transform.position.x > 15 && pair.transform.position.y > 5);
		Assert.True(back.transform.position.z < -190 && back.transform.position.y > 200);
		// Run(3.95f) brings the total to 297 steps, with both clays still present. The next 6
		// steps bring it to 303, and by then both are gone.
		Run(3.95f);
		Assert.Equal(2, Count("clay") + Count("pair"));
		Run(0.1f);
		Assert.Equal(0, Count("clay") + Count("pair"));
		Assert.True(back.transform.position.y < 0);
		// Only back, right and left remain, and back has already dropped below y = 0.
		Assert.Equal(3, Engine.Objects.Count());
		Run(5);
		Assert.Empty(Engine.Objects);
	}

	[Fact]
	public void SpawnerPatrolsAndSpawnsEveryTwoSeconds()
	{
		var spawner = Add<TargetRespawn2>();
		spawner.Target1 = Engine.Prefab("target");
		spawner.Target2 = spawner.Target3 = spawner.Target1;
		spawner.speed = 10;
		// It starts at z 595, moving at speed 10. One clone is expected after 1 s and three after
		// 4.1 s, while z keeps falling.
		spawner.transform.position = new Vector3(0, 0, 595);
		Run(1);
		Assert.Equal(1, Count("target(Clone)"));
		Assert.True(spawner.transform.position.z < 600);
		Run(3.1f);
		Assert.Equal(3, Count("target(Clone)"));
		Assert.True(spawner.transform.position.z < 570);
	}

	[Fact]
	public void FlareNumbersArePaddedToFourDigits()
	{
		var flare = new Flare();
		Assert.Equal("0007", flare.GetNumString(7, 4));
		// Numbers longer than the width are kept whole, not cut.
		Assert.Equal("12345", flare.GetNumString(12345, 4));
	}

	[Fact]
	public void FlipbooksShowTheirFramesThenAreGone()
	{
		var muzzle = Engine.Prefab("muzzle");
		muzzle.AddComponent<MeshRenderer>();
		var m = muzzle.AddComponent<Gun_Muz>();
		m.path = "effect";
		m.fileBase = "muzzle";
		m.numOfFile = 3;
		m.isFire = true;
		var clone = (GameObject)UnityEngine.Object.Instantiate(muzzle, new Vector3(0, 0, 5), Quaternion.identity);
		// Select is lazy: the ToArray below runs the steps, one Engine.Step before reading each
		// frame's texture.
		var shown = Enumerable.Range(0, 3).Select(i => { Engine.Step(); return clone.GetComponent<MeshRenderer>().material.mainTexture.name; });
		Assert.Equal(new[] { "effect/muzzle0000", "effect/muzzle0001", "effect/muzzle0002" }, shown.ToArray());
		// After its three frames the muzzle clone is removed.
		Assert.Equal(0, Count("muzzle(Clone)"));

		var hit = Scenes.Effect();
		var p = hit.GetComponent<Destroy_pigeon>();
		UnityEngine.Object.Instantiate(hit, new Vector3(0, 0, 5), Quaternion.identity);
		Engine.Step();
		Assert.Equal("effect/pigeon0001", p.FlareMaterial.mainTexture.name);
		// Six more steps move the pigeon flare from frame 0001 to 0007, and its clone is gone by
		// then.
		Run(6 / 60f);
		Assert.Equal("effect/pigeon0007", p.FlareMaterial.mainTexture.name);
		Assert.Equal(0, Count("effect(Clone)"));

		var reload = Add<Destroy_reload>("reload");
		reload.transform.position = new Vector3(0, 0, 10);
		Engine.Step();
		Assert.Equal(Vector3.down, Forward(reload), new Near());
		// With the earlier step, 295 steps have passed and the reload object still exists. By 304
		// steps it is gone.
		Run(4.9f);
		Assert.Equal(1, Count("reload"));
		Run(0.15f);
		Assert.Equal(0, Count("reload"));
	}

	[Fact]
	public void ProjectilesFlyAndBurst()
	{
		var shot = Add<bullet>("bullet");
		shot.speed = 60;
		Run(1);
		// At speed 60 the bullet falls about 60 units in one second.
		Assert.Equal(new Vector3(0, -60, 0), shot.transform.position, new Near(0.5f));
		Run(9.1f);
		Assert.Equal(0, Count("bullet"));

		var player = new GameObject("player") { tag = "Player" };
		player.AddComponent<SphereCollider>().radius = 2;
		player.transform.position = new Vector3(0, 10, 5);
		// Each thrown object gets a default sphere collider and the explosion prefab, and is
		// expected to burst into one explosion clone.
		Func<float, throwing> thrown = y => {
			var t = Add<throwing>("thrown");
			t.transform.position = new Vector3(0, y, 0);
			t.gameObject.AddComponent<SphereCollider>();
			t.explosion = Engine.Prefab("explosion");
			return t;
		};
		// The first throw starts at the player's height, y = 10. The second, at 0.5, starts near
		// the ground.
		thrown(10);
		Run(0.5f);
		Assert.Equal(0, Count("thrown"));
		Assert.Equal(1, Count("explosion(Clone)"));
		thrown(0.5f);
		Run(1);
		Assert.Equal(0, Count("thrown"));
		Assert.Equal(2, Count("explosion(Clone)"));
	}

	[Fact]
	public void SceneryMovesPlaysAndFades()
	{
		// EyeCenter sits ahead on +z, and lookcam at the origin is expected to face +z.
		var eye = new GameObject("EyeCenter");
		eye.transform.position = new Vector3(0, 0, 10);
		var barrel = Add<Barrel_Rotation>();
		var bat = Add<Bat_Anim>().gameObject.AddComponent<Animation>();
		var bat2 = Add<Bat_Anim2>().gameObject.AddComponent<Animation>();
		var look = Add<lookcam>();
		var queue = Add<RenderQueue>();
		queue.gameObject.AddComponent<MeshRenderer>();
		queue.ObejctRQ = RenderQueue.RenderQueueLayer.Layer2;
		Add<SettingsScript>().screenNeverSleep = true;
		var fade = Add<Main>();
		fade.Text = Text();
		var profiler = Add<MyProfiler>();
		Run(0.5f);
		Assert.Equal(0.5f, fade.Text.color.r, 1);
		Run(0.5f);
		// The barrel's forward has turned about 100 degrees from +z, toward +y.
		Assert.Equal(new Vector3(0, 0.985f, -0.174f), Forward(barrel), new Near(0.01f));
		Assert.Equal("Bat_Fly", bat.playing);
		Assert.Equal("Bat_Fly2", bat2.playing);
		Assert.Equal(Vector3.forward, Forward(look), new Near());
		Assert.Equal(Vector3.right, Forward(bat), new Near());
		Assert.Equal(3000, queue.renderer.material.renderQueue);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Run(0.25f);
		Assert.True(fade.FadeOut_ing);
		Assert.InRange(fade.Text.color.r, 0.2f, 0.3f);
		// lastFps is private, so reflection reads it. At 60 steps per second it should be near 60.
		Assert.InRange((int)typeof(MyProfiler).GetField("lastFps", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(profiler), 59, 62);
	}

	[Fact]
	public void MouseLooksTurnAndHideTheCursor()
	{
		Add<CamOnCursor>();
		Engine.Step();
		// With only CamOnCursor present, the cursor stays visible and unlocked.
		Assert.True(Screen.showCursor && !Screen.lockCursor);
		var look = Add<MouseLookCamera>();
		look.GameObject = new GameObject("head").transform;
		var speed = Add<SpeedMouseLookCamera>();
		Input.axes["Mouse X"] = 100;
		Input.axes["Mouse Y"] = 50;
		Engine.Step();
		Assert.True(!Screen.showCursor && Screen.lockCursor);
		// The mouse look turns the head object instead of itself.
		Assert.Equal(new Vector3(0.754f, 0.643f, 0.133f), Forward(look.GameObject), new Near(0.01f));
		Assert.Equal(new Vector3(0.770f, 0.574f, 0.280f), Forward(speed), new Near(0.01f));
	}

	[Fact]
	public void FadesClearAndRestartWhenShot()
	{
		Add<js_Fade_InOut_Scene>("scene fade");
		Run(3.3f);
		// After 3.3 s the scene fade's GUI alpha is near zero and its component still exists. By
		// 3.4 s the component is gone.
		Assert.True(GUI.color.a < 0.02f);
		Assert.NotNull(Engine.Objects.Single().GetComponent<js_Fade_InOut_Scene>());
		Run(0.1f);
		Assert.Null(Engine.Objects.Single().GetComponent<js_Fade_InOut_Scene>());

		Add<js_Fade_InOut>();
		Run(2);
		Assert.Equal(0.8f, GUI.color.a, 2);
		// beShot is static. One step is expected to jump the alpha to 1 and clear the flag.
		js_Fade_InOut.beShot = true;
		Engine.Step();
		Assert.Equal(1f, GUI.color.a, 2);
		Assert.False(js_Fade_InOut.beShot);
	}
}

/// <summary>
/// Compares vectors by distance, for Assert.Equal calls that need a tolerance. Distances up to the
/// tolerance count as equal, and the default tolerance is 0.001.
/// </summary>
public class Near : System.Collections.Generic.IEqualityComparer<Vector3>
{
	readonly float tolerance;
	public Near(float tolerance = 0.001f) { this.tolerance = tolerance; }
	public bool Equals(Vector3 a, Vector3 b) => (a - b).magnitude <= tolerance;
	/// <summary>
	/// Equality within a tolerance is not transitive, so every vector shares one hash and any
	/// hashing caller falls back to Equals.
	/// </summary>
	public int GetHashCode(Vector3 v) => 0;
}

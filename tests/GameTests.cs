/*
 * Plays the game's scenes on the stub engine and checks them: each test loads a level from the
 * example's Scenes builders, steers the head through SensorTracker's angles and tap, presses Fire1
 * or Escape, steps frames, then checks the loaded level, component fields and the scripts' static
 * counters. Look only sets the angles, which the scene reads when frames are stepped; Fire holds
 * Fire1 for one frame and lets go on the next. Round plays a stage by aiming at each clay in turn.
 * The last test feeds Program.Main a script on standard input and reads the scene lines it prints.
 */
using System;
using System.IO;
using System.Linq;
using clayshot;
using net.unity.vr.fxvrsdk.sensor;
using UnityEngine;
using Xunit;

// The game's scenes from the example's builders.
public class GameTests : SceneTest
{
	/// <summary>
	/// Zeroes the heading and makes it the yaw zero, since SensorTracker's statics outlive each
	/// test.
	/// </summary>
	public GameTests()
	{
		Scenes.Register();
		Look(0, 0);
		SensorTracker.FXSensorResetYaw();
	}

	/// <summary>
	/// The queued load runs at the end of this step, so the new scene's scripts have had Awake but
	/// not Start when it returns.
	/// </summary>
	static void Load(string level)
	{
		Application.LoadLevel(level);
		Engine.Step();
	}

	static void Look(float yaw, float pitch)
	{
		SensorTracker.yaw = yaw;
		SensorTracker.pitch = pitch;
	}

	static void Fire()
	{
		Input.buttons.Add("Fire1");
		Engine.Step();
		Input.buttons.Clear();
		Engine.Step();
	}

	/// <summary>
	/// A bare sphere with no behaviour; at (0, 0, 50) a ray straight ahead from the origin meets it
	/// at z 47.
	/// </summary>
	static GameObject Target(string tag, Vector3 position)
	{
		var target = new GameObject(tag) { tag = tag };
		target.transform.position = position;
		target.AddComponent<SphereCollider>().radius = 3;
		return target;
	}

	static T Find<T>() where T : Component => Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

	// Starts a round at the switch, then aims at the oldest clay and fires while fewer than `hits` count.
	static void Round(int hits)
	{
		// The switch sits 30 degrees below straight ahead; 1.6 s on it starts the round.
		Look(0, -30);
		Run(1.6f);
		while (Application.loadedLevelName == "Clay_GAME" && GameObject.Find("switch") == null) {
			var clay = Engine.Objects.FirstOrDefault(g => g.tag.StartsWith("Enemy"));
			Input.buttons.Clear();
			if (clay != null) {
				var p = clay.transform.position;
				// The clay's heading in the Sphere convention: a clay at (-10, 0, 10) gives yaw
				// -45 and pitch 0.
				Look((float)(Math.Atan2(p.x, p.z) * 180 / Math.PI), (float)(Math.Atan2(p.y, Math.Sqrt(p.x * p.x + p.z * p.z)) * 180 / Math.PI));
				// Fire1 is held only while fewer than hits shots have counted,
				// Player_Shooting.On_Off is set and Player.Playing is not; the buttons are cleared
				// above on every pass.
				if (Player.Shot_cnt < hits && Player_Shooting.On_Off && !Player.Playing) Input.buttons.Add("Fire1");
			}
			Engine.Step();
		}
		Input.buttons.Clear();
	}

	[Fact]
	public void OpeningMenuPicksByGazeOrFire()
	{
		Load("Clay_OPENING");
		Look(20, 0);
		Engine.Step();
		Assert.Equal(Color.red, Find<OpenScript>().Main.renderer.material.color);
		Fire();
		Engine.Step();
		Assert.Equal("MAIN", Application.loadedLevelName);

		Load("Clay_OPENING");
		Look(-20, 0);
		// 1.05 s of gaze on GAME is not yet enough; the load follows within the next 0.1 s and
		// happens once.
		Run(1.05f);
		Assert.Equal("Clay_OPENING", Application.loadedLevelName);
		var loads = 0;
		Engine.loaded = name => loads++;
		Run(0.1f);
		Assert.Equal("Clay_GAME", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal(1, loads);

		Engine.Reset();
		Add<opening_manager>().loadView = new GameObject("loadView");
		Fire();
		Assert.Equal("Clay_GAME", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuButtonLoadsTheGameASecondAfterItIsShot()
	{
		Load("MAIN");
		Look(-30, 0);
		Fire();
		Assert.Null(GameObject.Find("Startbutton"));
		Assert.Equal(1, Count("effect(Clone)"));
		Run(0.9f);
		Assert.Equal("MAIN", Application.loadedLevelName);
		Run(0.1f);
		Assert.Equal("Clay_GAME", Application.loadedLevelName);
	}

	[Fact]
	public void FailAndClearMenusRetryAndQuit()
	{
		var loads = 0;
		Engine.loaded = name => loads++;
		Load("Clay_FAIL");
		Look(20, 0);
		Run(1.15f);
		Assert.Equal("Clay_GAME", Application.loadedLevelName);

		Load("Clay_CLEAR");
		Look(-20, 0);
		Run(1.2f);
		// FAIL, GAME, CLEAR and OPENING make the four loads counted.
		Assert.Equal(("Clay_OPENING", 4), (Application.loadedLevelName, loads));

		Load("Clay_CLEAR");
		Look(20, 0);
		Fire();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HeadFollowsTheSensorAndATapRecentresYaw()
	{
		Load("Clay_OPENING");
		var head = GameObject.Find("EyeCenter").transform;
		Look(90, 30);
		Engine.Step();
		// Yaw 90 and pitch 30 give forward (cos 30, sin 30, 0); after the tap the same pose reads
		// as straight ahead, (0, sin 30, cos 30).
		Assert.Equal(new Vector3(0.866f, 0.5f, 0), Forward(head), new Near());
		SensorTracker.singleTap = true;
		Engine.Step();
		Engine.Step();
		Assert.Equal(new Vector3(0, 0.5f, 0.866f), Forward(head), new Near());
		Input.keys.Add(KeyCode.Escape);
		Engine.Step();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void GunFiresOncePerSecondUntilTheClipIsEmpty()
	{
		Load("Clay_GAME");
		var gun = Find<Player_Shooting>();
		Input.buttons.Add("Fire1");
		Engine.Step();
		Assert.False(gun.bullet_set[9].activeSelf);
		Assert.True(gun.bullet_set[8].activeSelf && Player_Shooting.shooting);
		Assert.Equal("Shoot", gun.anim.playing);
		Assert.True(gun.audio.isPlaying && !gun.Reloading.isPlaying);
		Assert.Equal(1, Count("bullet(Clone)"));
		Assert.Equal(1, Count("muzzle(Clone)"));
		Input.buttons.Clear();
		Run(0.1f);
		Assert.False(Player_Shooting.shooting);
		// This press comes 0.1 s after the first shot and does not fire, so 9 remain; the nine
		// presses a second apart below bring the clip to 0.
		Fire();
		Assert.Equal(9, gun.bullet_current);
		Run(1);
		Assert.True(Player_Shooting.On_Off && gun.Reloading.isPlaying);
		for (int i = 0; i < 9; i++) { Fire(); Run(1); }
		Assert.Equal(0, gun.bullet_current);
		gun.Reloading.isPlaying = false;
		Fire();
		Assert.True(gun.Reloading.isPlaying && Player_Shooting.On_Off && !Player_Shooting.shooting);
	}

	[Fact]
	public void HitsScoreWithTheComboAndTheSwitchStartsARound()
	{
		Load("Clay_GAME");
		Run(2.05f);
		Assert.False(Find<Player>().Game_Stage_Text_2.activeSelf);
		Target("Enemy1", new Vector3(0, 0, 50));
		Run(0.1f);
		Fire();
		Assert.Equal(0, Engine.Objects.Count(g => g.tag == "Enemy1"));
		// The ray forward from the origin meets the radius-3 sphere at 50 - 3 = 47.
		Assert.Equal(new Vector3(0, 0, 47), Engine.Objects.Single(g => g.name == "effect(Clone)").transform.position, new Near());
		Run(1);
		Target("Enemy2", new Vector3(0, 0, 50));
		Fire();
		Assert.Equal(3, Player.Shot_cnt);
		Assert.Equal(300, Player.Score);
		Assert.Equal("Shot : 3 / 0", Find<Player>().target_cnt.text);

		Look(0, -30);
		// 1.45 s on the switch is not enough; 0.1 s more starts stage 1.
		Run(1.45f);
		Assert.Equal(0, Player.cur_Game_Stage);
		Run(0.1f);
		Assert.True(Targetkit.fire && Find<clay_cnt>().gameObject.activeSelf);
		Assert.Null(GameObject.Find("switch"));
		Assert.Equal(1, Player.cur_Game_Stage);

		Look(0, 0);
		Target("main", new Vector3(0, 0, 50));
		Fire();
		Assert.Equal("Clay_OPENING", Application.loadedLevelName);
	}

	[Fact]
	public void ComboShowsAfterAHitAndIsResetLater()
	{
		Load("Clay_GAME");
		var combo = Find<Combo_Time_Sys>().Combo_Text;
		Target("Enemy1", new Vector3(0, 0, 50));
		Fire();
		Engine.Step();
		Assert.True(combo.gameObject.activeSelf);
		Assert.Equal("1 Combo!!", combo.text);
		Run(3);
		Assert.False(combo.gameObject.activeSelf);
		Run(2);
		Assert.Equal(0, Combo_Time_Sys.combo_cnt);
	}

	[Fact]
	public void FiveHitsPassStageOneAndFewerThanEightFailStageTwo()
	{
		Load("Clay_GAME");
		Round(5);
		var player = Find<Player>();
		Assert.Equal("TARGET : 8", player.Game_Stage_Text.text);
		Assert.Equal(2, Player.cur_Game_Stage);
		Assert.Equal(10, Find<Player_Shooting>().bullet_current);
		Assert.True(Find<Player_Shooting>().bullet_set.All(b => b.activeSelf));
		Round(4);
		Assert.Equal("Clay_FAIL", Application.loadedLevelName);
	}

	[Fact]
	public void PassingStageThreeLoadsTheClear()
	{
		Load("Clay_GAME");
		Round(5);
		Round(8);
		Assert.Equal("TARGET : 10", Find<Player>().Game_Stage_Text.text);
		Round(10);
		Assert.Equal("Clay_CLEAR", Application.loadedLevelName);
	}

	[Fact]
	public void TheStartPlaysFromTheOpeningToAFailAndBack()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		// Gaze at GAME, wait 50 s at the switch without firing until the stage fails, list the
		// texts, gaze at MAIN on the fail menu, then press back to quit.
		Console.SetIn(new StringReader("look -20 0\nwait 1.2\nlook 0 -30\nwait 50\nshow\nlook -20 0\nwait 1.2\nback\n"));
		try { Program.Main(); }
		finally { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }
		var scenes = output.ToString().Split('\n').Where(l => l.StartsWith("[scene]") || l.StartsWith("[quit]"));
		Assert.Equal(new[] { "[scene] Clay_OPENING", "[scene] Clay_GAME", "[scene] Clay_FAIL", "[scene] Clay_OPENING", "[quit]" }, scenes);
		Assert.Contains("Stage Fail", output.ToString());
		Assert.Contains("  RETRY: RETRY", output.ToString());
	}
}

// The start: does the engine's part for the game's scenes and plays them from standard input.
using System;
using System.Globalization;
using System.Linq;
using clayshot;
using net.unity.vr.fxvrsdk.sensor;
using sniper;
using UnityEngine;

// A builder for each scene that the scripts load, with the objects their scripts need.
public static class Scenes
{
	/// <summary>
	/// Maps each level name to the builder that Engine.Load runs after it clears the scene, so it
	/// must run before the first load; a name with no entry loads as an empty scene.
	/// </summary>
	public static void Register()
	{
		Engine.levels["Clay_OPENING"] = Opening;
		Engine.levels["MAIN"] = MainMenu;
		Engine.levels["Clay_GAME"] = Game;
		Engine.levels["Clay_CLEAR"] = Clear;
		Engine.levels["Clay_FAIL"] = Fail;
	}

	// The head: EyeCenter's camera, turned by the headset's sensor.
	static Camera Head()
	{
		var eye = new GameObject("EyeCenter");
		var camera = eye.AddComponent<Camera>();
		eye.AddComponent<SensorReader>().listener = eye.AddComponent<CameraScript>();
		return camera;
	}

	// A sphere 20 units away at a heading from the head, in degrees.
	static GameObject Sphere(string name, float yaw, float pitch)
	{
		var sphere = new GameObject(name) { tag = name };
		// Euler takes the pitch negated because a positive turn about x tips forward downward: yaw
		// -20 and pitch 0 give about (-6.84, 0, 18.79), and pitch 30 puts the sphere 10 units up.
		sphere.transform.position = Quaternion.Euler(new Vector3(-pitch, yaw, 0)) * Vector3.forward * 20;
		// With radius 3 at distance 20, a ray from the origin meets the sphere only within about
		// 8.6 degrees (asin of 3/20) of its heading.
		sphere.AddComponent<SphereCollider>().radius = 3;
		return sphere;
	}

	static TextMesh Word(string name, float yaw, float pitch)
	{
		var word = Sphere(name, yaw, pitch);
		word.AddComponent<MeshRenderer>();
		return Text(word, name);
	}

	static TextMesh Text(GameObject holder, string text)
	{
		var mesh = holder.AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// Made inactive, so behaviours on it get no Awake, Start or Update until it is activated.
	/// </summary>
	static GameObject Hidden(string name)
	{
		var view = new GameObject(name);
		view.SetActive(false);
		return view;
	}

	// Both menus after a round: MAIN on the left, the other choice on the right.
	static void Clear()
	{
		var head = Head();
		var menu = new GameObject("menu").AddComponent<ClearScript>();
		menu.ViewCamra = head;
		menu.Main = Word("MAIN", -20, 0);
		menu.Exit = Word("EXIT", 20, 0);
		menu.loadView = Hidden("loadView");
	}

	static void Fail()
	{
		var head = Head();
		var menu = new GameObject("menu").AddComponent<FailScript>();
		menu.ViewCamra = head;
		menu.Main = Word("MAIN", -20, 0);
		menu.Retry = Word("RETRY", 20, 0);
		menu.loadView = Hidden("loadView");
	}

	static void Opening()
	{
		var head = Head();
		var menu = new GameObject("menu").AddComponent<OpenScript>();
		menu.ViewCamra = head;
		menu.Game = Word("GAME", -20, 0);
		menu.Main = Word("MAIN", 20, 0);
		menu.loadView = Hidden("loadView");
	}

	public static GameObject Effect()
	{
		// Kept out of the scene, so the flare here gets no messages itself; each instantiated copy
		// takes these field values.
		var effect = Engine.Prefab("effect");
		var flare = effect.AddComponent<Destroy_pigeon>();
		flare.path = "effect";
		flare.fileBase = "pigeon";
		flare.numOfFile = 8;
		flare.isFire = true;
		flare.FlareMaterial = new Material(null);
		return effect;
	}

	// The gun turns with the head, as its child.
	static GameObject Gun(Camera head, Vector3 turn)
	{
		var gun = new GameObject("gun");
		// Setting the parent keeps the local values, so the gun sits at the head's position,
		// turned by the given angles relative to the head.
		gun.transform.parent = head.transform;
		gun.transform.localEulerAngles = turn;
		return gun;
	}

	static Player_Shooting Shooting(GameObject gun)
	{
		gun.AddComponent<Animator>();
		// This first AudioSource is the one the audio property finds, so Reloading must be added
		// after it to stay a separate source.
		gun.AddComponent<AudioSource>();
		var shooting = gun.AddComponent<Player_Shooting>();
		shooting.Reloading = gun.AddComponent<AudioSource>();
		shooting.bullet_set = Enumerable.Range(0, 10).Select(i => new GameObject("bullet icon " + i)).ToList();
		// Prefabs stay out of the scene, so the bullet with speed 300 and the muzzle act only in
		// their clones.
		shooting.The_Bullet = Engine.Prefab("bullet");
		shooting.The_Bullet.AddComponent<bullet>().speed = 300;
		shooting.Gun_Muz = Engine.Prefab("muzzle");
		shooting.Gun_Muz.AddComponent<MeshRenderer>();
		var muzzle = shooting.Gun_Muz.AddComponent<Gun_Muz>();
		muzzle.path = "effect";
		muzzle.fileBase = "muzzle";
		muzzle.numOfFile = 4;
		muzzle.isFire = true;
		shooting.Gun_Muz_pos = gun.transform;
		return shooting;
	}

	// Button's ray runs along the gun's local down axis, so the gun is turned to point it ahead.
	static void MainMenu()
	{
		var gun = Gun(Head(), new Vector3(-90, 0, 0));
		gun.AddComponent<Button>().Effect = Effect();
		Shooting(gun);
		Sphere("Startbutton", -30, 0);
		Sphere("Exitbutton", 30, 0);
		Sphere("Returnbutton", 0, -30);
	}

	static GameObject Clay<T>(string tag) where T : Component, new()
	{
		// The tag is copied to each clone, which is how the tests find clays by their Enemy
		// prefix.
		var clay = Engine.Prefab(tag);
		clay.tag = tag;
		clay.AddComponent<SphereCollider>().radius = 3;
		clay.AddComponent<T>();
		return clay;
	}

	// Player aims along the gun's forward axis; the clays fly from the left across the view.
	static void Game()
	{
		var gun = Gun(Head(), new Vector3(0, 0, 0));
		var player = gun.AddComponent<Player>();
		Shooting(gun);
		player.player_shooting = gun;
		player.Effect = Effect();
		player.Switch = Sphere("switch", 0, -30);
		player.cnt_object = Hidden("count");
		player.cnt_object.AddComponent<clay_cnt>();
		// These text objects have no renderer, so the show command never marks them red.
		player.Game_Stage_Text = Text(new GameObject("target"), "");
		player.Game_Stage_Text_2 = Text(new GameObject("stage"), "").gameObject;
		player.target_cnt = Text(new GameObject("shot"), "");
		player.loadView = Hidden("loadView");

		var kit = new GameObject("Targetkit").AddComponent<Targetkit>();
		kit.transform.position = new Vector3(-100, 0, 100);
		kit.respawn = kit.transform;
		kit.pigeon = Clay<Targetmove>("Enemy1");
		kit.pigeon_double = Clay<Targetmove_double>("Enemy2");
		kit.target_cnt = player.target_cnt;
		kit.Switch = player.Switch;
		kit.Game_Stage_Text_2 = player.Game_Stage_Text_2;
		kit.player_sc = player;
		kit.loadView = player.loadView;

		new GameObject("combo").AddComponent<Combo_Time_Sys>().Combo_Text = Text(new GameObject("combo text"), "");
		var ready = new GameObject("ready").AddComponent<ready_cnt>();
		ready.ready_mesh = Text(new GameObject("ready text"), "");
		ready.ready_object = ready.ready_mesh.gameObject;
	}
}

/// <summary>
/// Reads one command per line and steps the engine at 60 frames a second; look and tap only change
/// SensorTracker, which the scene's scripts can read in the frames that follow.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.loaded = name => Console.WriteLine("[scene] " + name);
		Application.LoadLevel("Clay_OPENING");
		// LoadLevel only queues the name; this step ends by building the opening, so it exists
		// before the first command.
		Engine.Step();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			// Empty entries are dropped, so a blank or all-space line is skipped.
			var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			switch (word[0]) {
			case "look":
				SensorTracker.yaw = float.Parse(word[1], CultureInfo.InvariantCulture);
				SensorTracker.pitch = float.Parse(word[2], CultureInfo.InvariantCulture);
				Frames(1);
				break;
			case "tap":
				SensorTracker.singleTap = true;
				Frames(1);
				break;
			case "fire":
				// Held for one frame and released for the next, so one fire gives one button-down
				// and then one button-up.
				Input.buttons.Add("Fire1");
				Frames(1);
				Input.buttons.Clear();
				Frames(1);
				break;
			case "back":
				// Escape counts only for the one frame while it is in the set.
				Input.keys.Add(KeyCode.Escape);
				Frames(1);
				Input.keys.Clear();
				break;
			case "wait":
				// Seconds become frames at 60 a second, rounded: wait 1.2 steps 72 frames, wait 50
				// steps 3000.
				Frames((int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 60));
				break;
			case "show":
				Console.WriteLine("[show] " + Application.loadedLevelName);
				foreach (var text in Engine.Objects.Select(g => g.GetComponent<TextMesh>()).Where(t => t != null))
					Console.WriteLine($"  {text.name}: {text.text}" + (text.renderer?.material.color.g == 0 ? " (red)" : ""));
				break;
			default:
				Console.WriteLine("[?] look YAW PITCH | tap | fire | back | wait SECONDS | show");
				break;
			}
		}
		// Printed only when the game quit, not when the input ran out.
		if (Engine.quit) Console.WriteLine("[quit]");
	}

	static void Frames(int count)
	{
		// Stops early once quit is set, so no frame runs after a quit.
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Step();
	}
}

/*
 * Builds each level by hand as game objects and scripts, stores the builders in Engine.levels by
 * level name, and then plays one scripted session through them from the console. Register must run
 * before Engine.Start, because Start and every later level change look the builder up by name.
 * Main steers only through Input flags, SendMessage by object name and seconds of frames. Get and
 * Send find an active object by name, taking the first one created, so the names given here are
 * what the run depends on.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: a builder for each level in place of its scene file, and a player's run through them.
/// </summary>
public static class Example
{
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Inactive, so its scripts never run and Find never returns it; it serves as the original that
	/// Instantiate copies, and the copies come out active.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Assigning by key lets Register run again and replace the builders; the printed header lets
	/// the tests count how often a level was loaded.
	/// </summary>
	static void Level(string name, Action build) => Engine.levels[name] = () => { Console.WriteLine($"== {name} =="); build(); };

	static void Common()
	{
		Add<Admob_Main>("Admob");
		Add<Btn_Back>("Back");
	}

	static void Skins()
	{
		var skin = Add<SetSkin>("Skin");
		var parts = new[] { "Head", "Body", "Arms", "Legs" };
		skin.playerob = parts.Select(p => { var o = new GameObject(p); o.AddComponent<Renderer>(); return o; }).ToArray();
		// mats[k] holds three materials for part k, so mats[0] runs from "Head skin 0" to "Head
		// skin 2"; it is not every part's skin 0.
		var mats = parts.Select(p => Enumerable.Range(0, 3).Select(i => new Material { name = p + " skin " + i }).ToArray()).ToArray();
		skin.playermat = mats[0];
		skin.playermat2 = mats[1];
		skin.playermat3 = mats[2];
		skin.playermat4 = mats[3];
	}

	static void Loading(string next)
	{
		var l = Add<loading>("Loading");
		l.Time_Next = 3;
		l.NextScene = next;
		l.persent_bar = Add<UISlider>("Bar");
	}

	static void Box(string tag, float z, float depth, Enemy.TYPE_ENEMY type)
	{
		var e = Add<Enemy>(tag);
		e.power = 30;
		e.ThisType = type;
		e.gameObject.tag = tag;
		e.gameObject.AddComponent<Rigidbody>();
		// Against the player's unit box, a box of depth 4 at z 20 is first touched at z 17.5
		// (2·2.5 ≤ 4+1), and the EndBox, depth 80 at z 100, at z 59.5.
		e.gameObject.AddComponent<Collider>().size = new Vector3(4, 4, depth);
		e.transform.position = new Vector3(0, 0, z);
	}

	static GameObject Panel(string name)
	{
		var o = Prefab(name);
		o.AddComponent<Animation>();
		var move = o.AddComponent<UI_MOVE>();
		move.Animation_Move = new AnimationClip { name = name + " slide" };
		move.Animation_Speed = 2;
		return o;
	}

	static void Game()
	{
		Skins();
		var game = Add<Game_Script>("Game");
		game.UpingSpeed = 0.05f;
		game.Max_Speed = 1;
		var player = game.PlayerOb = new GameObject("Player");
		player.AddComponent<Player>();
		player.AddComponent<Collider>();
		game.PlayerAnimation = player.AddComponent<Animator>();
		// A second Animator on the same object: GetComponent<Animator> finds only the first, so
		// PlayerAnimation and Playerani are separate components.
		game.Playerani = player.AddComponent<Animator>();
		var colBox = player.AddComponent<ColBox>();
		colBox.zplus = 1;
		colBox.EF_HIT = Prefab("EF_HIT");
		colBox.EF_HIT.AddComponent<DeadTime>().deadTime = 1;
		game.EF_START = Prefab("EF_START");
		game.EF_START.AddComponent<ExpiringObject>().particle_time = 1;
		Box("Enemy", 20, 4, Enemy.TYPE_ENEMY.ENEMY);
		Box("Enemy", 40, 4, Enemy.TYPE_ENEMY.ENEMY);
		Box("EndBox", 100, 80, Enemy.TYPE_ENEMY.ENDBOX);
		game.UI_GAME = new GameObject("UI_GAME");
		game.UI_PAUSE = Panel("UI_PAUSE");
		game.UI_OVER = Panel("UI_OVER");
		game.UI_TOUCH = new GameObject("UI_TOUCH");
		game.UI_TOUCHTAP = new GameObject("UI_TOUCHTAP");
		game.Bar_Speed = Add<UISlider>("Bar_Speed");
		game.LABEL_Score = Add<UILabel>("LABEL_Score");
		var camera = Add<Camera>("Camera");
		// From z -10, a ray for screen point (0,0) first meets the player's unit box 9.5 ahead, at
		// z -0.5; a point such as (50,50) misses every box.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.gameObject.AddComponent<FireParticles4>().ParticleA = Prefab("ParticleA");
	}

	public static void Register()
	{
		Level("Main", () =>
		{
			Add<Main_Script>("Title");
			var music = new GameObject("Music");
			music.AddComponent<bgm>().thisaudio = music.AddComponent<AudioSource>();
			music.AddComponent<SingleT>();
			Common();
		});
		Level("Robby", () =>
		{
			Add<Robby_Script>("Robby").LABEL_Score = Add<UILabel>("LABEL_Score");
			Skins();
			Add<WORLDSCORE>("WorldScore");
			Common();
		});
		Level("Loading_togame", () =>
		{
			Loading("Game");
			Add<TestAD>("Ad");
		});
		Level("Loading_torobby", () => Loading("Robby"));
		Level("Game", Game);
	}

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public static void Send(string name, string message) => GameObject.Find(name).SendMessage(message);

	// Plays on until the game reaches that state, then one frame more, as a player who waits for it.
	public static void RunUntil(int state)
	{
		// At most 36000 frames, ten minutes at 60 frames a second, if the state never comes.
		for (int i = 0; i < 60 * 600 && Game_Script.game_state != state; i++) Engine.Frame();
		Engine.Frame();
	}

	static void Say(string what) => Console.WriteLine("> " + what);

	static void Main(string[] args)
	{
		var taps = args.Length > 0 ? int.Parse(args[0]) : 10;
		Register();
		Engine.Start("Main");
		Engine.Run(1);
		Say("press");
		Input.press = true;
		Engine.Run(1);
		Send("Skin", "toright");
		Say("skin " + Get<Renderer>("Head").material.name + ", play");
		Send("Skin", "togame");
		Engine.Run(1.5f);
		// After 1.5 seconds of the loading wait the bar is about half full; the next 4.6 seconds
		// cover the rest of it and the game's own start wait, which the tests pass with 2.6
		// seconds.
		Say($"loading {Get<UISlider>("Bar").value:P0}");
		Engine.Run(4.6f);
		Say($"{taps} taps, skin {Get<Renderer>("Head").material.name}");
		for (int i = 0; i < taps; i++)
		{
			// One frame follows each tap, unlike the tests' Play, which sends every tap before any
			// frame.
			Send("Game", "TouchRun");
			Engine.Frame();
		}
		RunUntil(10);
		Say("game over, score " + Get<UILabel>("LABEL_Score").text);
		Send("Game", "tomain");
		Engine.Run(3.5f);
		Say("lobby, best score " + Get<UILabel>("LABEL_Score").text);
		Say("leaderboard");
		Send("WorldScore", "worldscore");
		Say("Escape");
		Input.key = KeyCode.Escape;
		Engine.Frame();
	}
}

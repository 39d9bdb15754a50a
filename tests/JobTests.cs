/*
 * Drives the levels built by Example through Engine frames and checks what the scripts do, mostly
 * by counting lines printed to the console or by reading components found by name. The constructor
 * registers the levels anew and captures the console output of each test object. Parallel runs are
 * turned off because Engine, Time, Input, PlayerPrefs, Singleton and the game's static fields are
 * shared by every test. PlayerPrefs also lasts in its file between runs, which is why many tests
 * begin by setting a pref or the sign-in flag.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Example;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// xUnit makes a new instance per test, so each test captures its own console output and Count
	/// sees only that test's output.
	/// </summary>
	StringWriter shown = new StringWriter();

	public JobTests()
	{
		Example.Register();
		Console.SetOut(shown);
	}

	static void Open(string level)
	{
		// Start builds the level; the one Frame then runs Awake, Start and a first Update on its
		// scripts.
		Engine.Start(level);
		Engine.Frame();
	}

	static Game_Script Play(int taps)
	{
		Open("Game");
		// 2.6 seconds pass the game's start wait, bringing game_state to 2; all taps then come
		// before any frame, and the first one starts the run.
		Engine.Run(2.6f);
		for (int i = 0; i < taps; i++) Send("Game", "TouchRun");
		return Get<Game_Script>("Game");
	}

	/// <summary>
	/// The text is escaped, so "[ad]" matches literally rather than as a character class.
	/// </summary>
	int Count(string text) => Regex.Matches(shown.ToString(), Regex.Escape(text)).Count;

	[Fact]
	public void TitleSignsInAndAPressOpensTheLobby()
	{
		PlayGameServices.signedIn = false;
		Open("Main");
		Assert.True(PlayGameServices.isSignedIn());
		Input.press = true;
		Engine.Run(0.1f);
		Assert.NotNull(GameObject.Find("Robby"));
	}

	[Fact]
	public void MusicOutlivesLevelsAndIsMutedWhileAGameRunsOrWhenOff()
	{
		// With bgm_on 0 the music plays; setting it to 1 mutes it by the next frame, so the
		// setting is read while the level runs.
		PlayerPrefs.SetInt("bgm_on", 0);
		Open("Main");
		var music = Get<AudioSource>("Music");
		Assert.False(music.mute);
		Application.LoadLevel("Game");
		Engine.Run(0.1f);
		// The same component survives two level loads: the music object is kept while other
		// objects are dropped.
		Assert.Same(music, Get<AudioSource>("Music"));
		Assert.True(music.mute);
		Application.LoadLevel("Loading_torobby");
		Engine.Run(0.1f);
		Assert.False(music.mute);
		PlayerPrefs.SetInt("bgm_on", 1);
		Engine.Frame();
		Assert.True(music.mute);
	}

	[Fact]
	public void BannerShowsWhenAdIsZero()
	{
		PlayerPrefs.SetInt("ad", 0);
		Open("Main");
		Assert.Equal(1, Count("banner"));
	}

	[Fact]
	public void InterstitialShowsOnceWhenAdIsZero()
	{
		PlayerPrefs.SetInt("ad", 0);
		Open("Loading_togame");
		Engine.Run(0.5f);
		Assert.Equal(1, Count("interstitial"));
	}

	[Fact]
	public void NoAdIsShownWhenAdIsNotZeroThoughTheInterstitialIsRequested()
	{
		PlayerPrefs.SetInt("ad", 1);
		Open("Main");
		Open("Loading_togame");
		Engine.Run(0.5f);
		Assert.Equal(0, Count("[ad]"));
		// Requested yet never displayed: the Prime31 stub prints only when displayInterstitial is
		// called.
		Assert.True(Prime31.AdMobAndroid.isInterstitialReady());
	}

	[Fact]
	public void EscapeAsksToExit()
	{
		Open("Robby");
		Input.key = KeyCode.Escape;
		Engine.Frame();
		Assert.Equal(1, Count("EXIT NOW?"));
	}

	[Fact]
	public void LobbyShowsTheBestScore()
	{
		Singleton<DataManager>.Instance.gameData.Max_Score = 1234;
		Open("Robby");
		Assert.Equal("1234", Get<UILabel>("LABEL_Score").text);
	}

	[Fact]
	public void SavedSkinIsWornAndTheChosenOneCarriedIntoTheGame()
	{
		PlayerPrefs.SetInt("skin", 1);
		Open("Robby");
		Assert.Equal("Head skin 1", Get<Renderer>("Head").material.name);
		Send("Skin", "toright");
		Assert.Equal("Legs skin 2", Get<Renderer>("Legs").material.name);
		Send("Skin", "togame");
		Engine.Frame();
		Assert.Equal(1, Count("== Loading_togame =="));
		// Game is opened directly, skipping the loading level, so the Body's skin 2 comes from
		// state the lobby left behind, not from a builder.
		Open("Game");
		Assert.Equal("Body skin 2", Get<Renderer>("Body").material.name);
	}

	[Fact]
	public void SkinsStayWithinTheirBounds()
	{
		PlayerPrefs.SetInt("skin", 0);
		Open("Robby");
		Send("Skin", "toleft");
		Assert.Equal("Arms skin 0", Get<Renderer>("Arms").material.name);
		// With three skins, 0 to 2, a left at 0 and four rights each stop at the ends.
		for (int i = 0; i < 4; i++) Send("Skin", "toright");
		Assert.Equal("Arms skin 2", Get<Renderer>("Arms").material.name);
	}

	[Fact]
	public void LeaderboardShowsWhenSignedIn()
	{
		PlayGameServices.signedIn = true;
		Open("Robby");
		Send("WorldScore", "worldscore");
		Assert.Equal(1, Count("leaderboard"));
	}

	[Fact]
	public void SignedOutTheButtonOnlySignsInAndNoScoreIsSent()
	{
		PlayGameServices.signedIn = false;
		Play(10);
		RunUntil(10);
		Assert.Equal(0, Count("sent"));
		Open("Robby");
		Send("WorldScore", "worldscore");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal(0, Count("leaderboard"));
	}

	[Fact]
	public void LoadingFillsTheBarThenLoadsOnceWithMusicAndTime()
	{
		Engine.Start("Loading_torobby");
		// Both are set before the first Frame, so that frame has deltaTime 0 and must itself reset
		// the time scale and bgm.
		Time.timeScale = 0;
		PlayerPrefs.SetInt("bgm", 1);
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("bgm"));
		Engine.Run(1.5f);
		// This is half of a three-second wait after 1.5 seconds; two more seconds pass its end,
		// and Robby must load just once.
		Assert.InRange(Get<UISlider>("Bar").value, 0.45f, 0.55f);
		Engine.Run(2);
		Assert.Equal(1, Count("== Robby =="));
	}

	[Fact]
	public void GameStartsAfterTheWaitAndEachTapAddsSpeed()
	{
		Open("Game");
		var game = Get<Game_Script>("Game");
		Assert.Equal(3, Game_Script.game_state);
		Assert.False(game.UI_GAME.activeSelf || game.UI_TOUCH.activeSelf || game.UI_PAUSE.activeSelf || game.UI_OVER.activeSelf);
		Send("Game", "TouchRun");
		Assert.Equal(0, Game_Script.speed);
		Engine.Run(2.6f);
		Assert.Equal(2, Game_Script.game_state);
		Send("Game", "TouchRun");
		Assert.Equal(0, Game_Script.game_state);
		Assert.Equal("start", game.Playerani.trigger);
		Assert.Equal(game.PlayerOb.transform.position, GameObject.Find("EF_START(Clone)").transform.position);
		Send("Game", "TouchRun");
		Engine.Frame();
		// Two taps, the starting one and one more, give 0.1, two steps of UpingSpeed 0.05.
		Assert.Equal(0.1f, Game_Script.speed, 5);
		Assert.Equal(0.1f, game.Bar_Speed.value, 5);
		Assert.Equal(0.5f, game.PlayerAnimation.speed, 5);
	}

	[Fact]
	public void PlayerRunsSpeedUnitsEachFrameOnlyWhileTheGameRuns()
	{
		var player = Play(0).PlayerOb.transform;
		Engine.Frame();
		Assert.Equal(0, player.position.z);
		Send("Game", "TouchRun");
		Engine.Frame();
		// The starting tap gives speed 0.05, and one frame moves the player that far in z.
		Assert.Equal(0.05f, player.position.z, 5);
	}

	[Fact]
	public void HittingAnEnemyMakesAHitAndPushesIt()
	{
		Play(10);
		var enemy = Get<Rigidbody>("Enemy");
		// The loop allows up to 600 frames for the player to reach the first Enemy; the push is
		// 6000 times the current speed.
		for (int i = 0; i < 600 && enemy.force.z == 0; i++) Engine.Frame();
		Assert.NotNull(GameObject.Find("EF_HIT(Clone)"));
		Assert.Equal(Game_Script.speed * 6000, enemy.force.z);
	}

	[Fact]
	public void EndBoxEndsTheRunWithItsImpactAsTheScore()
	{
		var game = Play(10);
		RunUntil(9);
		Assert.Equal(0, Game_Script.speed);
		Assert.True(Time.timeScale < 1);
		Assert.Equal("end", game.Playerani.trigger);
		RunUntil(10);
		Assert.True(game.UI_OVER.activeSelf);
		Assert.Equal("3000", game.LABEL_Score.text);
	}

	[Fact]
	public void OnlyTheEndBoxScoresAndItsScoreIsTruncated()
	{
		Open("Game");
		// The float reaches Hited as SendMessage's value; 2999.9 from the EndBox scores 2999, and
		// an Enemy hit scores nothing.
		GameObject.Find("Enemy").SendMessage("Hited", 500f);
		Assert.Equal(0, Game_Script.MAX_SCORE);
		GameObject.Find("EndBox").SendMessage("Hited", 2999.9f);
		Assert.Equal(2999, Game_Script.MAX_SCORE);
	}

	[Fact]
	public void OnlyAHigherScoreIsSavedButEveryRunIsSent()
	{
		PlayGameServices.signedIn = true;
		var best = Singleton<DataManager>.Instance.gameData;
		best.Max_Score = 0;
		PlayerPrefs.SetInt("Max_Score", 0);
		Play(10);
		RunUntil(10);
		// A fresh DataManager reads the file, so this checks what was saved, not the shared
		// instance.
		Assert.Equal(3000, new DataManager().gameData.Max_Score);
		best.Max_Score = 5000;
		Play(10);
		RunUntil(10);
		Assert.Equal(5000, best.Max_Score);
		Assert.Equal(3000, new DataManager().gameData.Max_Score);
		// Both runs send 3000, though the second, below the best of 5000, is not saved.
		Assert.Equal(2, Count("score 3000 sent"));
	}

	[Fact]
	public void PauseHoldsTimeStillThenResumesRestartsOrLeaves()
	{
		Open("Game");
		Send("Game", "topause");
		// While paused, three seconds pass without the start wait ending, so the state stays 4.
		Engine.Run(3);
		Assert.Equal(4, Game_Script.game_state);
		Assert.True(Get<Game_Script>("Game").UI_PAUSE.activeSelf);
		Send("Game", "toresume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Game_Script.game_state);
		Send("Game", "torestart");
		Engine.Frame();
		Assert.Equal(1, Count("== Loading_togame =="));
		Open("Game");
		Send("Game", "tomain");
		Engine.Frame();
		Assert.Equal(1, Count("== Loading_torobby =="));
	}

	[Fact]
	public void PanelSlidesInWhenEnabled()
	{
		Open("Game");
		var panel = Get<Game_Script>("Game").UI_OVER;
		panel.SetActive(true);
		var animation = panel.GetComponent<Animation>();
		Assert.Equal("UI_OVER slide", animation.playing);
		Assert.Equal(2, animation["UI_OVER slide"].speed);
	}

	[Fact]
	public void EffectsAreGoneAfterTheirTime()
	{
		Play(1);
		UnityEngine.Object.Instantiate(Get<ColBox>("Player").EF_HIT, new Vector3(), Quaternion.identity);
		Engine.Run(0.9f);
		Assert.NotNull(GameObject.Find("EF_START(Clone)"));
		Assert.NotNull(GameObject.Find("EF_HIT(Clone)"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("EF_START(Clone)"));
		Assert.Null(GameObject.Find("EF_HIT(Clone)"));
	}

	[Fact]
	public void AClickOnAColliderFiresThereAndAClickOnNothingFiresNothing()
	{
		Open("Game");
		Input.mousePosition = new Vector3(50, 50, 0);
		Input.press = true;
		Engine.Frame();
		Assert.Null(GameObject.Find("ParticleA(Clone)"));
		Input.mousePosition = new Vector3();
		Input.press = true;
		Engine.Frame();
		// The camera at z -10 plus 9.5 to the front of the player's unit box gives -0.5; the
		// particle then lasts about twelve seconds.
		Assert.Equal(-0.5f, GameObject.Find("ParticleA(Clone)").transform.position.z);
		Engine.Run(11.9f);
		Assert.NotNull(GameObject.Find("ParticleA(Clone)"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("ParticleA(Clone)"));
	}
}

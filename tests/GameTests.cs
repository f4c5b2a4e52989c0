/*
 * Drives the example's levels through Example.Load and Example.Command and checks engine state and
 * printed lines such as sound, open, quit and loaded level. All tests share the engine's static
 * objects, coroutines, time and GUI lists, so parallel runs are turned off and the tests load a
 * level, which clears objects and coroutines, before acting. Run returns only what its own
 * commands print, and Tap turns a choice of side into a screen tap.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests () {
		// xUnit builds a new instance for each test, so every test gets its own empty prefs file
		// and a best score of 0 unless it sets one.
		PlayerPrefs.path = Path.GetTempFileName();
	}

	static string Run (params string[] commands) {
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var command in commands) Example.Command(command);
		return output.ToString();
	}

	static PlayerController Player { get { return GameManager.playerController; } }

	static string Tap (bool iceSide) {
		// With the 480 by 800 screen and orthographic size 5, a pixel is 0.0125 world units, so x
		// 100 maps to -1.75, x 380 to 1.75 and y 400 to 0. Tap(true) therefore hits the ice side
		// and Tap(false) the other.
		return Player.iceLeft == iceSide ? "tap 100 400" : "tap 380 400";
	}

	static string Drawn () {
		return string.Concat(GUI.drawn.Select(d => d.texture.name));
	}

	static void AssertGameOver () {
		Assert.Equal(PlayerController.GameState.over, Player.gameState);
		Assert.Equal(5, Player.GetComponent<Animator>().GetInteger("direction"));
		Assert.True(Player.gameOver.animation["gameOverIn"].enabled);
	}

	[Fact]
	public void SplashFadesSwapsTheLogoAndLoadsTheMenuOnce () {
		Example.Load(0);
		Run("wait 0.5");
		// Half a second is 25 frames; Single also checks that exactly one texture is drawn.
		var alpha = GUI.drawn.Single().alpha;
		Run("wait 3");
		Assert.NotEqual(alpha, GUI.drawn.Single().alpha);
		var logo = GameObject.Find("Logo").GetComponent<SpriteRenderer>();
		Assert.Equal("Logo", logo.sprite.name);
		Run("wait 2.5");
		Assert.Equal("Logo2", logo.sprite.name);
		// Splitting on the line and subtracting one counts its occurrences, so the menu must load
		// exactly once.
		Assert.Equal(1, Run("wait 15").Split("loaded level 1 MainMenu").Length - 1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonsClickAndOpenPagesQuitAndPlay () {
		Example.Load(1);
		var output = Run("click More", "click Donate", "click Exit");
		Assert.Equal(3, output.Split("sound click").Length - 1);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", output);
		Assert.Contains("open http://www.alsa.org/donate/", output);
		Assert.True(Application.quit);
		Run("click Play");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void GameOverButtonsReplayAndGoHome () {
		Example.Load(2);
		Assert.Contains("loaded level 2 Game", Run("click Replay"));
		Run("click Home");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PressShrinksTheButtonAndReleaseRestoresIt () {
		Example.Load(1);
		var more = GameObject.Find("More");
		more.SendMessage("OnMouseDown");
		Assert.Equal(0.8f, more.transform.localScale.x, 0.0001f);
		more.SendMessage("OnMouseUp");
		Assert.Equal(1f, more.transform.localScale.x, 0.0001f);
	}

	[Fact]
	public void OnlyTheFirstTrueFlagIsActedOn () {
		Example.Load(1);
		GameObject.Find("Donate").GetComponent<ButtonHandler>().b_exit = true;
		var output = Run("click Donate");
		Assert.Contains("quit", output);
		Assert.DoesNotContain("open", output);
	}

	[Fact]
	public void SpritesGetTheirSortingLayerWhenTheyStart () {
		Example.Load(1);
		var play = GameObject.Find("Play").GetComponent<SpriteRenderer>();
		Assert.Equal("Default", play.sortingLayerName);
		Run("wait 0.02");
		Assert.Equal("UI", play.sortingLayerName);
		Assert.Equal(2, play.sortingOrder);
	}

	[Fact]
	public void CorrectTapScoresGivesBackBarTimeAndStartsTheNextRound () {
		Example.Load(2);
		Run("wait 2");
		var bar = Player.bar.animation["BarAnimation"];
		var time = bar.time;
		Assert.Contains("sound balti", Run(Tap(true)));
		Assert.Equal(1, GameManager.scoreManager.score);
		// The tap frame advances the bar by one deltaTime, and the correct tap takes 0.7 s off it.
		Assert.Equal(time + Time.deltaTime - 0.7f, bar.time, 0.001f);
		Run("wait 0.4");
		Assert.Equal(-2f, (Player.iceLeft ? Player.bct_L_ice : Player.bct_R_ice).transform.position.y);
		Assert.True(Player.canClick);
	}

	[Fact]
	public void TapWhileTheBucketsMoveIsIgnored () {
		Example.Load(2);
		// 1.1 s is 55 frames, while the buckets are still moving.
		Run("wait 1.1");
		Run(Tap(true));
		Assert.Equal(0, GameManager.scoreManager.score);
	}

	[Fact]
	public void WrongTapEndsTheGame () {
		Example.Load(2);
		Run("wait 2");
		var output = Run(Tap(false), "wait 1.5");
		Assert.Contains("sound steam", output);
		Assert.Contains("sound hurt", output);
		AssertGameOver();
	}

	[Fact]
	public void BarRunningOutEndsTheGame () {
		Example.Load(2);
		Assert.Contains("sound hurt", Run("wait 6.5"));
		Assert.InRange(Player.bar.animation["BarAnimation"].time, 3.92f, 3.96f);
		AssertGameOver();
	}

	[Fact]
	public void ScoreDigitsAreDrawnAndANewBestIsKept () {
		Example.Load(2);
		Run("wait 2");
		GameManager.scoreManager.score = 12;
		Run("wait 0.02");
		Assert.Equal("12", Drawn());
		Run(Tap(false));
		// Each digit texture is named by its digit, so the expected strings read as score digits
		// followed by best digits: 12 and 12 here, 0 and 5 below.
		Assert.Equal("1212", Drawn());
		Example.Load(2);
		Run("wait 0.02");
		// The reload reads the best score back from the prefs file written at game over.
		Assert.Equal(12, GameManager.scoreManager.bestScore);
	}

	[Fact]
	public void LowerScoreKeepsTheBest () {
		PlayerPrefs.SetInt("bestScore", 5);
		Example.Load(2);
		Run("wait 2");
		Run(Tap(false));
		Assert.Equal("05", Drawn());
		Assert.Equal(5, PlayerPrefs.GetInt("bestScore"));
	}
}

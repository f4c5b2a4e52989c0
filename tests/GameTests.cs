using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests () {
		PlayerPrefs.path = Path.GetTempFileName();
	}

	static string Run (params string[] commands) {
		var output = new StringWriter();
		Console.SetOut(output);
		foreach (var command in commands) Example.Command(command);
		return output.ToString();
	}

	[Fact]
	public void SplashFadesSwapsTheLogoAndLoadsTheMenuOnce () {
		Example.Load(0);
		Run("wait 0.5");
		var alpha = GUI.drawn.Single().alpha;
		Run("wait 3");
		Assert.NotEqual(alpha, GUI.drawn.Single().alpha);
		var logo = GameObject.Find("Logo").GetComponent<SpriteRenderer>();
		Assert.Equal("Logo", logo.sprite.name);
		Run("wait 2.5");
		Assert.Equal("Logo2", logo.sprite.name);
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
}

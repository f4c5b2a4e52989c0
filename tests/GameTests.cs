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
		Assert.Equal(1, Run("wait 15").Split("level 1 MainMenu").Length - 1);
		Assert.Equal(1, Application.loadedLevel);
	}
}

using UnityEngine;
using Xunit;

public class FallingGameTests : SceneTest
{
	[Fact]
	public void F10_ScoreCountsScoreTriggersAndKeepsTheBest()
	{
		PlayerPrefs.SetInt("score", 1);
		var text = Add<GUIText>(Make("ScoreText"));
		var score = Add<Score>(Make("player", "Player"), s => s.scoreUI = text);
		var line = Add<BoxCollider2D>(Make("line", "score"));
		var wall = Add<BoxCollider2D>(Make("wall"));
		Wake();
		score.SendMessage("OnTriggerEnter2D", line);
		score.SendMessage("OnTriggerEnter2D", wall);
		Assert.Equal("Score : 1", text.text);
		Assert.Equal(1, PlayerPrefs.GetInt("score"));
		score.SendMessage("OnTriggerEnter2D", line);
		Assert.Equal(2, PlayerPrefs.GetInt("score"));
		Assert.Equal("Score : 2", text.text);
	}
}

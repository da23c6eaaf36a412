/*
 * Drives the Game level through the Run helpers and checks how a round starts, scores, ends,
 * restarts and stores the best score in PlayerPrefs. PlayRound is the shared step: it reads the
 * controller instance, parks the player, waits for an obstacle, optionally passes the player
 * through its Point child and then puts it on the Block child. Each test calls Run.Level first,
 * because PlayRound reads MainGameController.instance and the PlayerController from the loaded
 * scene.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	static Transform Player => Object.FindObjectOfType<PlayerController>().transform;

	// Waits for an obstacle, moves the player into its gap if scoring, then into a Block.
	static MainGameController PlayRound(bool score)
	{
		var game = MainGameController.instance;
		Player.position = new Vector3(100, 0, 0);
		// Run.Until fails the test if no object tagged Obstacles appears within 1000 frames.
		Run.Until(() => GameObject.FindGameObjectsWithTag("Obstacles").Length > 0);
		var obstacle = GameObject.FindGameObjectsWithTag("Obstacles")[0].transform;
		if (score)
		{
			Player.position = obstacle.FindChild("Point").position;
			// One frame lets the Point contact register before the player is moved onto the Block.
			Run.Frames(1);
		}
		Player.position = obstacle.FindChild("Block").position;
		// The callers expect the round to be ENDED after these two frames.
		Run.Frames(2);
		return game;
	}

	[Fact]
	public void ARoundStartsScoresAndEndsWithTheBestSaved()
	{
		Run.Level("Game");
		// The count is read before play so that it can be checked to have risen once the round
		// ends.
		int ads = AdvertisementHandler.requests;
		Run.Frames(65);
		Assert.Null(GameObject.Find("ReadyLabel"));
		Assert.NotNull(GameObject.Find("PointsLabel"));

		var game = PlayRound(true);
		Assert.Equal(1, game.points);
		Assert.True(GameObject.Find("point").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(MainGameController.states.ENDED, game.state);
		Assert.Null(GameObject.Find("PointsLabel"));
		Assert.NotNull(GameObject.Find("GameOverLabel"));
		Assert.NotNull(GameObject.Find("RestartButton"));
		Assert.True(AdvertisementHandler.requests > ads);
		Assert.False(Singleton<ParallaxTextures>.GetInstance().canParallax);
		Assert.Equal(1, PlayerPrefs.GetInt("best", 0));
		// With one point and no stored best, both numbers in the label are 1.
		Assert.Equal("Score:1\nBest:1", game.bestScoreLabel.text);
	}

	[Fact]
	public void TheRestartButtonReloadsWithTheNextBackground()
	{
		Run.Level("Game");
		var game = PlayRound(true);
		var backgrounds = Singleton<BackgroundController>.GetInstance();
		// A camera far off, and a collider off the HUD layer in front of the button.
		Camera.main.transform.position = new Vector3(0, 0, -20);
		var wall = new GameObject("Wall");
		wall.transform.position = new Vector3(0, -3, -10);
		wall.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		// With the camera at z -20 and the wall at z -10 in front of the button, the tap at (400,
		// 96) is still expected to restart.
		Run.Tap(400, 96);
		Run.Frames(1);
		Assert.NotSame(game, MainGameController.instance);
		Assert.Same(backgrounds, Singleton<BackgroundController>.GetInstance());
		// The same BackgroundController survives the reload and moves from index 0 to 1.
		Assert.Equal(1, backgrounds.currentBackgroundIndex);
		Assert.Same(backgrounds.backgrounds[1], GameObject.Find("Parallax").renderer.material.mainTexture);
		Assert.Equal(1, PlayerPrefs.GetInt("best", 0));
		Assert.Equal(MainGameController.states.ENDED, PlayRound(false).state);
	}

	[Fact]
	public void ATapBeforeReadyTimeStartsWithAJump()
	{
		Run.Level("Game");
		Run.Frames(1);
		// The tap comes on frame 1, well before the 65 frames the first test waits for the ready
		// label to go.
		Run.Tap(400, 240);
		Run.Frames(5);
		Assert.Null(GameObject.Find("ReadyLabel"));
		Assert.True(Player.position.y > 0);
	}

	[Fact]
	public void AtMostSevenObstaclesAreMade()
	{
		Run.Level("Game");
		Player.position = new Vector3(100, 0, 0);
		Run.Frames(1200);
		// After 1200 frames with the player parked, exactly seven obstacles exist.
		Assert.Equal(7, GameObject.FindGameObjectsWithTag("Obstacles").Length);
	}

	[Fact]
	public void ALowerScoreKeepsTheBest()
	{
		Run.Level("Game");
		// The best is set to 5 after the load, so a scoreless round must leave both the label and
		// PlayerPrefs at 5.
		PlayerPrefs.SetInt("best", 5);
		var game = PlayRound(false);
		Assert.Equal("Score:0\nBest:5", game.bestScoreLabel.text);
		Assert.Equal(5, PlayerPrefs.GetInt("best", 0));
	}
}

/*
 * xUnit tests that drive the game only through Program.Run and check the text it prints: animation
 * and sound lines first, then the level name and that frame's labels. Each constructor calls
 * Program.Begin, which puts a fresh MainMenu in play. PlayerPrefs, Time.frames and the started set
 * still carry over from earlier tests. Taps are screen pixels, and waits become frames of 1/64
 * second, so each test steps the game exactly.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's state is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests() {
		Program.Begin();
	}
	
	// Runs the commands through the start and returns all that they print.
	static string Play(params string[] commands) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string command in commands)
			Program.Run(command);
		return output.ToString();
	}
	
	// Waits until a bucket of that name can be tapped.
	static GameObject WaitFor(string name) {
		// Tries at most 400 times, each 0.1 s or six frames. After that it returns whatever Find
		// gives, which may be null or a bucket whose collider is still off.
		for (int i = 0; i < 400 && !(GameObject.Find(name)?.collider.enabled ?? false); i++)
			Play("wait 0.1");
		return GameObject.Find(name);
	}
	
	[Fact]
	public void MenuOpensBothPagesAndPlayLoads() {
		// A menu tap that opens a page stays on MainMenu.
		Assert.Equal("open http://www.alsa.org/\nMainMenu: \n", Play("click 540 1100"));
		Assert.StartsWith("open https://www.facebook.com/", Play("click 1000 1850"));
		// The level swaps in at the end of the same frame and clears the labels, so the new name
		// prints with no labels.
		Assert.Equal("Scene_Load: \n", Play("click 540 900"));
		// Six frames into Scene_001, the labels show a score of 0 and 3 lives.
		Assert.Equal("Scene_001: \nScene_001: 0 |  = 3\n", Play("click 540 1500", "wait 0.1"));
	}
	
	[Fact]
	public void RedBucketScoresOnceAndSplashes() {
		Play("click 540 900", "click 540 1500", "wait 0.1");
		// Through Input.mousePosition and Camera.ScreenPointToRay, 540,860 maps to x 0 and y 5 +
		// (1060 − 960) / 100 = 6, the buckets' height. Likewise, 540,1260 maps to y 2, the
		// player's.
		Assert.Equal("Player plays water01\nbucketRed0 plays WaterDrop\nScene_001: 10 |  = 3\n", Play("click 540 860"));
		Assert.NotNull(GameObject.Find("water") ?? GameObject.Find("water2") ?? GameObject.Find("water3"));
		// A second tap on the same spot leaves the score at 10.
		Assert.Equal("Scene_001: 10 |  = 3\n", Play("click 540 860"));
		Play("wait 0.1");
		Assert.Equal(new Vector3(0, 5.1f, 1), GameObject.Find("water3").transform.position);
		Play("wait 1.45");
		Assert.Null(GameObject.Find("water3"));
	}
	
	[Fact]
	public void BlueBucketCostsLivesUntilGameOver() {
		Play("click 540 900", "click 540 1500", "click 540 860");
		// Three blue taps take the lives from 3 to 0.
		WaitFor("bucketBlue1");
		Assert.Equal("Player plays bucket01\nGame sounds\nbucketBlue1 plays BucketDrop\nScene_001: 10 |  = 2\n", Play("click 540 860"));
		Assert.Equal("Player plays idle01\nScene_001: 10 |  = 2\n", Play("click 540 1260"));
		Assert.Equal("Scene_001: 10 |  = 2\n", Play("click 540 860"));
		WaitFor("bucketBlue1");
		Play("click 540 860");
		WaitFor("bucketBlue1");
		Assert.EndsWith("Scene_001: GAME OVER! | 10 |  = 0\n", Play("click 540 860"));
		Assert.Equal(10, PlayerPrefs.GetInt("SCORE"));
		// The game-over labels stay for 0.45 s, and Scene_002 follows within 0.1 s more.
		Assert.EndsWith("Scene_001: GAME OVER! | 10 |  = 0\n", Play("wait 0.45"));
		Assert.Equal("Scene_002: Score = 10\n", Play("wait 0.1"));
	}
	
	[Fact]
	public void BucketHidesAndItsSuccessorTakesItsPlace() {
		Play("click 540 900", "click 540 1500", "wait 1.45");
		GameObject first = GameObject.Find("bucketRed0");
		Play("wait 0.1");
		Assert.False(first.transform.renderer.enabled);
		Play("wait 0.2");
		// Copies keep the name, so Find may return the successor under either tag.
		GameObject next = GameObject.Find("bucketRed0") ?? GameObject.Find("bucketBlue1");
		Assert.NotSame(first, next);
		Assert.True(next.transform.renderer.enabled);
		Assert.Equal(new Vector3(0, 6, 0), next.transform.position);
	}
	
	[Fact]
	public void MoreBucketsJoinAtSixtyPoints() {
		Play("click 540 900", "click 540 1500");
		// Six red taps at 10 points each reach 60. Before that, bucketRed2 must never appear.
		for (int i = 0; i < 6; i++) {
			WaitFor("bucketRed0");
			Assert.Null(GameObject.Find("bucketRed2"));
			Play("click 540 860");
		}
		Assert.NotNull(WaitFor("bucketRed2"));
	}
	
	[Fact]
	public void PlayerPlaysDefaultEvery2Point1Seconds() {
		Play("click 540 900", "click 540 1500");
		// wait 2 runs 128 frames.
		Assert.DoesNotContain("default", Play("wait 2"));
		Assert.Contains("Player plays default", Play("wait 0.2"));
		Assert.DoesNotContain("default", Play("wait 1.9"));
		Assert.Contains("Player plays default", Play("wait 0.2"));
	}
	
	[Fact]
	public void GameOverScreenShowsScoreReplaysAndMarksTheSocialTap() {
		PlayerPrefs.SetInt("SCORE", 70);
		// Queued before any frame, Scene_002 loads during the three frames of wait 0.05.
		Application.LoadLevel("Scene_002");
		Play("wait 0.05");
		Assert.Equal("Scene_002: Score = 70\n", Play("click 590 1670"));
		Assert.Equal(1, PlayerPrefs.GetInt("Temp"));
		Play("wait 0.05");
		Assert.Equal(0, PlayerPrefs.GetInt("Temp"));
		Assert.Equal("Scene_001: \n", Play("click 540 1200"));
	}
}

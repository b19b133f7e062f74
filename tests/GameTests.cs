/*
 * Each test feeds commands to Run, then asserts on the printed frames and on the static engine
 * state that Main leaves behind. Main clears PlayerPrefs, time, the quit flag and the scene when
 * it starts, so no run sees another's saves. A constant holding newlines, such as Wreck, is
 * several commands and so several frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Drives the scripts through the example host as a user would: commands in, then checks what was
// drawn and logged, the scene loaded and PlayerPrefs.
public class GameTests
{
	// Clicks on a 1280x720 screen
	const string Play = "click 640 250", Sound = "click 640 600", OK = "click 420 450", Cancel = "click 850 400";
	const string FailedMenu = "click 420 400", Retry = "click 800 400";
	const string CompleteMenu = "click 350 400", Restart = "click 640 400", Next = "click 850 400";
	// Three hits spaced by 3 seconds: the level fails
	const string Wreck = "wait 3\nhit otherCar\nwait 3\nhit obstacle\nwait 3\nhit otherCar";

	// What the run printed, split by frame: [0] is the start, [i] the frame of the i-th command
	static string[] Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		Console.SetIn(new StringReader(string.Join("\n", commands)));
		Console.SetOut(output);
		Program.Main();
		// Main echoes "> " before each command's frame, so the start output lands in [0], and a
		// load is printed at the end of the frame that asked for it.
		return output.ToString().Split("> ");
	}

	[Fact]
	public void PlayLoadsTheFirstLevel()
	{
		Assert.EndsWith("load level_1\n", Run(Play)[1]);
		Assert.Equal("level_1", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonIsCentredAndFlipsTheSavedSetting()
	{
		// "wait 0" draws a frame without moving time, so frames[1] shows the button before any
		// click.
		string[] frames = Run("wait 0", Sound, Sound, "wait 0");
		Assert.Contains("Button (520, 486, 240, 225) \"\" unmute_dark", frames[1]);
		Assert.Contains("Button (520, 486, 240, 225) \"\" mute_dark", frames[3]);
		Assert.Contains("unmute_dark", frames[4]);
		Assert.Equal(1, PlayerPrefs.GetInt("gameSound"));
		// Main clears PlayerPrefs, so one click on a fresh run gives 0, where the two clicks above
		// gave 1.
		Run(Sound);
		Assert.Equal(0, PlayerPrefs.GetInt("gameSound"));
	}

	[Fact]
	public void EscapeOpensTheExitDialogCancelClosesItAndOkQuits()
	{
		string[] frames = Run("escape", Cancel, OK, "escape", OK, Play);
		Assert.Contains("\"Do you want to Exit? \"", frames[1]);
		Assert.DoesNotContain("Exit", frames[3]);
		Assert.DoesNotContain("quit", frames[3]);
		// The game quits on frame 5, so the final Play is never read: the start plus five frames.
		Assert.Equal(6, frames.Length);
		Assert.EndsWith("quit\n", frames[5]);
	}

	[Fact]
	public void EachHitCostsAChanceUntilTheLevelFailsOnce()
	{
		// Play is frame 1 and Wreck is frames 2 to 7, with its hits on 3, 5 and 7; the extra hit
		// is frame 9.
		string[] frames = Run(Play, Wreck, "wait 3", "hit obstacle");
		Assert.Contains("\"Chances: 2\"", frames[3]);
		Assert.Contains("\"Chances: 1\"", frames[5]);
		Assert.Contains("Death Ad", frames[7]);
		Assert.Contains("\"\" failed", frames[7]);
		Assert.Contains("\"Chances: 0\"", frames[9]);
		Assert.Single(frames, f => f.Contains("Death Ad"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HitsWithinThreeSecondsOfTheStartOrOfAnyHitAreIgnored()
	{
		// Hits at times 0, 3, 5 and 6 land on frames 2, 4, 6 and 8: the one at 5 is ignored, yet
		// the one at 6 counts, being 3 seconds after the counted hit at 3.
		string[] frames = Run(Play, "hit otherCar", "wait 3", "hit otherCar", "wait 2", "hit obstacle", "wait 1", "hit obstacle");
		Assert.Contains("\"Chances: 3\"", frames[2]);
		Assert.Contains("\"Chances: 2\"", frames[6]);
		Assert.Contains("\"Chances: 1\"", frames[8]);
	}

	[Fact]
	public void FailedScreenRetriesTheLevelOrGoesToTheMenuWithTimeRunning()
	{
		string output = string.Concat(Run(Play, Wreck, Retry, Wreck, FailedMenu));
		Assert.Contains("ShowAds, no ad shown\nGUIText \"Chances: 0\"\nload level_1", output);
		Assert.Contains("ShowInterstitial, no ad shown\nGUIText \"Chances: 0\"\nload main", output);
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ReachingWin1ShowsStarsKeepsTheBestAndGoesOn()
	{
		string[] frames = Run(Play, "hit win1", Next, "wait 3", "hit obstacle", "hit win1", CompleteMenu);
		Assert.Contains("\"\" threeStar", frames[2]);
		Assert.EndsWith("load level_2\n", frames[3]);
		Assert.Contains("\"\" twoStar", frames[6]);
		Assert.Contains("ShowInterstitial", frames[7]);
		Assert.Equal(3, PlayerPrefs.GetInt("level_1"));
		Assert.Equal(2, PlayerPrefs.GetInt("level_2"));
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheBestChanceCountNeverDrops()
	{
		string[] frames = Run(Play, "hit win1", Restart, "wait 3", "hit obstacle", "hit win1");
		Assert.EndsWith("load level_1\n", frames[3]);
		Assert.Contains("\"\" twoStar", frames[6]);
		Assert.Equal(3, PlayerPrefs.GetInt("level_1"));
	}

	[Fact]
	public void NextAfterTheLastLevelStays()
	{
		// Play, eleven win-and-Next pairs, then a wait and a hit; frames[^3] is the Next pressed
		// on level_11.
		string[] frames = Run(Enumerable.Repeat("hit win1\n" + Next, 11).Prepend(Play).Append("wait 3\nhit otherCar").ToArray());
		Assert.Equal("level_11", Application.loadedLevelName);
		Assert.EndsWith("Game End \nGUIText \"Chances: 3\"\n", frames[^3]);
		// Time stays frozen, so a hit no longer costs a star
		Assert.Contains("\"\" threeStar", frames[^1]);
	}

	[Fact]
	public void TheHazardFailsTheLevelAndARetryStartsClean()
	{
		// The hazard's static flag is set on frame 2 without costing a chance, and the reload's
		// Start clears it.
		string[] frames = Run(Play, "hit hazard", Retry, "wait 0");
		Assert.Contains("\"\" failed", frames[2]);
		Assert.Contains("\"Chances: 3\"", frames[2]);
		Assert.EndsWith("load level_1\n", frames[3]);
		Assert.DoesNotContain("failed", frames[4]);
	}

	[Fact]
	public void StartLowersTheCentreOfMassToZero()
	{
		Run(Play);
		Vector3 centre = GameObject.Find("car").rigidbody.centerOfMass;
		// Load sends Start to the car, which the host built with y 0.5, so only y changes.
		Assert.Equal((0.3f, 0f, -0.2f), (centre.x, centre.y, centre.z));
	}
}

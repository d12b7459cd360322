/*
 * Builds level scenes through Host, feeds them frames of typed words with Play's helpers, then
 * reads components and statics directly. A Host resets objects and globals but not PlayerPrefs or
 * Kongregate data, so tests that count saved values either read the earlier value first or clear
 * PlayerPrefs. Most runs begin with an empty frame so every script has started before input
 * arrives. Contacts are sent as touch:Name words.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	[Fact]
	public void ZInTheAirFlipsGravityOncePerPress()
	{
		Host host = Start(2, "");
		// Moves Ground out of reach of the point at y -1, so both presses of Z happen in the air;
		// each press negates gravityScale (3 to -3 to 3) and flips scale y.
		GameObject.Find("Ground").transform.position = new Vector3(0, -10, 0);
		Frames(host, "Z");
		Assert.Equal(-3f, Get<Rigidbody2D>("Player").gravityScale);
		Assert.Equal(-1f, GameObject.Find("Player").transform.localScale.y);
		Frames(host, "Z");
		Assert.Equal(3f, Get<Rigidbody2D>("Player").gravityScale);
		Assert.Equal(1f, GameObject.Find("Player").transform.localScale.y);
	}

	[Fact]
	public void TheRunnerRunsJumpsAlongGravityAndFlipsOnTheGround()
	{
		Host host = Start(2, "");
		Rigidbody2D body = Get<Rigidbody2D>("Player");
		// The running speed is already set after the first frame.
		Assert.Equal(32f, body.velocity.x);
		Frames(host, "Z");
		Assert.Equal(-3f, body.gravityScale);
		Assert.Equal(-1f, body.transform.localScale.y);
		Frames(host, "X");
		// The third argument is a precision, so -14 and 0 are compared to three decimal places;
		// with gravity inverted, the jump is expected to point down.
		Assert.Equal(-14f, body.velocity.y, 3);
		Frames(host, "Z");
		Assert.Equal(3f, body.gravityScale);
		Assert.Equal(1f, body.transform.localScale.y);
		Frames(host, "X");
		Assert.Equal(0f, body.velocity.y, 3);
	}

	[Fact]
	public void TouchingASawStopsAndHidesTheRunnerAndCountsAnAttempt()
	{
		// Read first because PlayerPrefs survives earlier tests and runs.
		int attempts = PlayerPrefs.GetInt("attempts");
		Host host = Start(2, "", "touch:Saw", "");
		Assert.Equal(0f, Get<Rigidbody2D>("Player").velocity.x);
		Assert.False(Get<SpriteRenderer>("Player").enabled);
		Assert.True(Shown("failScreen"));
		Assert.Equal(attempts + 1, PlayerPrefs.GetInt("attempts"));
	}

	[Fact]
	public void XOnTheFailScreenRespawnsAndResetsTheSawsAndEscapeOpensTheMap()
	{
		// Z and two more frames first, so the runner's gravity is inverted and the saw has left x
		// 10 when the touch comes; the X then has to reset all of it.
		Host host = Start(2, "", "Z", "", "", "touch:Saw");
		Assert.NotEqual(10f, GameObject.Find("Saw").transform.position.x);
		Frames(host, "X");
		GameObject player = GameObject.Find("Player");
		Assert.Equal(new Vector3(-10, 0, 0), player.transform.position);
		Assert.True(Get<SpriteRenderer>("Player").enabled);
		Assert.Equal(12f, Get<Controls>("Player").Speed);
		Assert.Equal(3f, Get<Rigidbody2D>("Player").gravityScale);
		Assert.Equal(1f, player.transform.localScale.y);
		Assert.False(Shown("failScreen"));
		Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("Saw").transform.position);
		// Escape on the fail screen opens the map, and "scene 7" appears in that same frame's
		// output.
		Assert.Contains("scene 7", Frames(host, "touch:Saw", "", "Escape", ""));
	}

	[Fact]
	public void SawsSwingBetweenTheirBoundsAndStandStillWhileTimeIsFrozen()
	{
		Host host = new Host(2);
		List<float> xs = new List<float>();
		// 120 frames of 0.02 s each make 2.4 s of play, enough to reach both bounds and to end on
		// a rightward stretch.
		for (int i = 0; i < 120; i++)
		{
			host.Frame("");
			xs.Add(GameObject.Find("Saw").transform.position.x);
		}
		Assert.InRange(xs.Max(), 11f, 11.05f);
		Assert.InRange(xs.Min(), 8.95f, 9f);
		Assert.True(xs[119] > xs[118]);
		// Pausing sets timeScale to 0, so the saw must stay at the same x for two more frames.
		Frames(host, "Escape");
		float frozen = GameObject.Find("Saw").transform.position.x;
		Frames(host, "", "");
		Assert.Equal(frozen, GameObject.Find("Saw").transform.position.x);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void FinishingALevelSavesItAndXOnTheSuccessScreenOpensTheMap(int level)
	{
		// Cleared so levelReachedN reads 1 only because of this run.
		PlayerPrefs.DeleteAll();
		Host host = Start(level, "", "touch:Finish");
		Assert.Equal(0f, Get<Controls>("Player").Speed);
		Assert.False(Get<SpriteRenderer>("Player").enabled);
		Assert.True(Shown("successScreen"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelReached" + level));
		Assert.Contains("scene 7", Frames(host, "X", ""));
	}

	[Fact]
	public void FinishingLevel6SubmitsTheSavedAttempts()
	{
		PlayerPrefs.SetInt("attempts", 4);
		// attempts starts at 4; one saw touch raises it to 5, X respawns, and the finish submits 5
		// under "Attempts".
		Start(6, "", "touch:Saw", "X", "touch:Finish");
		Assert.Equal(5, KongregateAPI.submitted["Attempts"]);
		Assert.Equal(5, PlayerPrefs.GetInt("attempts"));
		Assert.Equal(0f, Get<Controls>("Player").Speed);
		Assert.False(Get<SpriteRenderer>("Player").enabled);
		Assert.True(Shown("gameoverScreen"));
	}

	/// <summary>
	/// Paused means the pause screen shows, Music plays at 0.3, time is frozen and Controls is off;
	/// unpaused is the reverse, with the volume back at 1.
	/// </summary>
	static void AssertPaused(bool paused)
	{
		Assert.Equal(paused, Shown("pauseScreen"));
		Assert.Equal(paused ? 0.3f : 1f, Get<AudioSource>("Music").volume);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
		Assert.Equal(!paused, Get<Controls>("Player").enabled);
	}

	[Fact]
	public void EscapeOrAClickPausesAndAClickResumesButNotOverAResultScreen()
	{
		Host host = Start(2, "", "Escape");
		AssertPaused(true);
		Frames(host, "click:PauseButton");
		AssertPaused(false);
		Frames(host, "click:PauseButton");
		AssertPaused(true);
		Frames(host, "click:PauseButton hover:PauseButton");
		Assert.Equal("pause hover", Get<SpriteRenderer>("PauseButton").sprite.name);
		Frames(host, "exit:PauseButton");
		Assert.Equal("pause", Get<SpriteRenderer>("PauseButton").sprite.name);
		// Once the fail screen shows, a click neither pauses nor resumes, and neither does Escape.
		Frames(host, "touch:Saw", "click:PauseButton");
		AssertPaused(false);
		Frames(host, "Escape");
		AssertPaused(false);
	}

	[Fact]
	public void XOnThePauseScreenResumesAndEscapeOpensTheMap()
	{
		Host host = Start(2, "", "Escape", "X");
		AssertPaused(false);
		// The first Escape pauses and the second, on the pause screen, loads the map; the load
		// must leave timeScale at 1.
		List<string> lines = Frames(host, "Escape", "Escape", "");
		Assert.Contains("scene 7", lines);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MOrAClickMutesAndUnmutes()
	{
		Host host = Start(2, "", "M");
		Assert.Equal(0f, AudioListener.volume);
		Frames(host, "click:Mute");
		Assert.Equal(1f, AudioListener.volume);
		Frames(host, "hover:Mute");
		Assert.Equal("mute hover", Get<SpriteRenderer>("Mute").sprite.name);
		Frames(host, "exit:Mute");
		Assert.Equal("mute", Get<SpriteRenderer>("Mute").sprite.name);
	}

	[Fact]
	public void TheMusicPlaysFromTheFirstFrameAndLastsAcrossSceneLoads()
	{
		// Starts on the controls screen so that X loads level 1, and the same AudioSource must
		// survive as the only Music object.
		Host host = Start(8, "");
		AudioSource music = Get<AudioSource>("Music");
		Assert.True(music.isPlaying);
		Assert.Contains("scene 1", Frames(host, "X", ""));
		Assert.Same(music, Get<AudioSource>("Music"));
		Assert.Single(GameObject.all, o => o.name == "Music");
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheLightsWidenWithTheMusicAndFallBackWhenMuted()
	{
		Host host = Start(0, "", "");
		Assert.True(GameObject.Find("lights").transform.localScale.x > 14);
		// Muting zeroes every audio block, so two frames later the lights are expected back at a
		// scale of about 10.
		Frames(host, "click:Mute", "");
		Assert.InRange(GameObject.Find("lights").transform.localScale.x, 10f, 10.01f);
	}

	[Fact]
	public void TheBackgroundTurns35DegreesASecond()
	{
		// 50 frames of 0.02 s make one second, so z should read 35.
		Start(0, Enumerable.Repeat("", 50).ToArray());
		Assert.Equal(35f, GameObject.Find("background").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void TouchingTheTeleporterMovesTheRunnerToItsExitAtZ0()
	{
		Start(2, "", "touch:Teleporter");
		Assert.Equal(new Vector3(30, 2, 0), GameObject.Find("Player").transform.position);
	}

	[Theory]
	[InlineData("JumpTip", "jumpingScreen")]
	[InlineData("GravityTip", "gravityScreen")]
	public void ATutorialTipFreezesPlayUntilTheNextKey(string tip, string screen)
	{
		// A tip freezes time and turns Controls off until any key, here Z, clears both screens.
		Host host = Start(1, "", "touch:" + tip);
		Assert.True(Shown(screen));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Get<Controls>("Player").enabled);
		Frames(host, "Z");
		Assert.False(Shown("jumpingScreen") || Shown("gravityScreen"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Get<Controls>("Player").enabled);
	}
}

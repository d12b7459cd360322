/*
 * Runs scenes through Host and checks how one scene leads to the next: the title, the controls
 * screen and the level map each load the right scene on input, loaded scenes fade in, and map
 * moves follow saved level progress. Loads are read from the "scene N" state line in the frame
 * output.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class SceneTests
{
	[Fact]
	public void AnyKeyOnTheTitleFadesOutAndOpensTheMap()
	{
		Host host = Start(0, "", "", "", "", "");
		// After five idle frames, the Z frame must change the fade to 0.84 and nothing else, and
		// the map loads on the following frame.
		Assert.Equal(new[] { "fade 0.84" }, Frames(host, "Z").Where(line => line.StartsWith("fade")));
		Assert.Contains("scene 7", Frames(host, ""));
	}

	[Fact]
	public void ClickOnStartOpensTheMapAtOnce()
	{
		Assert.Contains("scene 7", Frames(Start(0, ""), "click:Start"));
	}

	[Fact]
	public void XOnTheControlsScreenOpensLevel1()
	{
		Assert.Contains("scene 1", Frames(Start(8, ""), "X"));
	}

	[Fact]
	public void EachLoadedSceneFadesInFromCoveredToClear()
	{
		// The fades are read starting from the load of level 1, so all 25 changed fade lines come
		// from that scene, running from 0.96 down to 0.
		Host host = Start(8, "", "", "", "", "", "", "", "", "", "X");
		string[] fades = Frames(host, Enumerable.Repeat("", 30).ToArray()).Where(line => line.StartsWith("fade")).ToArray();
		Assert.Equal("fade 0.96", fades.First());
		Assert.Equal("fade 0", fades.Last());
		Assert.Equal(25, fades.Length);
	}

	[Fact]
	public void ArrowsOnTheMapMoveOnlyIntoLevelsReachedAndXLoadsTheSelectedOne()
	{
		PlayerPrefs.DeleteAll();
		// With no level reached, DownArrow must leave Button2 at scale 1.
		Start(7, "", "DownArrow", "");
		Assert.Equal(1f, GameObject.Find("Button2").transform.localScale.x);

		PlayerPrefs.SetInt("levelReached1", 1);
		Host host = Start(7, "", "DownArrow", "");
		Assert.InRange(GameObject.Find("Button2").transform.localScale.x, 1.16f, 1.24f);
		Assert.Equal(1.2f, GameObject.Find("Button1").transform.localScale.x, 3);
		Assert.Contains("scene 2", Frames(host, "X", ""));
	}

	[Fact]
	public void ClickOnANodeLoadsItsLevelAndFinishingBringsTheNextNodeForward()
	{
		Host host = Start(0, "click:Start", "");
		Assert.Equal(1f, GameObject.Find("Button2").transform.position.z);
		Assert.Contains("scene 1", Frames(host, "click:Button1", ""));

		// The empty frame after the load lets the map scripts run before their z values are read.
		Assert.Contains("scene 7", Frames(host, "", "touch:Finish", "X", ""));
		Frames(host, "");
		Assert.Equal(-1f, GameObject.Find("Button2").transform.position.z);
		Assert.Equal(0f, GameObject.Find("Bridge2").transform.position.z);
		Assert.Equal(1f, GameObject.Find("Button3").transform.position.z);
	}

	[Fact]
	public void TheTitleWipesSavedProgress()
	{
		PlayerPrefs.SetInt("levelReached1", 1);
		// Running the title for one frame is enough to erase the saved level.
		Start(0, "");
		Assert.Equal(0, PlayerPrefs.GetInt("levelReached1"));
	}
}

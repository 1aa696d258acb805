/*
 * Checks single rules of the game one branch at a time. Each case starts from Play's reset state
 * and sets the score, saved progress, tile flags or ad object directly rather than playing up to
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, a branch a case.</summary>
public class RuleTests : Play
{
	/// <summary>
	/// A group of 1 costs 50, with the score floored at 0 (100 to 50, 30 to 0). A group of 2 scores
	/// nothing, 3 adds 30 and 4 adds 50, and each extra block up to 9 adds 50 more.
	/// </summary>
	[Theory]
	[InlineData(1, 100, "50/2000")]
	[InlineData(1, 30, "0/2000")]
	[InlineData(2, 100, "100/2000")]
	[InlineData(3, 100, "130/2000")]
	[InlineData(4, 100, "150/2000")]
	[InlineData(5, 100, "200/2000")]
	[InlineData(6, 100, "250/2000")]
	[InlineData(7, 100, "300/2000")]
	[InlineData(8, 100, "350/2000")]
	[InlineData(9, 100, "400/2000")]
	public void GroupSizeGivesTheAwardOrThePenaltyFlooredAtZero(int destroyed, int score, string shown)
	{
		Load(3);
		clickdetecting detect = Camera.main.GetComponent<clickdetecting>();
		Find("score").GetComponent<GUIText>().text = score + "/2000";
		detect.counterScore = score;
		clickdetecting.destroyed = destroyed;
		detect.scoresCalculation();
		Assert.Equal(shown, Score);
		Assert.Equal(0, clickdetecting.destroyed);
	}

	/// <summary>
	/// Winning at index i raises progress to i - 3 only when the save is lower: 5 with 0 saved
	/// gives 2, and a save of 9 stays. The final level, 17, writes 14 even over a save of 20.
	/// </summary>
	[Theory]
	[InlineData(5, 0, 2)]
	[InlineData(5, 9, 9)]
	[InlineData(17, 20, 14)]
	public void WinRaisesProgressBelowTheFinalLevelAndWritesItThere(int index, int saved, int expected)
	{
		PlayerPrefs.SetInt("killredlevel", saved);
		Load(index);
		// At index 17 the spawner drops a block every frame; the blocks play no part here.
		Find("Container").GetComponent<instantiate>().enabled = false;
		End(true);
		Assert.Equal(expected, PlayerPrefs.GetInt("killredlevel"));
		Assert.Equal(index < 17, Find("next level").activeSelf);
		Assert.Equal(index == 17, Find("final back to menu").activeSelf);
		if (index == 17)
		{
			Press("back to menu");
			Assert.Equal(1, Application.loadedLevel);
		}
	}

	[Fact]
	public void LossShowsTheLostScreenAndKeepsProgress()
	{
		PlayerPrefs.SetInt("killredlevel", 1);
		Load(5);
		End(false);
		Assert.Equal("lost picture", Find("lost").GetComponent<GUITexture>().texture.name);
		Assert.False(Find("win").GetComponent<GUITexture>().enabled);
		Assert.True(Find("restart").activeSelf && Find("back to menu").activeSelf && !Find("next level").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("killredlevel"));
		Assert.Equal("lost", Camera.main.GetComponent<AudioSource>().playing.name);
		Assert.All(Blocks, b => Assert.True(b.GetComponent<animateObject>().lostAnimation));
	}

	/// <summary>
	/// With 1 saved, tile 3 is locked and stays on the select screen unless testApp is set. Open
	/// tiles 1 and 2 load whether or not the ad object is active.
	/// </summary>
	[Theory]
	[InlineData("3", false, true, 2)]
	[InlineData("3", true, true, 5)]
	[InlineData("3", true, false, 5)]
	[InlineData("1", true, true, 3)]
	[InlineData("1", false, true, 3)]
	[InlineData("2", false, true, 4)]
	[InlineData("2", false, false, 4)]
	public void TileOpensItsLevelUnlessLocked(string tile, bool testApp, bool adObject, int loaded)
	{
		PlayerPrefs.SetInt("killredlevel", 1);
		Load(2);
		Find("QualatraVideoAds").SetActive(adObject);
		Find(tile).GetComponent<chooseLevel>().testApp = testApp;
		ClickOn(Find(tile));
		Assert.Equal(loaded, Application.loadedLevel);
	}

	/// <summary>
	/// Counts distinct blocks seen over 299 frames: 11 at index 3, 13 at indexes 8 and 11, and 19
	/// at index 13.
	/// </summary>
	[Theory]
	[InlineData(3, 11)]
	[InlineData(8, 13)]
	[InlineData(11, 13)]
	[InlineData(13, 19)]
	public void SpawnPaceFollowsTheBuildIndex(int index, int spawned)
	{
		Load(index);
		var seen = new HashSet<GameObject>();
		for (int frame = 1; frame < 300; frame++)
		{
			Engine.Frame();
			seen.UnionWith(Blocks);
		}
		Assert.Equal(spawned, seen.Count);
	}
}

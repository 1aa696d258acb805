/*
 * Plays each scene by build index through the Play helpers, feeding time, pointer moves, clicks,
 * touches and the Escape key to Engine, then checking objects found by name. The loadedLevel
 * checks fix the scene order: 0 is the splash, 1 the menu, 2 the level select and 3 onward the
 * levels. Every test starts from the same seed and empty saves, so spawned colours and the frames
 * at which things happen repeat between runs. Tests that need blocks in known places build them
 * with Column before clicking or touching.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played through the start's scenes.</summary>
public class JobTests : Play
{
	[Fact]
	public void SplashFadesInThenOutThenOpensTheMenu()
	{
		Load(0);
		Material logo = Find("logo").GetComponent<Renderer>().material;
		// The logo's alpha climbs to about 0.9 by three seconds and falls below 0.5 by 4.5. Ranges
		// are checked, so the exact fade curve is not pinned. The menu opens between 4.5 and 5.5
		// seconds.
		Engine.Wait(3);
		Assert.InRange(logo.color.a, 0.85f, 0.95f);
		Engine.Wait(1.5f);
		Assert.InRange(logo.color.a, 0.1f, 0.5f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Wait(1);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonFollowsThePointerAndOpensTheLevelSelect()
	{
		Load(1);
		GUIText title = Find("title").GetComponent<GUIText>();
		Assert.Equal("large", title.font.name);
		Assert.Equal(new Color(1, 0.6f, 0), title.material.color);
		GUITexture button = Find("start button").GetComponent<GUITexture>();
		Assert.Equal(new Rect(640, 360, 200, 50), button.screenRect);
		// The point (700, 380) falls inside the button's rect, since 640 ≤ 700 < 840 and 360 ≤ 380
		// < 410, while (100, 100) falls outside it.
		Engine.Point(700, 380);
		Assert.Equal("start highlighted", button.texture.name);
		Engine.Point(100, 100);
		Assert.Equal("start", button.texture.name);
		PlayerPrefs.SetInt("Status Start", 1);
		Engine.KeyUp(KeyCode.Escape);
		Assert.Equal(0, PlayerPrefs.GetInt("Status Start"));
		Engine.Click(700, 380);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectShowsSavedProgressAndOpensATouchedTile()
	{
		PlayerPrefs.SetInt("killredlevel", 1);
		Load(2);
		// With 1 saved, tiles 1 and 2 are open and tile 3 shows the lock.
		Assert.Equal(new[] { "level 1", "level 2", "lock" }, new[] { "1", "2", "3" }.Select(t => Find(t).GetComponent<Renderer>().material.mainTexture.name));
		Vector3 tile = Camera.main.WorldToScreenPoint(Find("2").transform.position);
		Engine.Touch(tile.x, tile.y);
		Assert.Equal(4, Application.loadedLevel);
		Load(2);
		Engine.KeyUp(KeyCode.Escape);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BlocksOfRandomColourFallFromTheContainerOnTheFlatPlane()
	{
		Load(5);
		Assert.Equal("background 3", Find("background").GetComponent<GUITexture>().texture.name);
		Engine.Wait(3);
		GameObject[] blocks = Blocks;
		Assert.True(blocks.Select(b => b.name).Distinct().Count() > 1);
		Assert.All(blocks, b => Assert.Contains(b.name, Layout.colours.Select(c => c + "(Clone)")));
		// The bounds are written in terms of 16/9, the aspect of the 1920x1080 screen: x lies in
		// about -1.96 to 2.67, and scale x is about 0.988.
		Assert.All(blocks, b => Assert.InRange(b.transform.position.x, -1.1f * 16 / 9, 1.5f * 16 / 9));
		Assert.All(blocks, b => Assert.Equal(16f / 9 / 1.8f, b.transform.localScale.x, 3));
		// The block is pushed off the z = 0 plane and turned about z. After one frame, z is back
		// to 0 and only the x and y turns remain.
		blocks[0].transform.position += new Vector3(0, 0, 1);
		blocks[0].transform.rotation = Quaternion.Euler(10, 20, 30);
		Engine.Frame();
		Assert.Equal(0, blocks[0].transform.position.z);
		Quaternion turned = blocks[0].transform.rotation, upright = Quaternion.Euler(10, 20, 0);
		// A dot product of 1 means the two unit rotations match, to 4 decimals.
		Assert.Equal(1, turned.x * upright.x + turned.y * upright.y + turned.z * upright.z + turned.w * upright.w, 4);
	}

	[Fact]
	public void ClickBurstsTheTouchingBlocksOfItsColourAndScores()
	{
		Load(3);
		// The middle of three stacked blocks of one colour is clicked, and the whole group of
		// three goes for 30 points.
		ClickOn(Column(3)[1]);
		Assert.Equal("30/2000", Score);
		Assert.Empty(Blocks);
		Assert.Equal(4, Engine.sceneObjects.Count(g => g.name == "burst(Clone)"));
		Assert.Equal("score 30", Find("stars(Clone)").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("crack", Camera.main.GetComponent<AudioSource>().playing.name);
	}

	[Fact]
	public void LandingBlockKnocksMoreQuietlyEachTime()
	{
		Load(3);
		GameObject block = Column(1)[0];
		AudioSource sound = block.GetComponent<AudioSource>();
		Assert.Equal(("knock", 0.7f), (sound.clip.name, sound.volume));
		var heard = new List<float>();
		for (int lift = 0; lift < 2; lift++)
		{
			block.transform.position += new Vector3(0, 2, 0);
			for (int frame = 0; frame < 50; frame++)
			{
				// quiet is read before the frame, so a volume is recorded only on the frame a
				// knock starts, not while it keeps playing.
				bool quiet = !sound.isPlaying;
				Engine.Frame();
				if (quiet && sound.isPlaying) heard.Add(sound.volume);
			}
		}
		// Each landing after a 2-unit lift plays the knock more softly: 0.7 at the start, then
		// 0.4, then 0.2.
		Assert.Equal(new[] { 0.4f, 0.2f }, heard);
	}

	[Fact]
	public void TappedBlockPlaysItsSoundThenGoes()
	{
		Load(3);
		GameObject block = Column(1)[0];
		Vector3 p = Camera.main.WorldToScreenPoint(block.transform.position);
		Engine.Touch(p.x, p.y);
		Assert.True(block.GetComponent<AudioSource>().isPlaying);
		Engine.Wait(0.2f);
		// Within 0.2 seconds the touched block is destroyed, and the score stays at 0, since a
		// touch awards nothing.
		Assert.False(block);
		Assert.Equal("0/2000", Score);
	}

	[Fact]
	public void TimerCountsDownToTheWinScreen()
	{
		Load(5);
		Find("timer").GetComponent<winLost>().testApp = true;
		GameObject[] column = Column(3);
		Assert.Equal("12", Find("timer").GetComponent<GUIText>().text);
		ClickOn(column[1]);
		GUITexture win = Find("win").GetComponent<GUITexture>();
		for (int frame = 0; frame < 1000 && !win.enabled; frame++) Engine.Frame();
		Assert.True(win.enabled);
		Assert.True(Find("next level").activeSelf);
		Assert.False(Find("restart").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("killredlevel"));
		Assert.Equal("win", Camera.main.GetComponent<AudioSource>().playing.name);
		Assert.False(Camera.main.GetComponent<clickdetecting>().enabled);
		Engine.Wait(3.1f);
		Assert.Null(Camera.main.GetComponent<AudioSource>().playing);
	}

	[Fact]
	public void MissedBlocksCostLivesUntilTheLostScreen()
	{
		Load(3);
		instantiate spawner = Find("Container").GetComponent<instantiate>();
		// With both spawn limits set to 3, blocks are missed: lives3 goes within two seconds and
		// all three within three. lives0 then shows and the spawner stops, and the lost screen
		// follows a second later.
		spawner.leftLimitObjects = spawner.rightLimitObjects = 3;
		bool[] Shown() => Enumerable.Range(0, 4).Select(i => Find("lives" + i).GetComponent<GUITexture>().enabled).ToArray();
		Assert.Equal(new[] { false, true, true, true }, Shown());
		Engine.Wait(2);
		Assert.Equal(new[] { false, true, true, false }, Shown());
		Engine.Wait(1);
		Assert.Equal(new[] { true, false, false, false }, Shown());
		Assert.False(spawner.enabled);
		Assert.False(Find("lost").GetComponent<GUITexture>().enabled);
		Engine.Wait(1);
		Assert.Equal("lost picture", Find("lost").GetComponent<GUITexture>().texture.name);
		Assert.True(Find("lost").GetComponent<GUITexture>().enabled);
		Assert.True(Find("restart").activeSelf && Find("back to menu").activeSelf);
	}

	[Fact]
	public void EndButtonsOpenTheNextLevelTheSameLevelOrTheMenu()
	{
		Load(3);
		End(true);
		Press("next level");
		Assert.Equal(4, Application.loadedLevel);
		// The extra frame gives the newly loaded level a frame before End looks up its objects, as
		// Load does after loading.
		Engine.Frame();
		End(true);
		Press("next level");
		Assert.Equal(5, Application.loadedLevel);
		Engine.Frame();
		End(false);
		Press("restart");
		Assert.Equal(5, Application.loadedLevel);
		Engine.Frame();
		Assert.False(Find("lost").GetComponent<GUITexture>().enabled);
		End(false);
		Press("back to menu");
		Assert.Equal(1, Application.loadedLevel);
		Load(7);
		Engine.KeyUp(KeyCode.Escape);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void CharactersWalkPauseAndCheer()
	{
		Load(3);
		Engine.Wait(0.5f);
		Animation Character(GameObject block) => (Animation) block.transform.GetComponentsInChildren(typeof(Animation))[0];
		Assert.True(Character(Blocks[0]).IsPlaying("standardWalk_loop"));
		Blocks[0].GetComponent<animateObject>().pauseAnimation = true;
		// Seen plays up to 250 frames and stops at the first frame in which any of the given
		// characters plays the clip.
		bool Seen(string clip, GameObject[] blocks) => Enumerable.Range(0, 250).Any(i =>
		{
			Engine.Frame();
			return blocks.Any(b => Character(b).IsPlaying(clip));
		});
		Assert.True(Seen("listening_to_music_loop", Blocks.Take(1).ToArray()));
		End(true);
		Assert.True(Seen("jump", Blocks.Skip(1).ToArray()));
	}
}

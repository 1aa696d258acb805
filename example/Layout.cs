/*
 * Registers eighteen scenes by build index and, for each, a builder that makes its objects, adds
 * the game's scripts and fills their fields with named placeholder assets. Whatever a builder
 * makes joins the loaded scene at once, since the GameObject constructor adds itself there.
 * Templates are pulled back out with Engine.Prefab. Engine.LoadLevel runs a builder and wakes the
 * scripts only after it returns, so every field set here is in place before Awake.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes, by build index, as the engine would load them: the real scripts on objects
/// with blank placeholder art, every inspector field that a script reads wired.
/// </summary>
public static class Layout
{
	/// <summary>
	/// Each name makes one block prefab, in this order, and becomes that prefab's tag.
	/// </summary>
	public static readonly string[] colours = { "red", "yellow", "blue", "green", "orange" };

	public static void Register()
	{
		// Clearing first keeps the indices starting at 0 if Register runs twice.
		Engine.scenes.Clear();
		Engine.scenes.Add(("splash", Splash));
		Engine.scenes.Add(("main", Menu));
		Engine.scenes.Add(("levels", LevelSelect));
		// Levels take build indices 3 to 17, named "1" to "15", and all share one layout, so only
		// the index and name tell them apart.
		for (int level = 1; level <= 15; level++) Engine.scenes.Add((level.ToString(), Level));
	}

	/// <summary>
	/// Placeholders carry just a name, which Show prints; a Paint material and its texture share
	/// the name.
	/// </summary>
	static Texture2D Art(string name) => new Texture2D { name = name };
	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
	static Material Paint(string name) => new Material { name = name, mainTexture = Art(name) };

	/// <summary>
	/// x and y are world coordinates, because the parent is set after the position and the parent
	/// setter keeps the world position.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// The tag lets Camera.main find this camera; at z -10 each click ray starts behind objects at
	/// z 0, so they lie ahead along +z.
	/// </summary>
	static Camera MainCamera()
	{
		GameObject g = Make("Main Camera");
		g.tag = "MainCamera";
		g.transform.position = new Vector3(0, 0, -10);
		return g.AddComponent<Camera>();
	}

	/// <summary>A picture at a fraction of the screen, sized in pixels.</summary>
	static GUITexture Picture(string name, Texture texture, float x, float y, float width, float height, bool shown = true)
	{
		GameObject g = Make(name, x, y);
		// Zero scale leaves the screen rect to position and inset alone: at 0.3, 0.3 on 1920x1080
		// with a 768x432 inset it spans 576,324 to 1344,756.
		g.transform.localScale = new Vector3(0, 0, 0);
		GUITexture t = g.AddComponent<GUITexture>();
		t.texture = texture;
		t.pixelInset = new Rect(0, 0, width, height);
		t.enabled = shown;
		return t;
	}

	static GUIText Text(string name, float x, float y, string text)
	{
		GUIText t = Make(name, x, y).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	static void Splash()
	{
		MainCamera();
		GameObject logo = Make("logo");
		logo.AddComponent<Renderer>().material = new Material { mainTexture = Art("logo"), color = new Color(1, 1, 1, 0) };
		logo.AddComponent<tk>();
	}

	static void Menu()
	{
		MainCamera();
		// As laid out, the button's screen rect is 0x0 at the bottom-left corner.
		GUITexture button = Picture("start button", Art("start"), 0, 0, 0, 0);
		button.gameObject.AddComponent<startbutton>();
		startnewgame swap = button.gameObject.AddComponent<startnewgame>();
		swap.textura = (Texture2D) button.texture;
		swap.texturaover = Art("start highlighted");
		GUITexturePlacingFire place = button.gameObject.AddComponent<GUITexturePlacingFire>();
		place.xfactor = 9.6f;
		place.yfactor = 38.4f;
		place.xdistancefact = 10;
		place.ydistancefact = 10;
		GUIText title = Text("title", 0.5f, 0.8f, "title");
		FontScaler fonts = title.gameObject.AddComponent<FontScaler>();
		fonts.SmallFont = new Font { name = "small" };
		fonts.MediumFont = new Font { name = "medium" };
		fonts.LargeFont = new Font { name = "large" };
		title.gameObject.AddComponent<guitextcolor>().color = new Color(1, 0.6f, 0);
	}

	static void LevelSelect()
	{
		MainCamera().gameObject.AddComponent<onMouseDown>();
		Texture locked = Art("lock");
		var tiles = new Transform[15];
		for (int i = 0; i < 15; i++)
		{
			// Five columns by three rows, two units apart: i = 7 gives tile "8" at x 0, y 0.
			GameObject tile = Make((i + 1).ToString(), -4 + 2 * (i % 5), 2 - 2 * (i / 5));
			// A click reaches a tile only through the camera's raycast, which needs this collider.
			tile.AddComponent<Collider>().size = new Vector3(1.5f, 1.5f, 1.5f);
			tile.AddComponent<Renderer>().material = new Material { mainTexture = locked };
			chooseLevel choose = tile.AddComponent<chooseLevel>();
			choose.@lock = locked;
			// Tile "1" (i = 0) gets 3, the build index of the scene named "1"; tile "15" gets 17.
			choose.loadlevel = i + 3;
			tiles[i] = tile.transform;
		}
		scenes unlock = Make("scenes").AddComponent<scenes>();
		unlock.cube = tiles;
		// Textures follow the tile order, so entry k pairs with tile k + 1 and art "level k+1".
		unlock.textures = tiles.Select(t => (Texture) Art("level " + t.name)).ToArray();
		Make("QualatraVideoAds").AddComponent<QualatraVideoAds>();
	}

	static void Level()
	{
		Camera camera = MainCamera();
		camera.gameObject.AddComponent<AudioSource>().clip = Clip("music", 30);
		GUIText score = Text("score", 0.05f, 0.95f, "0/0");
		clickdetecting detect = camera.gameObject.AddComponent<clickdetecting>();
		detect.score10 = Paint("score 10");
		detect.score30 = Paint("score 30");
		detect.score50 = Paint("score 50");
		detect.score100 = Paint("score 100");
		detect.score150 = Paint("score 150");
		detect.score200 = Paint("score 200");
		detect.score250 = Paint("score 250");
		detect.score300 = Paint("score 300");
		GameObject stars = Make("stars");
		stars.AddComponent<Renderer>();
		// Prefab takes the stars back out of the scene, so the score particle is a template, not a
		// live object.
		detect.scoreParticle = Engine.Prefab(stars);
		detect.scoreText = score;
		detect.crackSound = Clip("crack", 0.5f);
		camera.gameObject.AddComponent<onMouseDown>();

		GameObject burst = Make("burst");
		burst.AddComponent<ParticleAnimator>();
		// Burst leaves the scene too but stays referenced by the block prefabs and winLost.
		Engine.Prefab(burst);
		GameObject container = Make("Container", 0, 4.2f);
		instantiate spawner = container.AddComponent<instantiate>();
		spawner.ballsArray = colours.Select(c => Block(c, burst)).ToArray();

		GameObject glass = Make("glass", 0.35f, -3.5f);
		// The glass spans x -1.6 to 2.3; a block over it comes to rest on it, others fall past to
		// the killer trigger.
		glass.AddComponent<Collider>().size = new Vector3(3.9f, 0.4f, 2);
		glass.AddComponent<Renderer>().material = Paint("glass");

		GameObject[] lives = new GameObject[4];
		// Icons sit 0.05 of the screen apart from x 0.7; icon 0 shows the no-lives art and starts
		// hidden, icons 1 to 3 start shown.
		for (int i = 0; i < 4; i++) lives[i] = Picture("lives" + i, Art(i == 0 ? "no lives" : "life"), 0.7f + 0.05f * i, 0.9f, 64, 64, i > 0).gameObject;
		GUITexture win = Picture("win", Art("win picture"), 0.3f, 0.3f, 768, 432, false);
		// The lost picture starts with no texture; the lost art goes separately to the killer and
		// winLost.
		GUITexture lost = Picture("lost", null, 0.3f, 0.3f, 768, 432, false);
		Texture lostPicture = Art("lost picture");
		var skin = new GUISkin();
		GameObject next = Make("next level"), again = Make("restart"), menu = Make("back to menu"), final = Make("final back to menu");
		nextlevel n = next.AddComponent<nextlevel>();
		n.guiSkin = skin;
		n.nextLevelTexture = Art("next level");
		restart r = again.AddComponent<restart>();
		r.guiSkin = skin;
		r.restartLevelTexture = Art("restart");
		backtomenu b = menu.AddComponent<backtomenu>();
		b.guiSkin = skin;
		b.backtomenuTexture = Art("back to menu");
		backtomenu f = final.AddComponent<backtomenu>();
		f.guiSkin = skin;
		// This button reuses the same art; only isFinalLevel sets it apart.
		f.backtomenuTexture = b.backtomenuTexture;
		f.isFinalLevel = true;

		// As a trigger it never holds a block up; a block entering it sends OnTriggerEnter here
		// once until it leaves.
		GameObject trap = Make("killer", 0.35f, -5.5f);
		Collider trigger = trap.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = new Vector3(30, 1, 10);
		trap.AddComponent<AudioSource>().clip = Clip("glass break", 1);
		killer k = trap.AddComponent<killer>();
		(k.lives0, k.lives1, k.lives2, k.lives3) = (lives[0], lives[1], lives[2], lives[3]);
		GUIText timer = Text("timer", 0.9f, 0.95f, "");
		(k.time, k.container, k.winText, k.winText2, k.LostPicture, k.restart, k.backtomenu) = (timer, container, win, lost, lostPicture, again, menu);

		// winLost sits on the timer object and shares the score text, end screens, burst, button
		// objects and camera.
		winLost end = timer.gameObject.AddComponent<winLost>();
		(end.scores, end.winText, end.winText2, end.LostPicture, end.container, end.particle, end.mainCamera) = (score, win, lost, lostPicture, container, burst, camera.gameObject);
		(end.nextlevel, end.restart, end.backtomenu, end.finalLevelBackToMenu) = (next, again, menu, final);
		(end.winSound, end.lostSound) = (Clip("win", 3), Clip("lost", 3));

		GUITexture background = Picture("background", null, 0, 0, 0, 0);
		// Scale 1 makes the background cover the screen: on 1920x1080 its rect is 0,0 size
		// 1920x1080.
		background.transform.localScale = new Vector3(1, 1, 1);
		background.gameObject.AddComponent<levelChange>().texturesArray = Enumerable.Range(1, 15).Select(i => (Texture) Art("background " + i)).ToArray();
	}

	/// <summary>A block prefab of one colour: a falling character that bursts with its neighbours.</summary>
	static Transform Block(string colour, GameObject burst)
	{
		// Made at the origin; Instantiate moves the copy, and the child parts follow since
		// children keep only a local offset.
		GameObject g = Make(colour);
		g.tag = colour;
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>().size = new Vector3(0.9f, 0.9f, 0.9f);
		g.AddComponent<Renderer>().material = Paint(colour + " block");
		g.AddComponent<AudioSource>().clip = Clip("pop", 0.2f);
		chack burstCheck = g.AddComponent<chack>();
		// While disabled the engine neither starts nor updates this script.
		burstCheck.enabled = false;
		burstCheck.particle = burst;
		animateObject character = g.AddComponent<animateObject>();
		(character.openEyes, character.closedEyes) = (Art("eyes open"), Art("eyes closed"));
		(character.winSound, character.lostSound, character.standardSound) = (Clip("hooray", 1), Clip("groan", 1), Clip("hum", 1));
		g.AddComponent<zlock>();
		g.AddComponent<ballsound>().collisionSound = Clip("knock", 0.3f);
		g.AddComponent<click>();
		// Clips last one second; the five loops start over when nothing is queued, the other two
		// stop after one play.
		Animation clips = Make("Baby_Model", 0, 0, g.transform).AddComponent<Animation>();
		foreach (string clip in new[] { "standardWalk_loop", "Baby_Model@dancing the macarena - loop", "Baby_Model@house dance variation two - loop", "listening_to_music_loop", "angrily_loop" }) clips.AddClip(clip, 1, true);
		clips.AddClip("shaking_head_no", 1, false);
		clips.AddClip("jump", 1, false);
		Make("stickman", 0, 0, g.transform).AddComponent<Renderer>().material = new Material { mainTexture = character.openEyes };
		// Instantiate copies the block with both child parts and points the copies' references at
		// one another; the burst, outside the copy, stays shared.
		return Engine.Prefab(g).transform;
	}
}

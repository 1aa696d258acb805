using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on a 1920x1080 screen with nothing saved, a seeded draw and the
/// start's scenes, and plays as the player would.</summary>
public abstract class Play
{
	protected Play()
	{
		(Screen.width, Screen.height) = (1920, 1080);
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 7;
		Engine.log = message => { };
		Layout.Register();
	}

	/// <summary>Lays out the scene and runs its first frame.</summary>
	protected static void Load(int index)
	{
		Engine.LoadLevel(index);
		Engine.Frame();
	}

	protected static GameObject Find(string name) => Engine.sceneObjects.First(g => g.name == name);
	protected static GameObject[] Blocks => Find("Container").transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
	protected static string Score => Find("score").GetComponent<GUIText>().text;

	protected static void ClickOn(GameObject g)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		Engine.Click(p.x, p.y);
	}

	protected static void Press(string button)
	{
		Rect r = Engine.buttons.First(b => b.texture.name == button).rect;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>Red blocks only, dropped at x = 0 until there are so many; the spawner is then
	/// stopped and they come to rest in one column, lowest first.</summary>
	protected static GameObject[] Column(int count)
	{
		instantiate spawner = Find("Container").GetComponent<instantiate>();
		spawner.ballsArray = spawner.ballsArray.Take(1).ToArray();
		spawner.leftLimitObjects = spawner.rightLimitObjects = 0;
		while (Blocks.Length < count) Engine.Frame();
		spawner.enabled = false;
		Engine.Wait(2);
		return Blocks.OrderBy(b => b.transform.position.y).ToArray();
	}

	/// <summary>Plays the level on its 15-second test timer (winLost.testApp, target 30), with the
	/// target met or not, until the timer ends.</summary>
	protected static void End(bool won)
	{
		Find("timer").GetComponent<winLost>().testApp = true;
		if (won) Find("score").GetComponent<GUIText>().text = "30/2000";
		Engine.Wait(15.1f);
	}
}

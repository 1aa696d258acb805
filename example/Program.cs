// The start: acts as the engine for the game's scripts. It lays out the scenes (Layout), runs the
// frames, takes the player's input from standard input, a line each, and prints what the screen
// shows. Screen points are pixels, origin bottom left.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The size is WIDTHxHEIGHT, default 1920x1080; a malformed one throws here, outside the catch
// below.
string[] size = (args.Length > 0 ? args[0] : "1920x1080").Split('x');
Screen.width = int.Parse(size[0]);
Screen.height = int.Parse(size[1]);
// Each load prints its index and name, the first being the splash at index 0.
Engine.sceneLoaded = (index, name) => Console.WriteLine($"scene {index} \"{name}\"");
Engine.log = message => Console.WriteLine("log: " + message);
Layout.Register();
Engine.LoadLevel(0);
string line;
while ((line = Console.ReadLine()) != null)
{
	// Repeated spaces are dropped; a blank line yields no words and reaches case null.
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Invariant culture makes "0.5" parse the same in any locale.
	float number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
	try
	{
		switch (w.FirstOrDefault())
		{
			case null: break;
			// Each pointer or key command runs exactly one frame with that input.
			case "click": Engine.Click(number(1), number(2)); break;
			case "touch": Engine.Touch(number(1), number(2)); break;
			case "point": Engine.Point(number(1), number(2)); break;
			// Key names match case-insensitively, so "escape" gives KeyCode.Escape; an unknown
			// name throws ArgumentException.
			case "key": Engine.KeyUp(Enum.Parse<KeyCode>(w[1], true)); break;
			// Frames are 0.02 s: wait 1 runs 50; wait 0.01 rounds 0.5 to even, 0, and runs none.
			case "wait": Engine.Wait(number(1)); break;
			case "show": Show(); break;
			case "quit": return;
			default: throw new FormatException();
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
	{
		// A missing word, bad number or unknown command lands here, and the loop reads on.
		Console.WriteLine("say: click X Y | touch X Y | point X Y | key escape | wait SECONDS | show | quit");
	}
}

static void Show()
{
	Console.WriteLine($"scene {Application.loadedLevel} \"{Application.loadedLevelName}\", {Time.time:0.00} s");
	// Only roots start the walk; Describe recurses into children.
	foreach (GameObject g in Engine.sceneObjects.Where(g => g.transform.parent == null)) Describe(g, "  ");
	foreach ((Texture texture, Rect rect) in Engine.buttons) Console.WriteLine($"  button {texture.name} {Area(rect)}");
}

static string Area(Rect r) => FormattableString.Invariant($"at {r.x:0},{r.y:0} size {r.width:0}x{r.height:0}");

static void Describe(GameObject g, string indent)
{
	// An inactive object hides its whole subtree.
	if (!g.activeInHierarchy) return;
	string seen = "";
	if (g.GetComponent<GUIText>() is GUIText text && text.enabled) seen += $" text \"{text.text}\"";
	if (g.GetComponent<GUITexture>() is GUITexture picture && picture.enabled) seen += $" picture {picture.texture?.name} {Area(picture.screenRect)}";
	if (g.GetComponent<Renderer>() is Renderer renderer && renderer.enabled && renderer.material is Material m)
		seen += FormattableString.Invariant($" texture {m.mainTexture?.name} colour {m.color.r:0.##},{m.color.g:0.##},{m.color.b:0.##},{m.color.a:0.##}");
	// Only objects with a collider get a screen position, and only while a main camera exists.
	if (g.GetComponent<Collider>() && Camera.main)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		seen += FormattableString.Invariant($" at {p.x:0},{p.y:0}");
	}
	// Reading playing also moves a finished clip on to the queued or looping next one.
	if (g.GetComponent<Animation>()?.playing is string clip) seen += $" plays {clip}";
	if (g.GetComponent<AudioSource>()?.playing is AudioClip sound) seen += $" sounds {sound.name}";
	Console.WriteLine(indent + g.name + seen);
	foreach (Transform child in g.transform) Describe(child.gameObject, indent + "  ");
}

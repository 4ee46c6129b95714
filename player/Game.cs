// The start: the host's part of Unity's player. It loads menuScene, steps frames of a fixed length
// and turns the commands typed on standard input into input, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static partial class Game
{
	/// <summary>
	/// Length of every frame the host runs, in seconds; wait turns its seconds into a count of
	/// these.
	/// </summary>
	public const float Step = 1f / 60;

	public static void Main()
	{
		Start();
		Console.WriteLine("[" + Application.loadedLevelName + "] commands: tap NAME | tap X Y | press NAME | type NAME TEXT | slide VALUE | key Escape | wait SECONDS | show | quit");
		string line;
		// Reads until standard input ends or Command returns false, which quit or the game's own
		// quit request causes.
		while ((line = Console.ReadLine()) != null && Command(line, Console.Out))
		{
		}
	}

	public static void Start()
	{
		Application.Start(levels, Build);
		// This first frame builds scene 0 and runs its Start methods, so its objects exist before
		// the first command.
		Application.Frame(Step);
	}

	// Runs one command and at least one frame; false once the player ends.
	public static bool Command(string line, TextWriter output)
	{
		// At most three words, so the last keeps its spaces: "type field hello world" gives type,
		// field and "hello world". An empty line gives one empty word.
		string[] words = line.Trim().Split(' ', 3);
		string scene = Application.loadedLevelName;
		float x, y, value;
		KeyCode key;
		switch (words[0])
		{
			// Two numbers make a screen tap. This case comes first, so such a line is never looked
			// up as a name.
			case "tap" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y):
				Input.Tap(new Vector2(x, y));
				break;
			// Otherwise the last word names an object, tapped at the screen point of its position.
			case "tap" when GameObject.Find(words.Last()) != null:
				Input.Tap(OnScreen(GameObject.Find(words.Last()).transform.position));
				break;
			// Pointer down runs, then a frame passes before click, so whatever down starts is
			// under way when the click comes.
			case "press" when Shown(words.Last()):
				Button button = buttons[words.Last()];
				if (button.down != null)
				{
					button.down();
					Application.Frame(Step);
				}
				button.click();
				break;
			case "type" when words.Length > 1 && GameObject.Find(words[1]) != null:
				GameObject.Find(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : "";
				break;
			// The stub Slider's value is a plain field, so InputChanged is called by hand; only
			// the first slider found is used.
			case "slide" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value) && Object.FindObjectsOfType<sliderScript>().Length > 0:
				sliderScript slider = Object.FindObjectsOfType<sliderScript>()[0];
				slider.slider.value = value;
				slider.InputChanged();
				break;
			// IsDefined drops numeric strings such as "5", which TryParse accepts.
			case "key" when words.Length > 1 && Enum.TryParse(words[1], out key) && Enum.IsDefined(key):
				Input.Press(key);
				break;
			case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value):
				// The frame after the switch is the last one, so this runs one fewer: "wait 0.1"
				// is 6 frames, 5 here and 1 after.
				for (int i = Mathf.RoundToInt(value / Step); i > 1; i--) Application.Frame(Step);
				break;
			case "show":
			case "":
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("Can't do '" + line.Trim() + "' here: no such command or object.");
				break;
		}
		Application.Frame(Step);
		if (words[0] == "show") Show(output);
		else if (Application.loadedLevelName != scene) output.WriteLine("[" + Application.loadedLevelName + "]");
		return !Application.quitRequested;
	}

	// A button can be pressed while neither it nor what holds it is a hidden Image.
	static bool Shown(string name)
	{
		if (!buttons.ContainsKey(name)) return false;
		// Walks from the button up to the root; a disabled Image anywhere, the button's own
		// included, hides it.
		for (Transform t = buttons[name].gameObject.transform; t != null; t = t.parent)
		{
			if (t.GetComponent<Image>() != null && !t.GetComponent<Image>().enabled) return false;
		}
		return true;
	}

	static Vector2 OnScreen(Vector3 world)
	{
		Camera camera = Camera.main;
		float height = camera.orthographicSize * 2;
		// The view is 2 * orthographicSize tall and as wide as the screen's aspect gives. With
		// size 5 on 1080 by 1920, a point 1 unit right of the camera lands at x = (1 / 5.625 +
		// 0.5) * 1080 = 732.
		return new Vector2(((world.x - camera.transform.position.x) / (height * Screen.width / Screen.height) + 0.5f) * Screen.width, ((world.y - camera.transform.position.y) / height + 0.5f) * Screen.height);
	}

	static void Show(TextWriter output)
	{
		output.WriteLine("[" + Application.loadedLevelName + "]");
		foreach (Text text in Object.FindObjectsOfType<Text>()) if (text.enabled) output.WriteLine(text.name + ": " + text.text);
		foreach (Image image in Object.FindObjectsOfType<Image>()) if (image.enabled && !buttons.ContainsKey(image.name)) output.WriteLine(image.name + " (image): " + Name(image.color));
		foreach (Renderer quad in Object.FindObjectsOfType<Renderer>()) if (quad.enabled) output.WriteLine(quad.name + " (quad): " + Name(quad.material.color));
		output.WriteLine("buttons: " + string.Join(" ", buttons.Keys.Where(Shown)));
	}

	static string Name(Color c)
	{
		string[] names = { "white", "black", "red", "green", "blue", "cyan", "magenta", "yellow" };
		Color[] colours = { Color.white, Color.black, Color.red, Color.green, Color.blue, Color.cyan, Color.magenta, Color.yellow };
		// Only an exact match is named, so yellow must equal Color.yellow. Any other colour prints
		// as rounded r, g, b, such as "(0.5, 0.33, 1)".
		int i = Array.IndexOf(colours, c);
		return i < 0 ? string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", c.r, c.g, c.b) : names[i];
	}
}

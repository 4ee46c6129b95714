// The nine scenes in build order, made as objects (no scene files): named as the scripts look them
// up, with the inspector values they expect, and the buttons each scene wires. No art: quads and
// images only have a colour.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
	/// <summary>
	/// What press runs for one button; down may be null, and then only click runs.
	/// </summary>
	public class Button
	{
		public GameObject gameObject;
		public Action down;
		public Action click;
	}

	/// <summary>
	/// The index here is the build index that Build receives, so the order of names fixes which
	/// scene each number loads.
	/// </summary>
	static readonly string[] levels = { "menuScene", "main01", "main02", "main03", "main04", "main05", "main06", "FinishScene", "Settings" };

	// The current scene's buttons by name: what pointer down does, then what a click does.
	public static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>(StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// Runs on each scene load, after every object that was not kept is gone. buttons is cleared
	/// first so that no name from the last scene can be pressed. Every scene gets a camera at z
	/// -10, so quads at z 0 lie 10 in front of it, where the rays of taps reach them.
	/// </summary>
	static void Build(int level)
	{
		buttons.Clear();
		Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
		switch (level)
		{
			case 0:
				Add<interSceneSettings>("interSceneSettings");
				SceneMenu menu = Add<SceneMenu>("SceneMenu");
				settingsScript_menu settings = Add<settingsScript_menu>("settingsMenu");
				new GameObject("dataStorage");
				aspectRatioScript aspect = Add<aspectRatioScript>("aspectRatio");
				// The fitter is set by hand, since the script's field has no other source here.
				aspect.aspectRatioFitter = aspect.gameObject.AddComponent<AspectRatioFitter>();
				// The tests press panel02 and panel03 to start those games.
				Add("panel01", menu.Panel01);
				Add("panel02", menu.Panel02);
				Add("panel03", menu.Panel03);
				Add("panel04", menu.Panel04);
				Add("panel05", menu.Panel05);
				Add("panel06", menu.Panel06);
				Add("button1", settings.button1);
				Add("button2", settings.button2);
				Add("button3", settings.button3);
				Add("button4", settings.button4);
				Add("button5", settings.button5);
				Add("button6", settings.button6);
				Add("globalSettings", settings.globalSettings);
				Add("quit", settings.Quit);
				break;
			case 1:
				Text upper = Add<Text>("upperInstruction");
				Add<Text>("roundInd");
				Add<Image>("UIBackground").color = Color.black;
				Add<Image>("UIForeground");
				Add<dataStorage>("DataStorage");
				touchScript touch = Add<touchScript>("main01");
				// The instruction Text goes to a GUIScript on the same object as touchScript.
				touch.gameObject.AddComponent<GUIScript>().topInstruction = upper;
				// Pointer down calls GoingHome("down") and the click then calls Reload1 on a
				// pauseScript added to the same object.
				Add("home", touch.gameObject.AddComponent<pauseScript>().Reload1, () => touch.GoingHome("down"));
				break;
			case 2:
				// Build gives these quads no position, so they all start at the origin with unit
				// scale.
				Quads("red", "green", "blue", "colourSelector", "bar");
				Add<dataStorage>("DataStorage");
				positionScript position = Add<positionScript>("main02");
				position.topInstruction = Add<Text>("upperInstruction");
				position.roundInd = Add<Text>("roundInd");
				break;
			case 3:
				Quads("red", "green", "blue", "cyan", "magenta", "yellow", "colourSelector", "bar");
				Add<dataStorage>("DataStorage");
				positionScript_main03 position03 = Add<positionScript_main03>("main03");
				position03.topInstruction = Add<Text>("upperInstruction");
				// main03 takes its round indicator as a GameObject, where main02 takes the Text
				// itself.
				position03.roundInd = Add<Text>("roundInd").gameObject;
				break;
			case 4:
				Quads("panel01", "background");
				// The background goes to z 1, behind panel01 at z 0. A tap on both is 10 from the
				// camera to the panel and 11 to the background, so the panel is hit.
				GameObject.Find("background").transform.position = new Vector3(0, 0, 1);
				GameObject.Find("background").GetComponent<Renderer>().material.color = Color.black;
				Add<dataStorage>("DataStorage");
				PanelReflexScript panel = Add<PanelReflexScript>("main04");
				panel.topInstruction = Add<Text>("upperInstruction");
				panel.roundInd = Add<Text>("roundInd");
				panel.ColourArray = new Color[] { Color.red, Color.green, Color.blue, Color.yellow };
				break;
			case 5:
				Quads("background");
				// The template quad is made black, given its script and then taken out of the
				// scene, so only its clones are found, updated and hit.
				main05 tiles = GameObject.Find("background").AddComponent<main05>();
				tiles.quad = Quads("quad");
				tiles.quad.GetComponent<Renderer>().material.color = Color.black;
				tiles.quad.gameObject.AddComponent<testScript_Main05>();
				tiles.quad.gameObject.AsPrefab();
				tiles.gamesPlayedText = Add<Text>("gamesPlayed");
				tiles.bar = true;
				Add<dataStorage>("DataStorage");
				break;
			case 6:
				main06Script duel = Add<main06Script>("main06");
				duel.currentGame = 1;
				duel.middle = Add<Image>("middle").gameObject;
				duel.middle.GetComponent<Image>().color = Color.black;
				duel.p1_scoreText = Add<Text>("p1_score");
				duel.p2_scoreText = Add<Text>("p2_score");
				duel.roundText = Add<Text>("round");
				duel.background = new GameObject("background");
				// For each player, a penalty Image, a "Too Early!" Text and a penalty Text start
				// hidden.
				foreach (string p in new[] { "p1", "p2" })
				{
					Add<Image>(p + "_early").enabled = false;
					Text early = Add<Text>(p + "_earlyText");
					early.text = "Too Early!";
					early.enabled = false;
					Add<Text>(p + "_earlyText_penalty").enabled = false;
				}
				// The colour buttons hand their index as a string: "0" red, "1" green, "2" blue.
				Add("p1_red", () => duel.P1("0"));
				Add("p1_green", () => duel.P1("1"));
				Add("p1_blue", () => duel.P1("2"));
				Add("p2_red", () => duel.P2("0"));
				Add("p2_green", () => duel.P2("1"));
				Add("p2_blue", () => duel.P2("2"));
				Add("home", duel.Home);
				Add("retry", duel.Retry);
				break;
			case 7:
				foreach (string name in new[] { "Text_thisGame", "Text_allTime", "Text_fastestAverage", "Text_slowerAverage", "Text_slowerFastestAverage" }) Add<Text>(name);
				finishSceneScript finish = Add<finishSceneScript>("finishScene");
				Add("retry", finish.RetryListener);
				Add("menu", finish.Menu);
				Add("settings", finish.Settings);
				break;
			case 8:
				settingsScript_settings screen = Add<settingsScript_settings>("settingsScreen");
				new GameObject("settings");
				// The number field is a hierarchy: a label, and an InputField whose textComponent
				// is its own child. Cloning it remaps that reference, so text typed in a clone
				// shows in the clone's Text.
				screen.inputNumberPrefab = new GameObject("inputNumber");
				Add<Text>("preText_inputNumber", screen.inputNumberPrefab.transform);
				InputField field = Add<InputField>("InputField", screen.inputNumberPrefab.transform);
				field.textComponent = Add<Text>("Text_inputNumber", field.transform);
				screen.inputNumberPrefab.AsPrefab();
				// The slider template holds sliderScript on its root, with the Slider and two
				// Texts as children.
				screen.sliderPrefab = Add<sliderScript>("slider").gameObject;
				Add<Slider>("Slider", screen.sliderPrefab.transform);
				Add<Text>("slider_Text", screen.sliderPrefab.transform);
				Add<Text>("valueIndicator", screen.sliderPrefab.transform);
				screen.sliderPrefab.AsPrefab();
				// Add returns the button's object, so the label Text becomes its child; Clear
				// opens the dialogue in "open" mode and ClearSettings in "gameSettings" mode.
				Add<Text>("Text", Add("Clear", () => screen.OpenCloseWarningDialogue("open")).transform).text = "Clear Stats";
				Add<Text>("Text", Add("ClearSettings", () => screen.OpenCloseWarningDialogue("gameSettings")).transform).text = "Reset Game Settings";
				Add<Text>("AllAverageText").text = "All time average";
				Add<Text>("Text", Add<Image>("AllAverageField").transform);
				// The dialogue and its question start hidden, and yes and no are its children, so
				// Shown keeps them from press until it opens. The question must be its first Text,
				// since the dialogue code takes the first Text found below it.
				Image warning = Add<Image>("WarningDialogue");
				warning.enabled = false;
				Text question = Add<Text>("Text", warning.transform);
				question.text = "Are you sure? This can't be undone.";
				question.enabled = false;
				Add("yes", screen.ClearData, null, warning.transform);
				Add("no", () => screen.OpenCloseWarningDialogue("close"), null, warning.transform);
				Add("apply", screen.ButtonPress);
				Add("back", screen.BackingUp);
				break;
		}
	}

	/// <summary>
	/// Makes a new object, parents it when given a parent and returns the added component.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	// A button: an object with an Image that the player's press command reaches by name.
	static GameObject Add(string name, Action click, Action down = null, Transform parent = null)
	{
		GameObject go = Add<Image>(name, parent).gameObject;
		// A repeated name replaces the earlier button.
		buttons[name] = new Button { gameObject = go, down = down, click = click };
		return go;
	}

	// Quads with a Renderer and a Collider; the last one made is returned.
	static Transform Quads(params string[] names)
	{
		// At least one name is needed, as quad stays null otherwise.
		Renderer quad = null;
		foreach (string name in names)
		{
			quad = Add<Renderer>(name);
			// The Collider is what a raycast looks for; the Renderer gives the quad its colour.
			quad.gameObject.AddComponent<Collider>();
		}
		return quad.transform;
	}
}

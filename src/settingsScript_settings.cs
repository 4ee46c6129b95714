/*
 * Builds the per-mode settings screen and writes the chosen values back to PlayerPrefs. Start
 * copies the mode number from interSceneSettings. The first Update then builds input tiles (and a
 * slider for mode 6) through createTile, which zeroes sceneNumber so they are built once per load,
 * and fills them from saved "mainNN" keys or defaults. Mode 10 instead shows the average across
 * all six modes. When apply is raised by ButtonPress or a key press, the values are read back
 * using permSceneNumber, stored, and the menu scene is loaded. ClearData wipes stats or game
 * settings depending on otherPermSceneNumber and gameSettings.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class settingsScript_settings : MonoBehaviour
{
	/// <summary>
	/// Mode whose settings are shown, 1 to 6 or 10. createTile sets it to 0, so the build blocks in
	/// Update run only on the first frame.
	/// </summary>
	public int sceneNumber;
	/// <summary>
	/// Copy of the mode taken in Start and kept because sceneNumber is zeroed. The apply step picks
	/// which keys to save from this value.
	/// </summary>
	public static int permSceneNumber;
	/// <summary>
	/// Last nonzero mode seen by Update. ClearData uses it to choose which stats to wipe.
	/// </summary>
	public static int otherPermSceneNumber;
	public int[] tilePosArray;
	public bool apply;
	public bool numberEntryCalled;
	public bool foundInitiate;
	public bool foundInitiate_slide;
	/// <summary>
	/// Four flags scanned on each key press. When none of them is set, the press triggers apply.
	/// </summary>
	public bool[] tileActiveArray;
	public bool gameSettings;
	public GameObject togglePrefab;
	public GameObject inputNumberPrefab;
	public GameObject sliderPrefab;
	public Transform canvas;
	public int NumberEntry_i;
	public int SlideEntry_i;
	/// <summary>
	/// Suffix given to the next input tile's renamed children. The first tile's parts are found as
	/// "..._0" and the second tile's as "..._1".
	/// </summary>
	public int numberIndex;
	public bool menuOpen;
    /// <summary>
    /// Set once the cross-mode average has been shown, so it is not recomputed every frame. It
    /// stays false while there is no data, and the computation is retried each frame.
    /// </summary>
    public bool foundAverage;
	
	public virtual void Start()
	{
		foundAverage = false;
		sceneNumber = interSceneSettings.sceneNumber;
		permSceneNumber = sceneNumber;
		apply = false;
		numberEntryCalled = false;
		foundInitiate = false;
		tilePosArray = new int[]{890, 540, 190, -351};
		tileActiveArray = new bool[4];
	}
	
	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("menuScene");
		}
		TouchScreenKeyboard.hideInput = true;
		if (Input.GetButtonDown("Cancel"))
		{
			BackingUp();
		}
		// The scan walks tiles 0 to 3 and stops at the first set flag. apply becomes true only if
		// tile 3 is reached with no flag set, so with all four flags false any key press saves and
		// leaves.
		if (Input.anyKeyDown)
		{
			bool done = false;
			int tile = 0;
			while (!done)
			{
				if (tileActiveArray[tile])
				{
					done = true;
				}
				else if ((tileActiveArray[tile] == false) && tile == 3)
				{
					apply = true;
					done = true;
				}
				else
				{
					tile += 1;
				}
			}
		}
		// Taken before any build block runs, because createTile zeroes sceneNumber within the same
		// frame.
		if (sceneNumber != 0)
		{
			otherPermSceneNumber = sceneNumber;
		}
		if (sceneNumber == 1)
		{
			createTile(inputNumberPrefab, 0, "tile");
			GameObject.Find(("preText_inputNumber_" + 0)).GetComponent<Text>().text = "Rounds per game";
			GameObject.Find(("Text_inputNumber_" + 0)).GetComponent<Text>().text = PlayerPrefs.GetInt("main01.maxGames").ToString();
			// A stored 0 counts as never saved, so the field falls back to the default of 3
			// rounds.
			if (PlayerPrefs.GetInt("main01.maxGames") != 0)
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = PlayerPrefs.GetInt("main01.maxGames").ToString();
			}
			else
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = "3";
			}
		}
		if (sceneNumber == 2)
		{
			createTile(inputNumberPrefab, 0, "tile");
			GameObject.Find(("preText_inputNumber_" + 0)).GetComponent<Text>().text = "Rounds per game";
			if (PlayerPrefs.GetInt("main02.maxGames") != 0)
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = PlayerPrefs.GetInt("main02.maxGames").ToString();
			}
			else
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = "3";
			}
		}
		if (sceneNumber == 3)
		{
			createTile(inputNumberPrefab, 0, "tile");
			GameObject.Find(("preText_inputNumber_" + 0)).GetComponent<Text>().text = "Rounds per game";
			if (PlayerPrefs.GetInt("main03.maxGames") != 0)
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = PlayerPrefs.GetInt("main03.maxGames").ToString();
			}
			else
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = "3";
			}
		}
		if (sceneNumber == 4)
		{
			createTile(inputNumberPrefab, 0, "tile");
			GameObject.Find(("preText_inputNumber_" + 0)).GetComponent<Text>().text = "Rounds per game";
			if (PlayerPrefs.GetInt("main04.maxGames") != 0)
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = PlayerPrefs.GetInt("main04.maxGames").ToString();
			}
			else
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = "3";
			}
		}
		// Mode 5 builds two tiles. The first createTile already zeroes sceneNumber, but this block
		// has been entered, so both tiles (indexes 0 and 1) are built and filled.
		if (sceneNumber == 5)
		{
			createTile(inputNumberPrefab, 0, "tile");
			createTile(inputNumberPrefab, 1, "tile");
			GameObject.Find(("preText_inputNumber_" + 0)).GetComponent<Text>().text = "Rounds per game";
			if (PlayerPrefs.GetInt("main05.maxGames") != 0)
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = PlayerPrefs.GetInt("main05.maxGames").ToString();
			}
			else
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = "3";
			}
			GameObject.Find(("preText_inputNumber_" + 1)).GetComponent<Text>().text = "Number of tiles";
			if (PlayerPrefs.GetInt("main05.tiles") != 0)
			{
				GameObject.Find(("InputField_" + 1)).GetComponent<InputField>().text = PlayerPrefs.GetInt("main05.tiles").ToString();
			}
			else
			{
				GameObject.Find(("InputField_" + 1)).GetComponent<InputField>().text = "8";
			}
		}
		if (sceneNumber == 6)
		{
			createTile(inputNumberPrefab, 0, "tile");
			GameObject.Find(("preText_inputNumber_" + 0)).GetComponent<Text>().text = "Rounds per game";
			if (PlayerPrefs.GetInt("main06.maxGames") != 0)
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = PlayerPrefs.GetInt("main06.maxGames").ToString();
			}
			else
			{
				GameObject.Find(("InputField_" + 0)).GetComponent<InputField>().text = "5";
			}
			createTile(sliderPrefab, 1, "tile");
			// A stored 0 counts as unset and is replaced by 750 before the slider is filled. The
			// slider shows the value divided by 1000, so 750 becomes 0.75.
			if (PlayerPrefs.GetFloat("main06.penalty") == 0)
			{
				PlayerPrefs.SetFloat("main06.penalty", 750);
			}
			(GameObject.Find("Slider")).GetComponent<Slider>().value = (PlayerPrefs.GetFloat("main06.penalty") / 1000);
			(GameObject.Find("slider_Text")).GetComponent<Text>().text = "Incorrect Penalty";
            // Mode 6 hides the Clear button's image and its text.
            GameObject.Find("Clear").GetComponent<Image>().enabled = false;
			((Text)(GameObject.Find("Clear").transform.FindChild("Text")).GetComponent(typeof(Text))).enabled = false;
		}
		// createTile never runs for mode 10, so sceneNumber stays 10 and this block runs every
		// frame. Only the average calculation is guarded by foundAverage.
		if (sceneNumber == 10)
		{
			Text average = (Text)GameObject.Find("AllAverageField").GetComponentInChildren(typeof(Text));
			int count = 0;
			float i_average = 0;
			string temp_main = null;
            if (!foundAverage)
			{
				for (int i = 1; i <= 6; i++)
				{
					temp_main = "main0" + i;
					if (PlayerPrefs.GetInt(temp_main + ".TotalGames") != 0)
					{
						// Each mode with recorded games adds its mean seconds per counted round,
						// which is TotalSeconds divided by TotalGames.
						i_average = i_average + PlayerPrefs.GetFloat(temp_main + ".TotalSeconds") / PlayerPrefs.GetInt(temp_main + ".TotalGames");
						count++;
					}
				}
				if (i_average != 0 && count != 0)
				{
					// The mean of the per-mode means is shown in milliseconds. For modes averaging
					// 0.3 s and 0.5 s this gives 0.4 and the text "400ms".
					average.text = (i_average / count * 1000).ToString("f0") + "ms";
                    foundAverage = true;
				}
				else
				{
					average.text = "Play A Game to get data";
				}
			}
			((Image)GameObject.Find("ClearSettings").GetComponent(typeof(Image))).enabled = true;
			((Text)GameObject.Find("ClearSettings").GetComponent(typeof(Image)).GetComponentInChildren(typeof(Text))).enabled = true;
			((Text)GameObject.Find("AllAverageText").GetComponent(typeof(Text))).enabled = true;
			((Image)GameObject.Find("AllAverageField").GetComponent(typeof(Image))).enabled = true;
			average.enabled = true;
		}
		else
		{
			// Every mode other than 10 hides the average field and the clear-all button on each
			// frame.
			Text average = (Text)GameObject.Find("AllAverageField").GetComponentInChildren(typeof(Text));
			((Image)GameObject.Find("ClearSettings").GetComponent(typeof(Image))).enabled = false;
			((Text)GameObject.Find("ClearSettings").GetComponent(typeof(Image)).GetComponentInChildren(typeof(Text))).enabled = false;
			((Text)GameObject.Find("AllAverageText").GetComponent(typeof(Text))).enabled = false;
			((Image)GameObject.Find("AllAverageField").GetComponent(typeof(Image))).enabled = false;
			average.enabled = false;
		}
		if (apply)
		{
			Text InputNumberText = null;
			string tempText = null;
			int tempNumb = default(int);
			if (permSceneNumber == 1)
			{
				// The value is read from the input field's displayed text child, not from
				// InputField.text. Empty text leaves the stored value unchanged.
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_0").GetComponent(typeof(Text));
				tempText = InputNumberText.text;
				if (tempText != string.Empty)
				{
					tempNumb = int.Parse(tempText);
					PlayerPrefs.SetInt("main01.maxGames", tempNumb);
				}
			}
			if (permSceneNumber == 2)
			{
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_0").GetComponent(typeof(Text));
				tempText = InputNumberText.text;
				if (tempText != string.Empty)
				{
					tempNumb = int.Parse(tempText);
					PlayerPrefs.SetInt("main02.maxGames", tempNumb);
				}
			}
			if (permSceneNumber == 3)
			{
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_0").GetComponent(typeof(Text));
				tempText = InputNumberText.text;
				if (tempText != string.Empty)
				{
					tempNumb = int.Parse(tempText);
					PlayerPrefs.SetInt("main03.maxGames", tempNumb);
				}
			}
			if (permSceneNumber == 4)
			{
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_0").GetComponent(typeof(Text));
				tempText = InputNumberText.text;
				if (tempText != string.Empty)
				{
					tempNumb = int.Parse(tempText);
					PlayerPrefs.SetInt("main04.maxGames", tempNumb);
				}
			}
			if (permSceneNumber == 5)
			{
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_0").GetComponent(typeof(Text));
				if (InputNumberText.text != string.Empty)
				{
					tempText = InputNumberText.text;
					tempNumb = int.Parse(tempText);
					PlayerPrefs.SetInt("main05.maxGames", tempNumb);
				}
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_1").GetComponent(typeof(Text));
				if (InputNumberText.text != string.Empty)
				{
					tempText = InputNumberText.text;
					// int.Parse(tempText) / 2 is integer division, so RoundToInt receives a whole
					// number and the entry is rounded down to an even number. For example, 7 gives
					// 6 and 8 gives 8, which are stored as 8 and 10 after adding 2.
					tempNumb = (Mathf.RoundToInt(int.Parse(tempText) / 2) * 2);
					PlayerPrefs.SetInt("main05.tiles", tempNumb + 2);
				}
			}
			if (permSceneNumber == 6)
			{
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_0").GetComponent(typeof(Text));
				if (InputNumberText.text != string.Empty)
				{
					tempText = InputNumberText.text;
					tempNumb = int.Parse(tempText);
					PlayerPrefs.SetInt("main06.maxGames", tempNumb);
				}
				// The slider value is stored as whole milliseconds, so 0.75 is saved as 750. This
				// is the inverse of the load step in the mode 6 build block.
				float slider_value = ((Slider)GameObject.Find("Slider").GetComponent(typeof(Slider))).value * 1000;
				slider_value = Mathf.Round(slider_value);
				PlayerPrefs.SetFloat("main06.penalty", slider_value);
				InputNumberText = (Text)GameObject.Find("Text_inputNumber_0").GetComponent(typeof(Text));
			}
			Application.LoadLevel("menuScene");
			interSceneSettings.passed = true;
			apply = false;
		}
	}
	
	/// <summary>
	/// Leaves without saving, setting the same interSceneSettings.passed flag as the apply path.
	/// </summary>
	public virtual void BackingUp()
	{
		interSceneSettings.passed = true;
		Application.LoadLevel("menuScene");
	}
	
	/// <summary>
	/// Instantiates the prefab under the "settings" object, keeping its local layout because
	/// SetParent is called with false. For input tiles, the children are renamed with numberIndex
	/// so that Update can find them by name.
	/// </summary>
	public virtual void createTile(GameObject type, float tile, string posType)
	{
		GameObject newTile = Instantiate<GameObject>(type);
		newTile.transform.SetParent(GameObject.Find("settings").transform, false);
		if (type == inputNumberPrefab)
		{
			newTile.name = "InputNumberTile_" + numberIndex;
			(newTile.transform.Find("preText_inputNumber")).name = "preText_inputNumber_" + numberIndex;
			newTile.transform.Find("InputField").transform.Find("Text_inputNumber").name = "Text_inputNumber_" + numberIndex;
			// The search covers the whole scene, so it reaches the new tile's field only if
			// earlier fields have already been renamed to "InputField_N".
			GameObject.Find("InputField").name = "InputField_" + numberIndex;
		}
		numberIndex++;
		// Zeroing sceneNumber here is what stops Update from building the tiles again on the next
		// frame.
		sceneNumber = 0;
	}
	
	/// <summary>
	/// Only raises apply. The values are saved during the next Update.
	/// </summary>
	public virtual void ButtonPress()
	{
		apply = true;
	}
	
	/// <summary>
	/// There are three cases. A mode below 10 clears that mode's totals and fastest time. Mode 10
	/// without gameSettings clears the totals of all six modes. When gameSettings is set, rounds
	/// per game for every mode, mode 6's penalty and mode 5's tile count are reset to 0, and rounds
	/// and tiles then fall back to their defaults on the next build. Each case closes the warning
	/// dialogue.
	/// </summary>
	public virtual void ClearData()
	{
		if (otherPermSceneNumber < 10)
		{
			// Prefixing "main0" gives keys such as "main03", which match modes 1 to 9.
			string main_i = "main0" + otherPermSceneNumber;
			PlayerPrefs.SetInt(main_i + ".TotalGames", 0);
			PlayerPrefs.SetFloat(main_i + ".TotalSeconds", 0);
			PlayerPrefs.SetFloat(main_i + ".fastest", 0);
			OpenCloseWarningDialogue("close");
		}
		else if (otherPermSceneNumber == 10 && !gameSettings)
		{
			for (int i = 1; i <= 6; i++)
			{
				string main_i = "main0" + i;
				PlayerPrefs.SetInt(main_i + ".TotalGames", 0);
				PlayerPrefs.SetFloat(main_i + ".TotalSeconds", 0);
				PlayerPrefs.SetFloat(main_i + ".fastest", 0);
			}
			OpenCloseWarningDialogue("close");
		}
		else if (gameSettings)
		{
			for (int i = 1; i <= 6; i++)
			{
				string main_i = "main0" + i;
				PlayerPrefs.SetInt(main_i + ".maxGames", 0);
				if (i == 6)
				{
					PlayerPrefs.SetInt(main_i + ".penalty", 0);
				}
				if (i == 5)
				{
					PlayerPrefs.SetInt(main_i + ".tiles", 0);
				}
			}
			gameSettings = false;
			OpenCloseWarningDialogue("close");
		}
	}
	
	public virtual void Main()
	{
	}
}

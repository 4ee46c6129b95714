/*
 * Runs the mode 1 reaction game. Each round waits a random time, shows the white foreground, and
 * times the next click. LoadLevel resets a round; once currentGame reaches maxGames, it adds the
 * rounds to the PlayerPrefs totals and loads the finish scene. AdvanceLevel records each reaction
 * time. While GoingHome has set homeTapped, rounds are neither armed nor answered.
 */
using UnityEngine;
using UnityEngine.UI;

public class touchScript : MonoBehaviour
{
	public float colourChangeTime;
	public float realTime;
	public static int tapped;
	public static bool readyToTap;
	public static bool earlyTap;
	public static bool finishedAverage;
    public bool finishedAverage02;
	public GameObject UIForeground;
	public GameObject UIBackground;
	public MonoBehaviour foregroundImage;
	public MonoBehaviour backgroundImage;
	public static float reflex;
	public GameObject interSceneStorage;
	public Text roundInd;
	public int maxGames;
	public int currentGame;
	public float[] reactionArray;
	public bool homeTapped;
	
	public virtual void Start()
	{
		// A stored 0 counts as unset, so 3 rounds are saved and used.
		if (PlayerPrefs.GetInt("main01.maxGames") != 0)
		{
			maxGames = PlayerPrefs.GetInt("main01.maxGames");
		}
		else
		{
			PlayerPrefs.SetInt("main01.maxGames", 3);
			maxGames = PlayerPrefs.GetInt("main01.maxGames");
		}
		reactionArray = new float[maxGames];
		LoadLevel();
		roundInd = (Text)GameObject.Find("roundInd").GetComponent(typeof(Text));
		roundInd.text = "0/" + maxGames;
		homeTapped = false;
	}
	
	public virtual void Update()
	{
		realTime += Time.deltaTime;
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("menuScene");
		}
		if (!(realTime < colourChangeTime) && homeTapped == false)
		{
			readyToTap = true;
			if (tapped == 0)
			{
				foregroundImage.enabled = true;
			}
		}
		// Clicks in the first 0.3 s of a round are ignored entirely, including the early-tap
		// check.
		if (Input.GetMouseButtonDown(0) && (realTime < 0.3f) == false && homeTapped == false)
		{
			if (readyToTap == true)
			{
				// For example, a colour change at 2.1 s and a click at 2.35 s give a reflex of
				// 0.25 s.
				reflex = realTime - colourChangeTime;
				tapped += 1;
				readyToTap = false;
				foregroundImage.enabled = false;
				AdvanceLevel();
				LoadLevel();
			}
			// After a valid tap, LoadLevel has already reset realTime to 0, so the realTime != 0
			// check keeps that tap from also counting as early.
			if (!(realTime > colourChangeTime) && realTime != 0 && homeTapped == false)
			{
				earlyTap = true;
			}
		}
	}
	
	/// <summary>
	/// "down" sets homeTapped, and any other string clears it.
	/// </summary>
	public virtual void GoingHome(string upDown)
	{
		if (upDown == "down")
		{
			homeTapped = true;
		}
		else
		{
			homeTapped = false;
		}
	}
	
	public virtual void AdvanceLevel()
	{
		currentGame++;
		roundInd.text = currentGame + "/" + maxGames;
		reactionArray[currentGame - 1] = reflex;
	}
	
	public virtual void LoadLevel()
	{
		realTime = 0;
		readyToTap = false;
		// The float overload of Random.Range gives a change time between 0.9 and 4 seconds.
		colourChangeTime = UnityEngine.Random.Range(0.9f, 4);
		tapped = 0;
		earlyTap = false;
		interSceneStorage = (GameObject.Find("DataStorage"));
		UIForeground = (GameObject.Find("UIForeground"));
		foregroundImage = (Image)UIForeground.GetComponent(typeof(Image));
		foregroundImage.enabled = false;
		UIBackground = (GameObject.Find("UIBackground"));
		backgroundImage = (Image)UIBackground.GetComponent(typeof(Image));
		backgroundImage.enabled = true;
		((Text)GameObject.Find("upperInstruction").GetComponent(typeof(Text))).enabled = true;
		((Text)GameObject.Find("upperInstruction").GetComponent(typeof(Text))).text = "Tap when White!";
		((Text)GameObject.Find("upperInstruction").GetComponent(typeof(Text))).color = Color.white;
		((Text)GameObject.Find("roundInd").GetComponent(typeof(Text))).color = Color.white;
		if (currentGame >= maxGames)
		{
			// Keeps the DataStorage object alive into finishScene.
			DontDestroyOnLoad((interSceneStorage));
			float totalSeconds = PlayerPrefs.GetFloat("main01.TotalSeconds");
			float gameSeconds = 0;
			for (int i = 0; i < (reactionArray).Length; i++)
			{
				totalSeconds = totalSeconds + reactionArray[i];
				gameSeconds = gameSeconds + reactionArray[i];
			}
			PlayerPrefs.SetFloat("main01.TotalSeconds", totalSeconds);
			int totalGames = PlayerPrefs.GetInt("main01.TotalGames");
			// TotalGames grows by the number of rounds, not sessions. As a result, TotalSeconds
			// divided by TotalGames, as the settings screen computes it, is the mean number of
			// seconds per round.
			totalGames = totalGames + maxGames;
			PlayerPrefs.SetInt("main01.TotalGames", totalGames);
			finishedAverage = true;
            finishedAverage02 = true;
			dataStorage.sceneNumber = 1;
			// The results screen reads the mean of this game's rounds.
			dataStorage.interSceneReflex = gameSeconds / reactionArray.Length;
			Application.LoadLevel("finishScene");
		}
	}
	
	public virtual void Main()
	{
	}
}

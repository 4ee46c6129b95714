/*
 * Shows the results screen after a game mode ends. Start finds the text objects by name, and
 * Update rewrites them every frame. It uses the mode number and average reaction in seconds left
 * in dataStorage, plus the PlayerPrefs totals and fastest time saved under that mode's "main0N"
 * key prefix. The three button handlers load the next scene, and each ignores presses in the first
 * 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems; //for trigger events
using UnityEngine.UI; // Required when Using UI elements.

[System.Serializable]
public class finishSceneScript : MonoBehaviour {
	
	//Text Components
	public Text averageNumber;
	
	public Text average2Number;
	public Text fastestNumber;
	
	public Text fastestAverage;
	public Text slowerFastestAverage;
	
	public Vector2 TextSizeScale = new Vector2(1,1);
	public float Ratio;
	public float yPos = 10;
	
	public static bool scene1; // Check if it's the first time at the settings menu
	public static bool scene2;
	
	
	public float totalSeconds;
	public int totalGames;
	public GameObject DataStorage;
	
	public int permSceneNumber;
	public float realTime;
	
	// Use this for initialization
	public virtual void Start () {
		
		realTime = 0; 
		averageNumber = GameObject.Find ("Text_thisGame").GetComponent<Text> ();
		
		average2Number = GameObject.Find ("Text_allTime").GetComponent<Text> ();
		fastestAverage = GameObject.Find ("Text_fastestAverage").GetComponent<Text> ();

		// The field and object names cross here: slowerFastestAverage shows the comparison with
		// the average, while fastestNumber shows the comparison with the fastest time.
		slowerFastestAverage = GameObject.Find ("Text_slowerAverage").GetComponent<Text> ();
		fastestNumber = GameObject.Find ("Text_slowerFastestAverage").GetComponent<Text> ();
		
		DataStorage = GameObject.Find ("DataStorage");
		permSceneNumber = interSceneSettings.sceneNumber;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		realTime += Time.deltaTime;
		
		if (dataStorage.sceneNumber != 0){
			averageNumber.text = "Your average for this game was "+ (dataStorage.interSceneReflex*1000).ToString("f0") + "ms.";
			
			string sceneConst = "main0" + dataStorage.sceneNumber;
			float slowerThisTime = 0;
			float displayedFastest = 1234567;
			totalSeconds = PlayerPrefs.GetFloat(sceneConst+ ".TotalSeconds");
			totalGames = PlayerPrefs.GetInt(sceneConst+ ".TotalGames");
			displayedFastest = PlayerPrefs.GetFloat(sceneConst+ ".fastest");
			
			// Needs TotalGames above zero; main05 adds this run to TotalSeconds and TotalGames
			// before loading here, so the all-time average already includes it, e.g. 3 runs
			// totalling 0.75 s give 250ms.
			average2Number.text = "Your all time average is " + (totalSeconds / totalGames * 1000).ToString("f0") + "ms.";
			
			// All-time average minus this game, in ms: a 250ms average and a 300ms game give -50,
			// shown as 50ms slower; a positive result means faster.
			slowerThisTime = totalSeconds / totalGames * 1000 - dataStorage.interSceneReflex*1000;
			if(slowerThisTime < 0){
				slowerThisTime = Mathf.Abs(slowerThisTime);
				slowerFastestAverage.text = "You were " + slowerThisTime.ToString("f0") + "ms slower than your average.";
			}
			else if (slowerThisTime > 0){
				slowerFastestAverage.text = "You were " + slowerThisTime.ToString("f0") + "ms faster than your average.";
			}
			else if (slowerThisTime ==0)slowerFastestAverage.text = "You were exactly equal to your average!";
			
			// A stored fastest of 0 means none has been saved yet, so that case falls to the else
			// branch and saves this game as the fastest.
			if(dataStorage.interSceneReflex > displayedFastest && displayedFastest !=0 && displayedFastest != dataStorage.interSceneReflex){
				fastestAverage.text = "Your fastest time is "+ (displayedFastest*1000).ToString("f0") + "ms";
				slowerThisTime = displayedFastest*1000 - dataStorage.interSceneReflex*1000;
				slowerThisTime = Mathf.Abs(slowerThisTime);
				fastestNumber.text = "You were " + slowerThisTime.ToString("f0") + "ms slower than your fastest time.";
			}
			else{
				slowerThisTime = displayedFastest*1000 - dataStorage.interSceneReflex*1000;
				slowerThisTime = Mathf.Abs(slowerThisTime);
				fastestNumber.text = "You were " + slowerThisTime.ToString("f0") + "ms faster than your previous fastest time.";
				// Update repeats, so the next frame reads back the value just saved and finds it
				// equal: a stored 0.200 s and a 0.180 s game first show 20ms faster, then "You
				// beat your previous fastest time!".
				PlayerPrefs.SetFloat(sceneConst + ".fastest", dataStorage.interSceneReflex);
				if (dataStorage.interSceneReflex == displayedFastest){
					fastestAverage.text = "Your fastest time is "+ (displayedFastest*1000).ToString("f0") + "ms";
					fastestNumber.text = "You beat your previous fastest time!";
				}
				
			}
			
		}
	}
	
	/// <summary>
	/// Reloads the mode given by dataStorage.sceneNumber; values outside 1 to 5 load nothing.
	/// </summary>
	public virtual void RetryListener(){ //The play again, retry.
		
		if(realTime > 0.2f){
			if (dataStorage.sceneNumber == 1){ //Original game
				Application.LoadLevel ("main01");
			}
			if (dataStorage.sceneNumber == 2){ //Fill the bar
				Application.LoadLevel ("main02");
			}
			if (dataStorage.sceneNumber == 3){ //All tiles at once
				Application.LoadLevel ("main03");
			}
			if (dataStorage.sceneNumber == 4){ //Two tiles only
				Application.LoadLevel ("main04");
			}
			if (dataStorage.sceneNumber == 5){ //Choice
				Application.LoadLevel ("main05");
			}
		}
	}
	
	public virtual void Menu(){ //The menu button
		
	if(realTime > 0.2f)
		Application.LoadLevel ("menuScene");
	}
	
	public virtual void Settings(){ //The Settings Button
		
		if(realTime > 0.2f){
			// Keeps the DataStorage object across the load and hands the mode number to
			// interSceneSettings, which Start reads back into permSceneNumber.
			Object.DontDestroyOnLoad(DataStorage);
			interSceneSettings.sceneNumber = dataStorage.sceneNumber;
			Application.LoadLevel ("Settings");
		}
	
	}
}

/*
 * Runs a timed reaction test in which a panel of random colour, size and position appears after a
 * random delay, and the player must tap it. Start reads the round count from PlayerPrefs and lays
 * out the first round. Update advances the round clock and sorts each new touch into a hit, a miss
 * or an early tap. LoadLevel scores that result and lays out the next round. A hit lengthens the
 * streak and a miss or early tap resets it to zero; once the streak reaches maxGames, the average
 * goes to dataStorage and FinishScene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelReflexScript : MonoBehaviour
{
	public GameObject panel01;
	public Transform panel01T;

	public Vector2 size;
	public Vector2 pos;

	public float realTime = 0;
	public float colourChangeTime;
	
	public float reflex1 = 0;

	public float[] reflexArray;
	
	public bool missed = false;
	public bool earlyTap = false;
	public bool reacted = false;
	
	public int tapCount = 0;
	public int gamesPlayed = 0;
	
	public int maxGames = 3;
	
	public Text topInstruction;

	public Transform background;

	public GameObject interSceneStorage;

	public bool instructionFalseCalled;

	public Text roundInd;
	
	[System.NonSerialized]
	public static bool finishedAverage02;

	public Color[] ColourArray;

	public void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so zero means nothing is saved. In that
		// case the default of 5 is stored, which also overrides the field's initial value of 3.
		if (PlayerPrefs.GetInt ("main04.maxGames") != 0) {
			maxGames = PlayerPrefs.GetInt ("main04.maxGames");
		} 
		else {
			PlayerPrefs.SetInt ("main04.maxGames", 5);
			maxGames = PlayerPrefs.GetInt ("main04.maxGames");
		}


		reflexArray = new float[maxGames];

		interSceneStorage = GameObject.Find ("DataStorage");
		background = GameObject.Find ("background").transform;

		panel01 = GameObject.Find ("panel01");

		panel01.GetComponent<Renderer> ().enabled = false;

		panel01.GetComponent<Renderer> ().material.color = ColourArray[Random.Range(0, ColourArray.Length)];

		// The integer overload of Random.Range excludes its maximum, so the width divisor is 2, 3
		// or 4, while the height divisor is any float in its range.
		size = new Vector2 (Random.Range (2, 5), Random.Range (3.55f, 8.85f));

		pos = new Vector2 (Random.Range (0f, 1f), Random.Range (0f, 1f));

		panel01.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(pos.x, pos.y, 10));


		//set panel scale 
		float height = Camera.main.orthographicSize * 2;
		float width = height * Screen.width / Screen.height;
		Vector3 temp0 = panel01.transform.localScale;
		// Each scale is the visible world extent divided by its divisor. For example, an
		// orthographic size of 5 gives height 10, a 16:9 screen gives width about 17.78, and a
		// divisor of 4 makes the x scale about 4.44.
		temp0.x = width/size.x;
		panel01.transform.localScale = temp0;
		
		temp0 = panel01.transform.localScale;
		temp0.y = height/size.y;
		panel01.transform.localScale = temp0;

		colourChangeTime = Random.Range(1f, 4f);
		
		Vector3 temp1 = background.localScale;
		temp1.x = width + 10;
		background.localScale = temp1;
		
		temp1 = background.localScale;
		temp1.y = height + 10;
		background.localScale = temp1;

		roundInd.text = "0/" + maxGames;
	}

	public void Update()
	{
		realTime += Time.deltaTime;

		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("menuScene");
		}

		// if realTime < colourChangeTime then show black, hide panel01
		if (realTime >= colourChangeTime) {
			panel01.GetComponent<Renderer> ().enabled = true;
			if (!instructionFalseCalled){
				topInstruction.enabled = false;
			}
			instructionFalseCalled = true;
		}
		
		//check if screen is tapped
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;

				tapCount++;
				
				if (realTime >= colourChangeTime) {
					// The hit panel is moved far away so later raycasts in this round cannot hit
					// it again.
					if (Physics.Raycast(ray, out hit) && hit.collider.name == "panel01") {
						panel01.transform.position = new Vector3(500, 500, -100);
						reacted = true;
						reflex1 = realTime - colourChangeTime;
						reflexArray[gamesPlayed] = reflex1;
						topInstruction.text = (reflex1 * 1000).ToString("f2") + "ms";
						LoadLevel();
					}
					else if(Physics.Raycast(ray, out hit) && hit.collider.name != "panel01" && !reacted) {
						topInstruction.enabled = true;
						topInstruction.text = "Missed!";
						missed = true;
						LoadLevel();
					}
				}
				else {
					topInstruction.enabled = true;
					topInstruction.text = "Too Early!";
					earlyTap = true;
					LoadLevel();
				}
			}
		}

		roundInd.text = "" + gamesPlayed + "/" + maxGames;
	}
	
	public void LoadLevel() {
		tapCount = 0;
		
		// Only a hit adds its time to the saved running totals and lengthens the streak. A miss or
		// early tap restarts the streak at zero, and the old reflexArray entries are overwritten
		// as the streak grows again.
		if (!missed && !earlyTap) {
			topInstruction.text += " Again...";

			float TotalSeconds = PlayerPrefs.GetFloat("main04.TotalSeconds");
			TotalSeconds += reflex1;
			PlayerPrefs.SetFloat("main04.TotalSeconds", TotalSeconds);
		
			int TotalGames = PlayerPrefs.GetInt("main04.TotalGames");
			TotalGames += 1;
			PlayerPrefs.SetInt("main04.TotalGames", TotalGames);
		
			gamesPlayed += 1;

		} 
		
		else {
			gamesPlayed = 0;
			missed = false;
			earlyTap = false;
		}
		
		topInstruction.enabled = true;
		
		panel01.GetComponent<Renderer> ().enabled = false;
		
		panel01.GetComponent<Renderer> ().material.color = ColourArray[Random.Range(0, ColourArray.Length)];
		
		size = new Vector2 (Random.Range (2, 5), Random.Range (3.55f, 8.85f));
		
		pos = new Vector2 (Random.Range (0f, 1f), Random.Range (0f, 1f));
		
		panel01.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(pos.x, pos.y, 10));
		
		
		//set panel scale 
		float height = Camera.main.orthographicSize * 2;
		float width = height * Screen.width / Screen.height;
		Vector3 temp0 = panel01.transform.localScale;
		temp0.x = width/size.x;
		panel01.transform.localScale = temp0;
		
		temp0 = panel01.transform.localScale;
		temp0.y = height/size.y;
		panel01.transform.localScale = temp0;

		// Rounds after the first use a shorter delay of 0.1 to 1.2 seconds.
		colourChangeTime = Random.Range(0.1f, 1.2f);
		
		instructionFalseCalled = false;
		
		realTime = 0;

		finishedAverage02 = false;

		if (gamesPlayed >= maxGames) {
			var average = 0f;
			
			for (var i = 0; i <= reflexArray.Length - 1; i++) {
				average = average + reflexArray [i];
			}
			
			// maxGames equals reflexArray.Length. For example, times of 0.25, 0.30 and 0.35 with
			// maxGames 3 average to 0.30.
			average = average/maxGames;

			// DataStorage is kept across the scene load, and the static dataStorage fields carry
			// the scene number and the average to FinishScene.
			DontDestroyOnLoad(interSceneStorage);
			dataStorage.sceneNumber = 4;
			dataStorage.interSceneReflex = average;
			Application.LoadLevel("FinishScene");
		}
		
		//set reacted to false
		reacted = false;
	}
}

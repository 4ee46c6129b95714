/*
 * Runs a single-player colour reaction test over a series of rounds. Start sizes and places a top
 * colour panel, a divider bar and three red, green and blue tiles to fit the screen. After a
 * random delay, Update paints the top panel with a target colour, and each touch is traced by
 * raycast to the tile it hits. A correct tap records the reaction time and counts a round, while a
 * wrong tile, or a tap before the colour appears, restarts the series from zero. LoadLevel resets
 * state for the next round. Once the set number of rounds is reached, Update averages the times,
 * adds them to stored totals and loads the finish scene.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class positionScript : MonoBehaviour {
	public Transform red;
	public Transform green;
	public Transform blue;
	
	public Transform colourSelector;
	public Transform bar;
	
	
	public string[] colours;
	public string selectedColour;
	
	public float colourChangeTime;
	public float realTime;
	public bool earlyTap;
	
	public Text topInstruction;
	public Text roundInd;
	
	public float reflex1;
	public float[] reflexArray;
	
	public int tapCount;
	public int gamesPlayed;
	public bool playedCall;
	public bool reacted;
	public bool wrongColour;
	
	public bool gameEnd;
	public bool gamesPlayedCalled;
	
	public GameObject interSceneStorage;
	public int maxGames;

	
	// Use this for initialization
	//sizes the objects based on their aspect ratio
	public void Start () {
		// GetInt returns 0 for a missing key, so 0 means unset, and a default of 3 rounds is
		// saved.
		if (PlayerPrefs.GetInt ("main02.maxGames") != 0) {
			maxGames = PlayerPrefs.GetInt ("main02.maxGames");
		} else {
			PlayerPrefs.SetInt("main02.maxGames",3);
			maxGames = PlayerPrefs.GetInt ("main02.maxGames");
		}


		// Sized once from maxGames. Each round writes the slot at its own index.
		reflexArray = new float[maxGames];
		//initialise the colours in the array
		colours = new string[3];
		colours[0] = "r";
		colours[1] = "g";
		colours[2] = "b";
		
		// GameObject.Find looks these up by name, so the scene needs active objects with exactly
		// these names; the tap tests below also match collider names against them.
		red = GameObject.Find("red").transform;
		green = GameObject.Find("green").transform;
		blue = GameObject.Find("blue").transform;
		colourSelector = GameObject.Find("colourSelector").transform;
		bar = GameObject.Find("bar").transform;
		
		interSceneStorage = GameObject.Find("DataStorage");	
		
		//scales the objects relative to width and height of the screen
		float height = Camera.main.orthographicSize *2;
		
		float width = height * Screen.width / Screen.height;
		
		// The selector fills the top half of the view. Each tile takes a third of the width and
		// the bottom half, about 5.93 by 5 with the numbers above.
		Vector3 scale = colourSelector.localScale;
		scale.x = width;
		scale.y = height / 2;
		colourSelector.localScale = scale;
		scale = red.localScale;
		scale.x = width / 3;
		scale.y = height / 2;
		red.localScale = scale;
		scale = green.localScale;
		scale.x = width / 3;
		scale.y = height / 2;
		green.localScale = scale;
		scale = blue.localScale;
		scale.x = width / 3;
		scale.y = height / 2;
		blue.localScale = scale;
		scale = bar.localScale;
		// The bar overhangs the width by 10 units and is a hundredth of the height thick, forming
		// a thin divider.
		scale.x = width + 10;
		scale.y = height / 100;
		bar.localScale = scale;
		
		//sets the initial position of objects based on width and height of screen
		colourSelector.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0.75f,10));
		// z is the distance from the camera, so the bar at 9 sits one unit nearer than the
		// selector at 10. Both are centred horizontally, with the selector three quarters of the
		// way up and the bar at the middle.
		bar.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0.5f,9));
		
		//initialises values
		reflex1 = 0;
		tapCount = 0;
		realTime = 0;
		earlyTap = false;
		topInstruction.text = "Wait for Colour...";
		// Font size follows screen width; for example, 1080 pixels gives 145.
		topInstruction.fontSize = (int)(Mathf.Floor(Screen.width*0.135f));
		colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
		selectedColour = colours[Random.Range(0,colours.Length)];
		red.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
		green.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
		blue.GetComponent<Renderer>().material.SetColor("_Color", Color.blue);
		colourChangeTime = Random.Range(1.1f,5);
		// The x values 1/6, 1/2 and 5/6 centre each tile in its third, and y 0.25 centres them in
		// the bottom half.
		red.position = Camera.main.ViewportToWorldPoint(new Vector3(0.1666666f,0.25f,10));
		green.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0.25f,10));
		blue.position = Camera.main.ViewportToWorldPoint(new Vector3(0.833333f,0.25f,10));
		roundInd.color = Color.black;
		roundInd.text = "0/"+maxGames;
	}
	
	// Update is called once per frame
	//makes colourSelector same colour as chosen colour, and gives reflex time
	public void Update () {
		
		realTime += Time.deltaTime;
		
		// Shows the completed rounds of the current series, refreshed every frame.
		roundInd.text = gamesPlayed + "/" + maxGames;

		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("menuScene");
		}

		// The colour is held back after an early tap or a wrong tile until LoadLevel clears those
		// flags.
		if (realTime >= colourChangeTime && earlyTap == false && wrongColour == false) {
			topInstruction.color = Color.white;
			roundInd.color = Color.white;
			
			if (selectedColour == "r") {
				colourSelector.GetComponent<Renderer> ().material.SetColor ("_Color", Color.red);
				topInstruction.text = "Tap Red!";
			}
			
			if (selectedColour == "g") {
				colourSelector.GetComponent<Renderer> ().material.SetColor ("_Color", Color.green);
				topInstruction.text = "Tap Green!";
				
			}
			
			if (selectedColour == "b") {
				colourSelector.GetComponent<Renderer> ().material.SetColor ("_Color", Color.blue);
				topInstruction.text = "Tap Blue!";
			}
			
		}
		
		// gamesPlayedCalled makes the summary, the stored totals and the scene load happen once,
		// rather than on every later frame.
		if (gamesPlayed >= maxGames && !gamesPlayedCalled) {
			gameEnd = true;

		
			float sum = 0;
			// Averages over all slots; for example, 0.3, 0.4 and 0.5 s over three rounds give 0.4
			// s.
			for (int i = 0; i <= reflexArray.Length-1; i++) sum = reflexArray[i] + sum;

				float interSceneReflex = sum / reflexArray.Length;
			
			//prefs stuff
			float totalseconds;
			// GetFloat and GetInt return 0 for missing keys, so the totals start from zero. The
			// stored seconds gain one series average per completed series.
			totalseconds = PlayerPrefs.GetFloat("main02.TotalSeconds");
			totalseconds = totalseconds + interSceneReflex;
			PlayerPrefs.SetFloat("main02.TotalSeconds",totalseconds);		
			
			int totalgames;
			totalgames = PlayerPrefs.GetInt("main02.TotalGames");
			totalgames++;
			PlayerPrefs.SetInt ("main02.TotalGames",totalgames);	
			
			//load finish scene
			DontDestroyOnLoad (interSceneStorage);
			dataStorage.sceneNumber = 2;
			dataStorage.interSceneReflex = interSceneReflex;
			gamesPlayedCalled = true;
			Application.LoadLevel("FinishScene");
			
		}
		
		//raytriggers the colour that is tapped on
		if (Input.touchCount > 0) {
			Ray raycast;
			RaycastHit raycastHit;
			
			// Only the first touch counts, and only on the frame it begins, so holding a finger
			// down does not register again.
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				raycast = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
				raycastHit = new RaycastHit();
				// Every new touch is counted here. A correct tap adds a second count below, so
				// tapCount reaches 2 and the round advances on that same frame.
				tapCount++;
				
				//checks tap on main level
				if (realTime >= colourChangeTime) {
					// Each tile test casts its own ray and compares the hit collider's name with
					// the tile's name.
					if (Physics.Raycast (raycast, out raycastHit) && raycastHit.collider.name == "red") {
						if (selectedColour == "r") {
							// Moves the tile far from its place so it cannot be tapped again this
							// round; LoadLevel puts it back.
							red.transform.position = new Vector3 (500, 500, -100);
							// reacted stops the wrong-colour branches of the later tile tests from
							// firing after a correct tap.
							reacted = true;
							reflex1 = realTime - colourChangeTime;
						}
						if (selectedColour != "r" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							// "null" matches none of r, g or b, so no tap before the delayed
							// LoadLevel can count as correct. Setting gamesPlayed to 0 restarts
							// the series.
							selectedColour = "null";
							Invoke ("LoadLevel",0.5f);
						}
						
					}
					if (Physics.Raycast (raycast, out raycastHit) && raycastHit.collider.name == "green") {
						if (selectedColour == "g") {
							green.transform.position = new Vector3 (500, 500, -100);
							reacted = true;
							reflex1 = realTime - colourChangeTime;
						}
						if (selectedColour != "g" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke ("LoadLevel",0.5f);
						}
					}
					
					if (Physics.Raycast (raycast, out raycastHit) && raycastHit.collider.name == "blue") {
						if (selectedColour == "b") {
							blue.transform.position = new Vector3 (500, 500, -100);
							reacted = true;
							reflex1 = realTime - colourChangeTime;
						}
						if (selectedColour != "b" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke ("LoadLevel",0.5f);
						}
					}
				}
				
				
				//if its done properly -> loadlevel
				if (reflex1 != 0 && gameEnd == false) {
					topInstruction.color = Color.white;
					topInstruction.text = (reflex1*1000).ToString("f0") + "ms";
					
					
					// This is written before the increment, so round n goes into slot n-1; the
					// first round goes into slot 0.
					reflexArray[gamesPlayed] = reflex1;
					
					// playedCall limits the count to one per round, even if more taps arrive
					// before LoadLevel runs.
					if (playedCall == false) {
						gamesPlayed++;
						playedCall = true;
					}
					
					tapCount = tapCount + 1;
				} else if (wrongColour == false && gameEnd == false && realTime < colourChangeTime) {
					earlyTap = true;
					topInstruction.text = "Too Early!";
					gamesPlayed = 0;
					Invoke ("LoadLevel",0.5f);
				}
			}
			
			
			
		}
		
		// Two taps in a round end it even if neither scored, for example two taps on empty space
		// after the colour appeared.
		if (tapCount >= 2) {
			LoadLevel();
		}
		
		
		
	}
	
	//resets the main objects with a new chosen colour
	public void LoadLevel() {
		// Resets the flags, timer and text, moves the tiles back, and picks a new target colour
		// and delay. gamesPlayed is cleared only if the series had ended.
		Debug.Log ("Loaded Level");
		topInstruction.enabled = true;
		topInstruction.color = Color.black;
		roundInd.color = Color.black;
		wrongColour = false;
		reacted = false;
		selectedColour = string.Empty;
		tapCount = 0;
		realTime = 0;
		earlyTap = false;
		topInstruction.text = "Wait for Colour...";
		
		playedCall = false;
		
		if (gameEnd) {
			gameEnd = false;
			gamesPlayed = 0;
		}
		red.position = Camera.main.ViewportToWorldPoint(new Vector3(0.1666666f,0.25f,10));
		green.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0.25f,10));
		blue.position = Camera.main.ViewportToWorldPoint(new Vector3(0.833333f,0.25f,10));
		colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
		// Random.Range with int bounds excludes the upper bound, so each of the three codes can be
		// picked.
		selectedColour = colours[Random.Range(0,colours.Length)];
		red.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
		green.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
		blue.GetComponent<Renderer>().material.SetColor("_Color", Color.blue);
		colourChangeTime = Random.Range(1.1f,5);
		reflex1 = 0;
		
		
	}
}

/*
 * Runs a colour-matching reaction test. A selector panel at the top turns one of six colours after
 * a random delay, and the player must tap the tile of that colour in a 3-by-2 grid below a divider
 * bar. Start reads the round count from PlayerPrefs, sizes and places every object against the
 * camera's visible area, and picks the first colour. Update reveals the colour, sorts each new
 * touch and ends the session. LoadLevel resets the shared flags, tiles and timer for the next
 * round. Wrong or early taps reset gamesPlayed to zero, and after maxGames correct rounds the
 * average goes to dataStorage before FinishScene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class positionScript_main03 : MonoBehaviour
{
	public Transform red;
	public Transform green;
	public Transform blue;
	public Transform cyan;
	public Transform magenta;
	public Transform yellow;

	public GameObject roundInd;

	public Transform colourSelector;
	public Transform bar;

	public string[] colours;

	public string selectedColour;

	public float colourChangeTime;
	public float realTime;

	public bool earlyTap;

	public Text topInstruction;
	public Text averageNumber;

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

	public void Start()
	{
		// A zero from PlayerPrefs.GetInt means the key is missing, so the default of 3 is saved
		// first.
		if (PlayerPrefs.GetInt ("main03.maxGames") != 0) {
			maxGames = PlayerPrefs.GetInt ("main03.maxGames");
		} 
		else {
			PlayerPrefs.SetInt ("main03.maxGames", 3);
			maxGames = PlayerPrefs.GetInt ("main03.maxGames");
		}
		((Text)roundInd.GetComponent (typeof(Text))).text = ("0/" + maxGames);

		reflexArray = new float[maxGames];

		// These are one-letter codes for the six tiles; selectedColour holds one of them and
		// Update compares against them.
		colours = new string[6];
		colours [0] = "r";
		colours [1] = "g";
		colours [2] = "b";
		colours [3] = "c";
		colours [4] = "m";
		colours [5] = "y";

		interSceneStorage = GameObject.Find ("DataStorage");

		red = GameObject.Find("red").transform;
		green = GameObject.Find("green").transform;
		blue = GameObject.Find("blue").transform;
		cyan = GameObject.Find("cyan").transform;
		magenta = GameObject.Find("magenta").transform;
		yellow = GameObject.Find("yellow").transform;

		colourSelector = GameObject.Find ("colourSelector").transform;

		bar = GameObject.Find ("bar").transform;

		//starts here
		float height = Camera.main.orthographicSize * 2;
		// The visible world height is twice the orthographic size, and the width follows the
		// screen aspect ratio. The selector fills the full width and half the height, and each
		// tile is a third of the width and a quarter of the height.
		float width = height * Screen.width / Screen.height;

		//colourSelector
		Vector3 temp0 = colourSelector.localScale;
		temp0.x = width;
		colourSelector.localScale = temp0;
		
		temp0 = colourSelector.localScale;
		temp0.y = height/2;
		colourSelector.localScale = temp0;
		
		//red
		Vector3 temp1 = red.localScale;
		temp1.x = width/3;
		red.localScale = temp1;
		
		temp1 = red.localScale;
		temp1.y = height/4;
		red.localScale = temp1;
		
		//green
		Vector3 temp2 = green.localScale;
		temp2.x = width/3;
		green.localScale = temp2;
		
		temp2 = green.localScale;
		temp2.y = height/4;
		green.localScale = temp2;
		
		//blue
		Vector3 temp3 = blue.localScale;
		temp3.x = width/3;
		blue.localScale = temp3;
		
		temp3 = blue.localScale;
		temp3.y = height/4;
		blue.localScale = temp3;
		
		//cyan
		Vector3 temp4 = cyan.localScale;
		temp4.x = width/3;
		cyan.localScale = temp4;
		
		temp4 = cyan.localScale;
		temp4.y = height/4;
		cyan.localScale = temp4;
		
		//magenta
		Vector3 temp5 = magenta.localScale;
		temp5.x = width/3;
		magenta.localScale = temp5;
		
		temp5 = magenta.localScale;
		temp5.y = height/4;
		magenta.localScale = temp5;
		
		//yellow
		Vector3 temp6 = yellow.localScale;
		temp6.x = width/3;
		yellow.localScale = temp6;
		
		temp6 = yellow.localScale;
		temp6.y = height/4;
		yellow.localScale = temp6;

		//bar		
		Vector3 temp7 = bar.localScale;
		// The bar is 10 units wider than the view and a hundredth of its height thick.
		temp7.x = width + 10;
		bar.localScale = temp7;
		
		temp7 = bar.localScale;

		temp7.y = height/100;

		bar.localScale = temp7;



		// The selector is centred in the upper half. The bar sits on the midline at depth 9, one
		// unit nearer the camera than the other objects at 10.
		colourSelector.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.75f, 10));

		bar.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 9));
		
		reflex1 = 0;

		tapCount = 0;

		realTime = 0;

		earlyTap = false;

		topInstruction.text = "Wait for Colour...";

		// White is the waiting colour; the chosen colour appears only once realTime reaches
		// colourChangeTime.
		colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.white);

		selectedColour = colours[Random.Range(0, colours.Length)];
		
		red.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
		green.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
		blue.GetComponent<Renderer>().material.SetColor("_Color", Color.blue);
		cyan.GetComponent<Renderer>().material.SetColor("_Color", Color.cyan);
		magenta.GetComponent<Renderer>().material.SetColor("_Color", Color.magenta);
		yellow.GetComponent<Renderer>().material.SetColor("_Color", Color.yellow);
		
		// Every round's reveal delay is 1.1 to 5 seconds.
		colourChangeTime = Random.Range(1.1f, 5.0f);
		
		//position tap zones
		red.position = Camera.main.ViewportToWorldPoint (new Vector3(0.1666666f, 0.375f, 10));
		// Centres at viewport x 1/6, 1/2 and 5/6 split the width into three equal columns. Centres
		// at y 0.375 and 0.125 stack two rows of quarter-height tiles in the lower half.
		green.position = Camera.main.ViewportToWorldPoint (new Vector3(0.5f, 0.375f, 10));
		blue.position = Camera.main.ViewportToWorldPoint (new Vector3(0.833333f, 0.375f, 10));
		
		cyan.position = Camera.main.ViewportToWorldPoint (new Vector3(0.1666666f, 0.125f, 10));
		magenta.position = Camera.main.ViewportToWorldPoint (new Vector3(0.5f, 0.125f, 10));
		yellow.position = Camera.main.ViewportToWorldPoint (new Vector3(0.833333f, 0.125f, 10));
	}

	public void Update()
	{
		realTime = realTime + Time.deltaTime;

		((Text)roundInd.GetComponent (typeof(Text))).text = ("" + gamesPlayed + "/" + maxGames);

		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("menuScene");
		}

		//if realTime < colourChangeTime then show black, hide colourSelector
		if ((realTime >= colourChangeTime) && !earlyTap && !wrongColour) {
			// This block runs on every frame after the delay, not just once. It is skipped after
			// an early or wrong tap, so the selector stays white until LoadLevel runs.
			topInstruction.color = Color.white;
			((Graphic)roundInd.GetComponent (typeof(Text))).color = Color.white;
			if (selectedColour == "r") {
				colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
				topInstruction.text = "Tap Red!";
			}
			if (selectedColour == "g") {
				colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
				topInstruction.text = "Tap Green!";
			}
			if (selectedColour == "b") {
				colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.blue);
				topInstruction.text = "Tap Blue!";
			}
			if (selectedColour == "c") {
				colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.cyan);
				topInstruction.text = "Tap Cyan!";
			}
			if (selectedColour == "m") {
				colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.magenta);
				topInstruction.text = "Tap Magenta!";
			}
			if (selectedColour == "y") {
				colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.yellow);
				topInstruction.text = "Tap Yellow!";
			}
		}

		// gamesPlayedCalled stops this block from repeating. Because this check runs before tap
		// handling, a round that brings gamesPlayed to maxGames ends the session on the following
		// frame.
		if (gamesPlayed >= maxGames && !gamesPlayedCalled) {
			gameEnd = true;
			float average = 0;
			
			for (var i = 0; i <= reflexArray.Length - 1; i++) {
				average = reflexArray [i] + average;
			}
			
			// reflexArray.Length equals maxGames, so times of 0.40, 0.50 and 0.60 average to 0.50.
			// Only this session average, not each reaction, is added to the saved running total.
			average = average/reflexArray.Length;

			float TotalSeconds = PlayerPrefs.GetFloat("main03.TotalSeconds");
			TotalSeconds += average;
			PlayerPrefs.SetFloat("main03.TotalSeconds", TotalSeconds);
			
			int TotalGames = PlayerPrefs.GetInt("main03.TotalGames");
			TotalGames += 1;
			PlayerPrefs.SetInt("main03.TotalGames", TotalGames);

			// DataStorage survives the scene load, and the static dataStorage fields carry scene
			// number 3 and the average.
			DontDestroyOnLoad(interSceneStorage);
			dataStorage.sceneNumber = 3;
			dataStorage.interSceneReflex = average;

			gamesPlayedCalled = true;
			Application.LoadLevel("FinishScene");
		}
		
		//check if screen is tapped
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;
				
				// Every new touch counts here, and Update calls LoadLevel once the count reaches
				// 2.
				tapCount = tapCount + 1;

				if (realTime >= colourChangeTime){
					//red
					if(Physics.Raycast(ray, out hit) && hit.collider.name == "red") {
						// The six blocks differ only in tile name and code. A correct tile is
						// moved far off-screen so it cannot be hit again this round, and reflex1
						// becomes the time since the reveal.
						if (selectedColour == "r") {
							red.transform.position = new Vector3(500, 500, -100);
							reacted = true;
							reflex1 = (realTime - colourChangeTime);
						}
						//else if not wait until it absolutely has to move (at half a second) assuming they missclick or something
						if (selectedColour != "r" && !reacted) {
							// A wrong tile tapped before any correct one resets the streak and
							// schedules LoadLevel for 0.5 seconds later. The reacted flag stops a
							// stray tap from cancelling a hit already made.
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke("LoadLevel", 0.5f);
						}
					}
					
					//green
					if(Physics.Raycast(ray, out hit) && hit.collider.name == "green") {
						if (selectedColour == "g") {
							green.transform.position = new Vector3(500, 500, -100);
							reacted = true;
							reflex1 = (realTime - colourChangeTime);
						}
						
						if (selectedColour != "g" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke("LoadLevel", 0.5f);
						}
					}
					
					//blue
					if(Physics.Raycast(ray, out hit) && hit.collider.name == "blue") {
						if (selectedColour == "b") {
							blue.transform.position = new Vector3(500, 500, -100);
							reacted = true;
							reflex1 = (realTime - colourChangeTime);
						}
						if (selectedColour != "b" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke("LoadLevel", 0.5f);
						}
					}
					
					//cyan
					if(Physics.Raycast(ray, out hit) && hit.collider.name == "cyan") {
						if (selectedColour == "c") {
							cyan.transform.position = new Vector3(500, 500, -100);
							reacted = true;
							reflex1 = (realTime - colourChangeTime);
						}
						if (selectedColour != "c" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke("LoadLevel", 0.5f);
						}
					}
					
					//magenta
					if(Physics.Raycast(ray, out hit) && hit.collider.name == "magenta") {
						if (selectedColour == "m") {
							magenta.transform.position = new Vector3(500, 500, -100);
							reacted = true;
							reflex1 = (realTime - colourChangeTime);
						}
						if (selectedColour != "m" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke("LoadLevel", 0.5f);
						}
					}
					
					//yellow
					if(Physics.Raycast(ray, out hit) && hit.collider.name == "yellow") {
						if (selectedColour == "y") {
							yellow.transform.position = new Vector3(500, 500, -100);
							reacted = true;
							reflex1 = (realTime - colourChangeTime);
						}
						if (selectedColour != "y" && !reacted) {
							topInstruction.text = "Wrong Colour!";
							wrongColour = true;
							gamesPlayed = 0;
							selectedColour = "null";
							Invoke("LoadLevel", 0.5f);
						}
					}
				}

				// reflex1 stays 0 until a correct tile is hit; only a tap before the colour lands in
				// the early-tap branch.
				if ((reflex1 != 0) && (!gameEnd)) {
					topInstruction.color = Color.white;
					topInstruction.text = (reflex1 * 1000f).ToString("f0") + "ms";
					reflexArray[gamesPlayed] = reflex1;

					// playedCall limits the streak increment to once per round.
					if (!playedCall){
						gamesPlayed = gamesPlayed + 1;
						playedCall = true;
					}

					// This second increment, added to the one for the touch itself, brings
					// tapCount to 2 in the same frame. As a result, a correct tap starts the next
					// round at the end of this Update.
					tapCount = tapCount + 1;
				}
				else if (!wrongColour && !gameEnd && realTime < colourChangeTime){
					// This branch is reached only before the reveal. The streak resets and the
					// next round starts after 0.5 seconds.
					earlyTap = true;
					topInstruction.text = "Too Early!";
					gamesPlayed = 0;
					Invoke("LoadLevel", 0.5f);
				}
			}
		}
		
		// Besides a correct tap, this also fires after two taps that gave no result. For example,
		// two taps after the reveal that hit no tile start a new round without changing
		// gamesPlayed.
		if (tapCount >= 2) {
			LoadLevel();
		}
	}
	
	public void LoadLevel(){
		// Text is black while waiting, and Update switches it to white at the reveal.
		topInstruction.color = Color.black;
		((Graphic)roundInd.GetComponent (typeof(Text))).color = Color.black;

		wrongColour = false;

		reacted = false;

		selectedColour = "";

		tapCount = 0;

		realTime = 0;

		earlyTap = false;

		topInstruction.text = "Wait for Colour...";

		playedCall = false;

		if (gameEnd) {
			gameEnd = false;
			gamesPlayed = 0;
		}

		//position tap zones
		red.position = Camera.main.ViewportToWorldPoint (new Vector3(0.1666666f, 0.375f, 10));
		// The tiles return to their grid positions, which brings back any tile moved off-screen by
		// a correct tap.
		green.position = Camera.main.ViewportToWorldPoint (new Vector3(0.5f, 0.375f, 10));
		blue.position = Camera.main.ViewportToWorldPoint (new Vector3(0.833333f, 0.375f, 10));
		
		cyan.position = Camera.main.ViewportToWorldPoint (new Vector3(0.1666666f, 0.125f, 10));
		magenta.position = Camera.main.ViewportToWorldPoint (new Vector3(0.5f, 0.125f, 10));
		yellow.position = Camera.main.ViewportToWorldPoint (new Vector3(0.833333f, 0.125f, 10));
		
		colourSelector.GetComponent<Renderer>().material.SetColor("_Color", Color.white);
		
		// The next target is drawn here. playedCall was cleared above, so the new round can add to
		// gamesPlayed.
		selectedColour = colours[Random.Range(0, colours.Length)];
		
		red.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
		green.GetComponent<Renderer>().material.SetColor("_Color", Color.green);
		blue.GetComponent<Renderer>().material.SetColor("_Color", Color.blue);
		
		colourChangeTime = Random.Range(1.1f, 5.0f);
		
		// Clearing reflex1 stops the next round's first touch from recording the previous round's
		// time again.
		reflex1 = 0;
	}
}

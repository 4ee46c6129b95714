/*
 * Runs a two-player colour reaction duel over a fixed number of rounds. Each round starts black,
 * and after a random delay the middle image fills with one of three colours. P1 and P2 are wired
 * to buttons and store each player's pick, and Update compares that pick with the shown colour
 * every frame. A correct pick records the round's reaction time and re-averages that player's
 * score, while a wrong or early pick adds a time penalty and shows a warning. Once one player is
 * correct and the other is correct or has failed, or both fail, LoadLevel resets the round, and
 * after the last round it shows who won.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class main06Script : MonoBehaviour {
	public GameObject background;
	public Text p1_scoreText;
	public float p1_score;
	public Text p2_scoreText;
	public float p2_score;
	public int currentGame;
	public int maxGames;
	public Text roundText;
	public Text p1_winText;
	public Text p2_winText;

	public Color[] colours;
	public int selectedColour;
	public float realTime;
	public float p1_reflex1;
	public float p2_reflex1;
	public float[] p1_reflexArray;
	public float[] p2_reflexArray;
	public bool p1_correct;
	public bool p2_correct;
	public int p1_colour;
	public int p2_colour;
	
	public float colourChangeTime;
	public GameObject middle;
	public GameObject selectedObject;

	public bool p1_failed;
	public bool p2_failed;

	public float penaltyAmount = 0.25f;

	public bool gameEnd;

	private bool failedCalled;


	
	// Use this for initialization
	public void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so 0 is treated as unset, and the
		// default of 8 rounds is saved and used.
		if (PlayerPrefs.GetInt ("main06.maxGames") != 0) {
			maxGames = PlayerPrefs.GetInt ("main06.maxGames");
		} else {
			PlayerPrefs.SetInt("main06.maxGames",8);
			maxGames = PlayerPrefs.GetInt ("main06.maxGames");
		}



		// Same pattern as above. The default of 750 ms becomes a penalty of 0.75 seconds, which
		// replaces the field's initial value.
		if (PlayerPrefs.GetFloat ("main06.penalty") != 0) {
			// The stored value is in milliseconds and is divided by 1000 to get seconds.
			penaltyAmount = PlayerPrefs.GetFloat ("main06.penalty")/1000;
		} else {
			PlayerPrefs.SetFloat("main06.penalty",750);
			penaltyAmount = PlayerPrefs.GetFloat ("main06.penalty")/1000;
		}

		//initialises the colours in the array
		colours = new Color[3];
		// The index order matters: the buttons pass 0, 1 or 2 through P1 and P2, and those numbers
		// are compared directly with selectedColour.
		colours[0] = Color.red;
		colours[1] = Color.green;
		colours[2] = Color.blue;
		//selects a random colour
		selectedColour = Random.Range (0,3);
		//selects a random amount of time to switch the colours over again 
		colourChangeTime = Random.Range(1.1f,5);

		//disables the colour change for the player
		p1_colour = 10;
		// 10 marks "no pick pending". Every check below tests for exactly 10.
		p2_colour = 10;

		// One slot per round. Slots for rounds not yet played stay 0.
		p1_reflexArray = new float[maxGames];
		p2_reflexArray = new float[maxGames];

		gameEnd = false;
		
	}
	
	// Update is called once per frame
	//checks if the player has tapped, checks for correct colour and makes time 
	public void Update () {
		// Seconds since the round began; LoadLevel resets it to 0.
		realTime += Time.deltaTime;

		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("menuScene");
		}

		// Example: with colourChangeTime 2.3, the colour appears on the first frame where realTime
		// reaches 2.3, and it stays until LoadLevel paints the image black again.
		if (realTime >= colourChangeTime && !gameEnd) {
			middle.GetComponent<Image>().color = colours[selectedColour];
			
			if (p1_colour == selectedColour) {
				// Reaction is measured from the scheduled change time. For example, a pick seen at
				// realTime 2.75 with colourChangeTime 2.3 gives 0.45 s.
				p1_reflex1 = realTime - colourChangeTime;
				p1_colour = 10;
				p1_correct = true;

				// currentGame starts at 1, its value in the Inspector, so round 1 goes into slot 0.
				p1_reflexArray[currentGame-1] = p1_reflex1;
				
				float p1_reflexSum = 0;
				
				for (int i = 0; i <= p1_reflexArray.Length-1; i++) {
					p1_reflexSum += p1_reflexArray [i];
					// After the last pass, the score is the sum of every slot divided by the
					// rounds so far. For example, slots of 0.4 and 0.5 in round 2 give 0.45 s, and
					// empty slots add nothing.
					p1_score = p1_reflexSum / (currentGame);
				}
			}
			
			if (p2_colour == selectedColour) {
				p2_reflex1 = realTime - colourChangeTime;
				p2_colour = 10;
				p2_correct = true;

				p2_reflexArray[currentGame-1] = p2_reflex1;
				
				float p2_reflexSum = 0;
				
				for (int i = 0; i <= p2_reflexArray.Length-1; i++) {
					p2_reflexSum += p2_reflexArray [i];
					p2_score = p2_reflexSum / (currentGame);
				}
			}

			// This runs after the correct-pick check, which has already set a correct pick back to
			// 10, so only a mismatched pick reaches this branch.
			if (p1_colour != selectedColour && p1_colour != 10) {
				p1_colour = 10;
				
				GameObject.Find ("p1_early").GetComponent<Image>().enabled = true;
				GameObject.Find ("p1_earlyText").GetComponent<Text>().enabled = true;
				GameObject.Find ("p1_earlyText").GetComponent<Text>().text = "Wrong Colour!";
				GameObject.Find ("p1_earlyText_penalty").GetComponent<Text>().enabled = true;
				// Example: a 0.75 s penalty is shown as "750.00ms penalty".
				GameObject.Find ("p1_earlyText_penalty").GetComponent<Text>().text = ((penaltyAmount*1000).ToString("F2")+"ms penalty");

				p1_score += penaltyAmount;
				p1_failed = true;
				

			}
			
			if (p2_colour != selectedColour && p2_colour != 10) {

				GameObject.Find ("p2_early").GetComponent<Image>().enabled = true;
				GameObject.Find ("p2_earlyText").GetComponent<Text>().enabled = true;
				GameObject.Find ("p2_earlyText").GetComponent<Text>().text = "Wrong Colour!";
				GameObject.Find ("p2_earlyText_penalty").GetComponent<Text>().enabled = true;
				GameObject.Find ("p2_earlyText_penalty").GetComponent<Text>().text = ((penaltyAmount*1000).ToString("F2")+"ms penalty");

				p2_colour = 10;
				p2_score += penaltyAmount;
				p2_failed = true;


			}
			
		}

		//if any players false start
		if (realTime < colourChangeTime) {

			// Before the colour appears, any pending pick counts as a false start, whatever colour
			// was chosen.
			if (p1_colour != 10) {
				GameObject.Find ("p1_early").GetComponent<Image>().enabled = true;
				GameObject.Find ("p1_earlyText").GetComponent<Text>().enabled = true;
				GameObject.Find ("p1_earlyText_penalty").GetComponent<Text>().enabled = true;
				GameObject.Find ("p1_earlyText_penalty").GetComponent<Text>().text = ((penaltyAmount*1000).ToString("F2")+"ms penalty");

				p1_failed = true;
				p1_colour = 10;
				p1_score += penaltyAmount;
			}

			if (p2_colour != 10) {
				GameObject.Find ("p2_early").GetComponent<Image>().enabled = true;
				GameObject.Find ("p2_earlyText").GetComponent<Text>().enabled = true;
				GameObject.Find ("p2_earlyText_penalty").GetComponent<Text>().enabled = true;
				GameObject.Find ("p2_earlyText_penalty").GetComponent<Text>().text = ((penaltyAmount*1000).ToString("F2")+"ms penalty");


				p2_failed = true;
				p2_score += penaltyAmount;
				p2_colour = 10;
			}
		}

		//check for false start
		if (p1_failed && p2_failed && !failedCalled) {
			// failedCalled stops this block from scheduling another delayed reset on every frame
			// during the one-second wait. Invoke calls LoadLevel by its name as a string, so
			// renaming that method would break the delayed reset.
			p1_colour = 10;
			p2_colour = 10;
			failedCalled = true;
			//wait then switches the level
			Invoke ("LoadLevel",1);
		}

		// && binds tighter than ||, so the round ends once one player is correct and the other is
		// correct or has failed. A round where only one player has failed waits for the other.
		if (p1_correct && p2_correct || p1_correct && p2_failed || p1_failed && p2_correct) {
			//change colours back
			LoadLevel();
		}
		
		// Scores are kept in seconds and shown in milliseconds with two decimals.
		p1_scoreText.text = "Reaction: " + (p1_score*1000).ToString("F2");
		p2_scoreText.text = "Reaction: " + (p2_score*1000).ToString("F2");
		roundText.text = "Round: " + currentGame + "/" + maxGames;
		
	}

	//called everytime level changed
	public void LoadLevel(){
		// Resets every per-round flag and the timer, then advances currentGame. This runs directly
		// when a round ends, and through Invoke after both players fail.
		p1_correct = false;
		p2_correct = false;

		p1_failed = false;
		p2_failed = false;
		failedCalled = false;
		realTime = 0;
		middle.GetComponent<Image> ().color = Color.black;
		currentGame++;

		//randomise colour picked
		selectedColour = Random.Range (0,3);
		// The int overload of Random.Range above excludes its upper bound, so it gives 0, 1 or 2;
		// this float overload gives a delay between 1.1 and 5 seconds.
		colourChangeTime = Random.Range (1.1f,5);

		//allow the capacity to change colour
		p1_colour = 10;
		p2_colour = 10;

		// Hides the warning panels left from the previous round. They are shown again below if the
		// match has ended.
		GameObject.Find ("p1_early").GetComponent<Image> ().enabled = false;
		GameObject.Find ("p1_earlyText").GetComponent<Text> ().enabled = false;
		GameObject.Find ("p2_early").GetComponent<Image> ().enabled = false;
		GameObject.Find ("p2_earlyText").GetComponent<Text> ().enabled = false;
		GameObject.Find ("p1_earlyText_penalty").GetComponent<Text>().enabled = false;
		GameObject.Find ("p2_earlyText_penalty").GetComponent<Text>().enabled = false;


		// Example: with 8 rounds, finishing round 8 makes currentGame 9. It is set back to 8, so
		// the round text reads 8/8 and the array index currentGame-1 stays in range.
		if (currentGame > maxGames) {
			GameObject.Find ("p1_early").GetComponent<Image> ().enabled = true;
			GameObject.Find ("p1_earlyText").GetComponent<Text> ().enabled = true;
			GameObject.Find ("p2_early").GetComponent<Image> ().enabled = true;
			GameObject.Find ("p2_earlyText").GetComponent<Text> ().enabled = true;
			currentGame = maxGames;

			// Scores are average reaction times, so the lower score wins: if P2's score is higher,
			// P1's panel shows the win.
			if (p2_score > p1_score) {
				GameObject.Find ("p1_earlyText").GetComponent<Text> ().text = "You Win!";
				GameObject.Find ("p2_earlyText").GetComponent<Text> ().text = "You Loose!";
			}
			if (p2_score < p1_score) {
				GameObject.Find ("p1_earlyText").GetComponent<Text> ().text = "You Loose!";
				GameObject.Find ("p2_earlyText").GetComponent<Text> ().text = "You Win!";
			}
			if (p1_score == p2_score) {
				GameObject.Find ("p1_earlyText").GetComponent     <Text> ().text = "You Tied, play again to decide winner!";
				GameObject.Find ("p2_earlyText").GetComponent <Text> ().text = "You Tied, play again to decide winner!";
			}
			// gameEnd stops the colour from appearing again, so no further rounds are scored.
			gameEnd = true;
		}

	}

	//passes players choice
	public void P1(string colour){
		// int.Parse throws on text that is not a whole number. The button is expected to pass "0",
		// "1" or "2" to match the colours array.
		p1_colour = int.Parse (colour);
	}
	public void P2(string colour){
		p2_colour = int.Parse (colour);
	}

	//back to main menu
	public void Home(){
		Application.LoadLevel ("menuScene");
	}

	//restart the level
	public void Retry(){
		
		// Reloads the current scene by index, so every field returns to its scene value and Start
		// runs again.
		Application.LoadLevel(Application.loadedLevel);
	}
}

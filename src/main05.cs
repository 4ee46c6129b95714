using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.
 
 [System.Serializable]
public class main05 : MonoBehaviour {
	
	public Transform background;
	public Transform quad;
	public int quadAmount;
	
	public bool called = false;
	
	public float height;
	public float width;
	
	public static string selectedTile;
	public string[] randomSide;
	public static GameObject[] RQuadArray;
	public static GameObject[] LQuadArray;
	public static string selectedQuad;
	
	public static float realTime;
	public static float showTime;
	public static float[] callTimeArray;
	public static float[] tapTimeArray;
	
	public static int gameNumber;
	public static int maxGameNumber;
	
	public Text gamesPlayedText;
	
	public static bool finished;
	
	public static bool readyToTap;
	
	public GameObject interSceneStorage;
	
	public bool bar;
	
	// Use this for initialization
	public virtual void Start () {
		
		
		if(PlayerPrefs.GetInt("main05.maxGames") != 0){
			// A stored count gets one added, since the array sizes below drop one.
			maxGameNumber = PlayerPrefs.GetInt("main05.maxGames") + 1;
		}
		else{
			// The 6 default is raised by one too, so the default run plays as many games as a
			// stored 6.
			PlayerPrefs.SetInt("main05.maxGames",6);
			maxGameNumber = PlayerPrefs.GetInt("main05.maxGames") + 1;
		}
		
		if(PlayerPrefs.GetInt("main05.tiles") != 0){
			quadAmount = PlayerPrefs.GetInt("main05.tiles");
		}
		else{
			// The tile count must be even; InitializeTiles sends an odd count back to the menu.
			PlayerPrefs.SetInt("main05.tiles",10);
			quadAmount = PlayerPrefs.GetInt("main05.tiles");
		}
		
		interSceneStorage = GameObject.Find ("DataStorage");
		
		gameNumber = 1;
		// Half the tiles go on each side, so 10 tiles give 5 per side.
		RQuadArray = new GameObject[quadAmount / 2];
		LQuadArray = new GameObject[quadAmount / 2];
		
		//The first game happens before this script is reran, which is why we
		//need one less element in these array to start with.
		callTimeArray = new float[maxGameNumber-1]; 
		tapTimeArray = new float[maxGameNumber-1];
		
		background = GameObject.Find ("background").transform;
		height = Camera.main.orthographicSize * 2.0f;
		// Visible world width from the orthographic height and the screen aspect, e.g. height 10
		// at 16:9 gives about 17.8.
		width = height * Screen.width / Screen.height;
		
		//Scale background to fit exact screen
		Vector3 backgroundScale = background.localScale;
		backgroundScale.x = width;
		background.localScale = backgroundScale;
		backgroundScale = background.localScale;
		backgroundScale.y = height;
		background.localScale = backgroundScale;
		
		Vector3 bottomRightPos;
		bottomRightPos = Camera.main.ScreenToWorldPoint(
			new Vector3(Camera.main.pixelWidth/2, Camera.main.pixelHeight/2, 15)); 
			// <- Last parameter is z value so background is behind. Check here first if object not visable.
	
		background.transform.position = bottomRightPos; // Move background to the center of screen
		
		randomSide = new string[2];
		randomSide[0] = "L";
		randomSide[1] = "R";
		
		selectedQuad = string.Empty; //Clear the string
		
		InitializeTiles();
		
		//Generate a random int to indicate when tile will appear. Not too early, not too late.
		showTime = Random.Range(0.1f,2);
		callTimeArray[0] = showTime; //First game happens once then this script reruns
		// The delay runs 0.1 to 2 s, so the player can't time the tap.
		Invoke("SelectRandomTile",showTime);
    }
	
	
	// Update is called once per frame
	public virtual void Update () {
		
		
		// Static and never reset here, so the clock carries over from the previous visit to the
		// scene.
		realTime += Time.deltaTime;
		
		//checkGameFinish
		if (gameNumber >= maxGameNumber){
			finished = true;
			float averageReflex = 0;
			for(int i = 0; i < testScript_Main05.reactionArray.Length; i++){
				averageReflex += testScript_Main05.reactionArray[i];
			}
			// An empty reactionArray gives a division by zero, which is NaN for floats.
			averageReflex = averageReflex / testScript_Main05.reactionArray.Length;
			
			float totalSeconds = PlayerPrefs.GetFloat("main05.TotalSeconds");
			int totalGames = PlayerPrefs.GetInt("main05.TotalGames");
			
			totalSeconds += averageReflex;
			totalGames++;
			
			PlayerPrefs.SetFloat("main05.TotalSeconds", totalSeconds);
			PlayerPrefs.SetInt("main05.TotalGames", totalGames);
			
			Object.DontDestroyOnLoad(interSceneStorage);
			dataStorage.sceneNumber = 5;
			dataStorage.interSceneReflex = averageReflex;
			
			Application.LoadLevel("FinishScene");
		}
		
		GamesPlayedText();
        
	}
	
	public virtual void SelectRandomTile(){ 
		// This happens before the called check, so a call with no tiles set up still records the
		// time.
		callTimeArray[gameNumber - 1] = realTime; //taking realTime at the moment of call
		if(called){
			// Random.Range with ints leaves out the top value, giving 1 to quadAmount/2 to match
			// names LQuad1..n and RQuad1..n.
			int i = Random.Range(1,quadAmount/2 + 1);
			string s = randomSide[Random.Range(0, randomSide.Length)];
			selectedTile = s + "Quad" + i; 
			// The tile is looked up by name, so names made in InitializeTiles must stay
			// "LQuad"/"RQuad" plus a 1-based index.
			GameObject quadGO = GameObject.Find(selectedTile);
			quadGO.GetComponent<Renderer>().material.color = Color.white;
			
			readyToTap = true;
		}
	}
	
	public virtual void InitializeTiles(){
		//Code only runs if this is a clean entry into the scene or being called with a valid tile number.
		testScript_Main05 tS; //reference to script testScript
		int remainder = quadAmount % 2;
		// Builds tiles only once per script instance, and only when the tiles split evenly between
		// the sides.
		if (remainder == 0 && !called){
			for(int i = 1; i <= quadAmount / 2; i++){
				//Add two instances of the prefab quad, one for each side, L for left ( LQuad n ) and R for right ( RQuad n)
				Transform RQuadGO;
				RQuadGO = Object.Instantiate (quad, new Vector3(1,1,1), Quaternion.identity) as Transform;
				
				//Determine scale
				Vector3 RQuadScale = RQuadGO.localScale;
				RQuadScale.x = width/2; //width = visible screen, screen visible from -width to width
				RQuadGO.localScale = RQuadScale;
				float height;
				// The quadAmount/2f float division avoids truncation: height 10 with 10 tiles
				// gives 2 per tile.
				height = this.height/(quadAmount/2f); //how tall should single quad be
				RQuadScale = RQuadGO.localScale;
				RQuadScale.y = height; //set scale height
				RQuadGO.localScale = RQuadScale;
				
				//Determine position vector
				RQuadGO.transform.position = Camera.main.ScreenToWorldPoint( //set screen vector to world vector
					new Vector3(Camera.main.pixelWidth/4*3, Camera.main.pixelHeight/(quadAmount/2)*i, 4));
				float yPos = RQuadGO.transform.position.y - RQuadGO.localScale.y/2;
				Vector3 RQuadPos = RQuadGO.transform.position;
				RQuadPos.y = yPos;
				RQuadGO.transform.position = RQuadPos;

				
				RQuadGO.name = "RQuad" + i;
				
				tS = RQuadGO.GetComponent(typeof(testScript_Main05)) as testScript_Main05;
				// A 0-based index into the side arrays, one below the 1-based number in the name.
				tS.arrayIndex = i -1;
				tS.leftSide = false;
				
				RQuadArray[i-1] = RQuadGO.gameObject;
				
				
				Transform LQuadGO;
			
				LQuadGO = Object.Instantiate (quad, new Vector3(1,1,1), Quaternion.identity) as Transform;
				
				//Determine scale
				Vector3 LQuadScale = LQuadGO.localScale;
				LQuadScale.x = width/2;
				LQuadGO.localScale = LQuadScale;
				
				float height2;
				height2 = this.height/(quadAmount/2f);
				LQuadScale = LQuadGO.localScale;
				LQuadScale.y = height2;
				LQuadGO.localScale = LQuadScale;
				
				//Determine position vector
				LQuadGO.transform.position = Camera.main.ScreenToWorldPoint( //set screen vector to world vector
					new Vector3(Camera.main.pixelWidth/4, Camera.main.pixelHeight/(quadAmount/2)*i, 4));
				float yPos2 = LQuadGO.transform.position.y - LQuadGO.localScale.y/2;
				Vector3 LQuadPos = LQuadGO.transform.position;
				LQuadPos.y = yPos2;
				LQuadGO.transform.position = LQuadPos;
					
				LQuadGO.name = "LQuad" + i;
				
				LQuadArray[i-1] = LQuadGO.gameObject;
				
				tS = LQuadGO.GetComponent(typeof(testScript_Main05)) as testScript_Main05;
				tS.arrayIndex = i -1;
				tS.leftSide = true;
				
				
			}
			
			
			called = true;
			
			if(bar==true){
				//vertical dividers 
				Transform divider;
				
				// Three dividers at x = 0, half and full pixel width give the two edges and the
				// centre line.
				for(int i =0; i < 3; i++){
				divider = Object.Instantiate (quad, new Vector3(1,1,1), Quaternion.identity) as Transform;
				divider.transform.position = Camera.main.ScreenToWorldPoint( //Place in center
					new Vector3(Camera.main.pixelWidth/2*i, Camera.main.pixelHeight/2, 2)); 

				divider.GetComponent<Renderer>().material.color = Color.white;
				
				Vector3 dividerScale = divider.localScale;
				dividerScale.x = width/65;
				divider.localScale = dividerScale;
				dividerScale = divider.localScale;
				dividerScale.y = height;
				divider.localScale = dividerScale;
				
				divider.name = "VDivider" +(i + 1);
				}
			
				// Tiles per side minus one lines, one between each pair of rows.
				for(int i = 1; i <= quadAmount/2-1; i++){
                Transform divider2;
				
				divider2 = Object.Instantiate (quad, new Vector3(1,1,1), Quaternion.identity) as Transform;
				Vector3 divider2Scale = divider2.localScale;
				divider2Scale.y = width/65;
				divider2.localScale = divider2Scale;
				
				divider2Scale = divider2.localScale;
				divider2Scale.x = width;
				divider2.localScale = divider2Scale;
			
				divider2.transform.position = Camera.main.ScreenToWorldPoint( //set screen vector to world vector
					new Vector3(Camera.main.pixelWidth/2, Camera.main.pixelHeight/(quadAmount/2)*i, 2));
					
					
				divider2.name = "HDivider" +(i + 1);
				divider2.GetComponent<Renderer>().material.color = Color.white;
			
				}
				//End of divider2
			}
			
			
		}
		else if (remainder != 0){
			Application.LoadLevel("menuScene");
		}
    }
	public virtual void GamesPlayedText(){
		// Shows the number of finished rounds out of the total, both shifted by one because
		// gameNumber starts at 1.
		gamesPlayedText.text = (gameNumber - 1) + "/" + (maxGameNumber-1);
	}
}

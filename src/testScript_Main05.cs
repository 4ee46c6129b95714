/*
 * Handles touches on one tile in the mode 5 game, whose state lives in static fields of main05. A
 * touch on this tile while it is the selected one and main05.readyToTap is set records the
 * reaction time and advances main05.gameNumber. After a random pause, it has main05 pick the next
 * tile. A touch on this tile while another tile is selected turns all quads red and reloads the
 * scene.
 */
using UnityEngine;

public class testScript_Main05 : MonoBehaviour
{
	public int arrayIndex;
	public bool leftSide;
	/// <summary>
	/// Shared by every tile instance. Each instance's Start reallocates it with maxGameNumber - 1
	/// slots.
	/// </summary>
	public static float[] reactionArray;
	public bool correctAnswer;
	
	public virtual void Start()
	{
		reactionArray = new float[main05.maxGameNumber - 1];
	}
	
	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("menuScene");
		}
		if (Input.touchCount > 0)
		{
			if ((Input.GetTouch(0).phase == TouchPhase.Began))
			{
				Ray touch = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit = new RaycastHit();
				if ((Physics.Raycast(touch, out hit)) && hit.collider.name == gameObject.name && main05.selectedTile == gameObject.name && main05.readyToTap)
				{
					gameObject.GetComponent<Renderer>().material.color = Color.black;
					Debug.Log("found quad");
					// gameNumber must be at least 1 here. The reaction time is the gap between
					// main05's call time and the tap time for this round.
					main05.tapTimeArray[main05.gameNumber - 1] = main05.realTime;
					float InitialReaction = main05.tapTimeArray[main05.gameNumber - 1] - main05.callTimeArray[main05.gameNumber - 1];
					reactionArray[main05.gameNumber - 1] = InitialReaction;
					main05.gameNumber += 1;
					main05.readyToTap = false;
					correctAnswer = true;
					// With float arguments, Random.Range picks a delay between 0.1 and 2 seconds
					// before the next tile is chosen.
					Invoke("SendToMain05", Random.Range(0.1f, 2));
				}
				else if ((Physics.Raycast(touch, out hit)) && hit.collider.name == gameObject.name && main05.selectedTile != gameObject.name)
				{
					correctAnswer = false;
					for (int i = 0; i < (main05.RQuadArray).Length; i++)
					{
						main05.RQuadArray[i].GetComponent<Renderer>().material.color = Color.red;
						main05.LQuadArray[i].GetComponent<Renderer>().material.color = Color.red;
					}
					Invoke("ResetScene", 0.5f);
				}
			}
		}
	}
	
	public virtual void SendToMain05()
	{
		main05 mainRef = (main05)GameObject.Find("background").GetComponent(typeof(main05));
		mainRef.SelectRandomTile();
	}
	
	/// <summary>
	/// Restarts the round count at 0 and turns every left and right quad black.
	/// </summary>
	public virtual void SetGamesPlayed()
	{
		main05.gameNumber = 0;
		for (int i = 0; i < (main05.RQuadArray).Length; i++)
		{
			main05.RQuadArray[i].GetComponent<Renderer>().material.color = Color.black;
			main05.LQuadArray[i].GetComponent<Renderer>().material.color = Color.black;
		}
	}
	
	public virtual void ResetScene()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void Main()
	{
	}
}

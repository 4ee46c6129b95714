/*
 * Switches the instruction text by the tap flags in touchScript: white at start, black "Tap Now!"
 * when a tap is expected, and on an early tap "Too Early!" followed by a reload of main01 half a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.

[System.Serializable]
public class GUIScript : MonoBehaviour {
	
	public Text topInstruction;
	public Text roundInd;
	
	public bool earlyTap = false;
	
	// Use this for initialization
	public virtual void Start () {
	
		topInstruction.enabled = true;
		topInstruction.color = Color.white;
		roundInd = GameObject.Find ("roundInd").GetComponent<Text>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnGUI(){
		if (touchScript.readyToTap){
			topInstruction.text = "Tap Now!";
			topInstruction.color = Color.black;
			roundInd.color = Color.black;
		}
		
		if (touchScript.earlyTap){
			topInstruction.text = "Too Early!";
			Invoke("LoadLevel0",0.5f);
		}
	}
	
	public virtual void LoadLevel0(){
		
		Application.LoadLevel ("main01");
		
	}
}

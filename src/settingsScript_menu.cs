using System;
using UnityEngine;
using UnityEngine.UI;

public class settingsScript_menu : MonoBehaviour {
	[NonSerialized]
	public static int sceneNumber;
	
	public GameObject dataStorage;
	
	static settingsScript_menu() {
	}
	
	public void Start() {
		// Looked up by this lowercase name, which differs from the name the game scenes search
		// for.
		dataStorage = GameObject.Find ("dataStorage");
		
		//ready for next scene
		interSceneSettings.sceneNumber = 0;
		sceneNumber = 0;
	}
	
	public void Update() {
		//check if settings scene has been requested
		if (sceneNumber != 0) {
			//set up variables that will be exported to next scene
			interSceneSettings.sceneNumber = sceneNumber;
			
			//dont destroy when moving to next scene  
			DontDestroyOnLoad(dataStorage);
			
			//load settings scene
			Application.LoadLevel("settings");
		}
	}
	
	/// <summary>
	/// The button handlers pass a test number to the settings scene; 10 selects the global
	/// settings.
	/// </summary>
	public void button1() {
		sceneNumber = 1;
	}
	
	public void button2() {
		sceneNumber = 2;
	}

	public void button3() {
		sceneNumber = 3;
	}

	public void button4() {
		sceneNumber = 4;
	}

	public void button5() {
		sceneNumber = 5;
	}

	public void button6() {
		sceneNumber = 6;
	}

	public void globalSettings() {
		sceneNumber = 10;
	}

	public void Quit() {
		Application.Quit();
	}
}

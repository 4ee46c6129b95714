using UnityEngine;

[System.Serializable]
public class interSceneSettings : MonoBehaviour {
	
	public static int sceneNumber;
	public static bool passed;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Once passed is set, the stored mode numbers are cleared on the next frame and the flag
		// drops back.
		if(passed){
			sceneNumber = 0;
			settingsScript_menu.sceneNumber = 0;
			passed = false;
		}
		
	}
}

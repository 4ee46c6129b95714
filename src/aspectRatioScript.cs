using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class aspectRatioScript : MonoBehaviour {
	
	//Just because changing aspectRatio on aspectRatioFitter does not seem to affect the aspectRatio being called
	//Hence making aspectRatio a var here
	public float aspectRatio = 0.5f; 
	
	public AspectRatioFitter aspectRatioFitter;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		//constantly obtain width/height ratio and then change aspectRatio to it instead of assigning 4:3
		aspectRatio = (float)Screen.width / Screen.height;
		// Reassigned every frame, so a window or orientation change is picked up on the next
		// Update.
		aspectRatioFitter.aspectRatio = aspectRatio;
		
	}
}

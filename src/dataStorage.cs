using UnityEngine;

[System.Serializable]
public class dataStorage : MonoBehaviour {
	     
	/// <summary>
	/// Static so it survives scene loads, and 0 is read as no finished game to report.
	/// </summary>
	public static int sceneNumber;
	/// <summary>
	/// The average reaction of the last game, in seconds.
	/// </summary>
	public static float interSceneReflex;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}

using UnityEngine;

[System.Serializable]
public class backScript : MonoBehaviour {
	
	/// <summary>
	/// Static, so the value outlives scene loads until something resets it.
	/// </summary>
	public static bool tappedBack = false;
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}

using UnityEngine;

[System.Serializable]
public class pauseScript : MonoBehaviour {
    
    //reloads the menu level
    public void Reload1() {
        Application.LoadLevel("menuScene");
    }
}

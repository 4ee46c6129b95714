using UnityEngine;

[System.Serializable]
public class SceneMenu : MonoBehaviour {
    public GameObject[] panelArray;
    public Camera cam;
    
    // Use this for initialization
    public void Start() {

    }

    // Update is called once per frame
    public void Update() {

    }
    //each case goes to corresponding reaction
    public void Panel01() {
        Application.LoadLevel("main01");
    }
    public void Panel02() {
        Application.LoadLevel("main02");
    }
    public void Panel03() {
        Application.LoadLevel("main03");
    }
    public void Panel04() {
        Application.LoadLevel("main04");
    }
    public void Panel05() {
        Application.LoadLevel("main05");
    }
    public void Panel06() {
        Application.LoadLevel("main06");
    }
}

using UnityEngine;

/// <summary>
/// Holds the UI reference and the 段 background button object.
/// </summary>
public class button_dan_mode_controller : MonoBehaviour {

    //UIコントローラ
    public UI_controller ui;

    //「段」の背景のボタン
    public GameObject button_pressed= null;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


}

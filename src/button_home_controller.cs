using UnityEngine;

/// <summary>
/// Holds a UI_controller reference only.
/// </summary>
public class button_home_controller : MonoBehaviour {

    //UIコントローラ
    public UI_controller ui;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


}

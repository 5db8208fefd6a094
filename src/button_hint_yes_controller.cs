using UnityEngine;

/// <summary>
/// Behaviourless component with empty Start and Update.
/// </summary>
public class button_hint_yes_controller : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


}

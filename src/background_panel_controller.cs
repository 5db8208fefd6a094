using UnityEngine;

/// <summary>
/// Drag handler here only logs the horizontal delta.
/// </summary>
public class background_panel_controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnDrag(Vector2 delta)
    {
        print(delta.x);
    }
}

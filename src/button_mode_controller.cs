using UnityEngine;

public class button_mode_controller : MonoBehaviour {

    //コントローラコンポーネント
    public UI_controller ui;

    //段位モードかどうか
    public bool is_dan;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Click currently has no effect even when ui is set.
    /// </summary>
    void OnClick()
    {
        if (ui != null)
        {
        }
    }

}

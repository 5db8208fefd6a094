using UnityEngine;

/// <summary>
/// Holds animator references for other components to reach; nothing is driven from this class
/// itself.
/// </summary>
public class animation_list : MonoBehaviour {

    //アニメーションオブジェクト
	public Animator ui_animator;
	public Animator button_pressed_animator;
	public Animator answer_point_animator;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Shows and hides a point animation. set_position moves the marker in x and y but keeps its own z
 * depth. animation_start activates the point and label objects and plays the answer_point_anim
 * state on this object's Animator, and animation_end deactivates both and disables the Animator.
 */
using UnityEngine;

public class answer_point_animation : MonoBehaviour {

	public UI_controller ui;

	public bool is_dan = false;

	public GameObject point_anim;
	public GameObject label;
	public Transform scale;
	public Transform position;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//ポイントアニメーションのポジションを変更
	public void set_position(Vector3 input_position)
	{
		Vector3 tmp_position = position.localPosition;
		position.localPosition = new Vector3(input_position.x,input_position.y,tmp_position.z);
	}

	//アニメーションを再生
	public void animation_start()
	{
		point_anim.SetActive(true);
		label.SetActive(true);
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().Play("answer_point_anim");
	}

	//アニメーションを終了
	public void animation_end()
	{
		point_anim.SetActive(false);
		label.SetActive(false);
		GetComponent<Animator>().enabled = false;
	}
}

/*
 * Sets the text and the cleared or time-out state of the dan result window. When wait_for_seconds
 * runs as a coroutine, it waits the given seconds and then deactivates the window's GameObject
 * through wait_end.
 */
using UnityEngine;
using System.Collections;

public class window_dan_clear_controller : MonoBehaviour {
	public UILabel label;
	public enum animation_state {
		cleared,
		time_out
	}
	public animation_state state;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void show_window(string input_label, animation_state input_state){
		set_text(input_label);
		state = input_state;
	}

	private void set_text(string input) {
		label.text = input;
	}

	IEnumerator wait_for_seconds(float time)
	{
		yield return new WaitForSeconds(time);
		wait_end();
	}

	public void wait_end() {
		gameObject.SetActive(false);
	}
}

/*
 * Counts down a timer shown on this object's UILabel as MM:SS, using the change in Time.time from
 * frame to frame. start_count sets the time and arms the timer. pause_count freezes it, and
 * resume_count resets the reference time so the paused span is not subtracted. Reaching zero calls
 * time_out, which stops counting and notifies ui.
 */
using UnityEngine;

public class time_count_controller : MonoBehaviour {
	public UI_controller ui;
	public bool is_counting;
	public bool is_paused;

	private float remaining_time; // sec
	private float last_update_time;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

		if (is_counting && !is_paused) {

		  remaining_time -= (Time.time - last_update_time);

		  if (remaining_time <= 0f) {
			time_out();
		  } else {
            int minutes = Mathf.FloorToInt(remaining_time / 60F);
            // For example, 125.7 s left shows as 02:05.
            int seconds = Mathf.FloorToInt(remaining_time % 60F);
			GetComponent<UILabel>().text = minutes.ToString ("D2") + ":" + seconds.ToString ("D2");
		  }
		  last_update_time = Time.time;

		}
	}

	public void start_count(float input_remaining_time) {
		is_counting = true;
		is_paused = false;
		remaining_time = input_remaining_time;
		last_update_time = Time.time;
	}

	public void pause_count() {
		if (is_counting) {
		  is_paused = true;
		}
	}

	public void resume_count() {
		if (is_counting) {
		  is_paused = false;
		  last_update_time = Time.time;
		}
	}


	public void stop_count() {
		is_counting = false;
	}

	public void time_out() {
		GetComponent<UILabel>().text = "00:00";
		stop_count ();
		ui.button_time_out_pressed();
	}
}

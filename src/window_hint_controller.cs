/*
 * Drives the hint and answer window. On enable, the yes button is disabled and greyed out. Each
 * frame, show_remaining_time polls the save data's cooldown for the hint or the answer, chosen by
 * is_hint. While time remains it shows the countdown. Once the cooldown reaches zero, the button's
 * collider and colors are switched on and polling stops.
 */
using UnityEngine;

public class window_hint_controller: MonoBehaviour {
	public UI_controller ui;

	public UILabel remaining_time;
	public UIWidget yes_back;
	public UIWidget yes_fore;
	public UIWidget yes_label;
	public BoxCollider box;

	public bool is_hint;
	public bool is_button_available;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		show_remaining_time();
	}

	void OnEnable(){
		is_button_available = false;
		box.enabled = false;
		yes_fore.color = ui.hitofude_data.settings.button_unavailable;
		yes_label.color = ui.hitofude_data.settings.button_unavailable_label;
		remaining_time.text = string.Empty;
		show_remaining_time();
	}

	public void show_remaining_time() {
		if(!is_button_available){
			long remaining_time_sec = 0;

			if(is_hint){
				remaining_time_sec = ui.hitofude_data.save_data.remaining_time_hint();
			}else{
				remaining_time_sec = ui.hitofude_data.save_data.remaining_time_answer();
			}

			if(remaining_time_sec == 0){
				if(!is_button_available){
					is_button_available = true;
					box.enabled = true;
					yes_fore.color = ui.hitofude_data.settings.white;
					yes_label.color = ui.hitofude_data.settings.base_color;
					remaining_time.text = string.Empty;
				}
			}else{
				long s = remaining_time_sec %60;
				long m = ((remaining_time_sec/60)%60);
				// For example, 7199 s splits into h=1, m=59 and s=59, which is shown as 01:59:59.
				long h = ((remaining_time_sec/3600)%60);
				remaining_time.text = "あと " + h.ToString ("D2") + ":" + m.ToString ("D2")+ ":" + s.ToString ("D2");
			}



		}

	}


}

using UnityEngine;

/* 画面とボタンの制御 */
public class UI_controller : MonoBehaviour {
	public hitofude_data_controller hitofude_data;
	public bool is_repositioning_screen;

	public void animation_end(UI_animation_controller.animation_type input_type) {
	}

	public void button_pressed_delay(button_controller button) {
	}

	public void button_touch_panel_pressed(Vector2 input_position) {
	}

	public void button_touch_panel_unpressed() {
	}

	public void button_touch_panel_pinched(Vector2 input_position, float input_scale) {
	}

	public void button_time_out_pressed() {
	}

	public void level_cleared() {
	}
}

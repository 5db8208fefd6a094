/*
 * Places its object at a fixed per-device local position chosen by its type. On Start, reposition
 * asks the settings object, reached through ui, for the offset and writes it into localPosition.
 */
using UnityEngine;

public class ngui_screen_adjust : MonoBehaviour {
	public UI_controller ui;
	public object_type type;

	public enum object_type {
		normal_mode,
		dan_mode,
		large_label_level,
		small_label_level,
		large_label_dan,
		small_label_dan,
		result_button,
		applimotion,
		result_stars,
		turn_label_level,
		turn_label_dan
	}
	// Use this for initialization
	void Start () {
		reposition();
	}

	// Update is called once per frame
	void Update () {

	}

	public void reposition () {

		Vector2 offset_position = ui.hitofude_data.settings.object_reposition(type);

		Vector3 current_position = transform.localPosition;

		// The offset replaces x and y outright instead of being added to them; only z is kept.
		transform.localPosition = new Vector3(offset_position.x, offset_position.y, current_position.z);
	}
}

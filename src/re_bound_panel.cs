using UnityEngine;

public class re_bound_panel : MonoBehaviour {

	public UI_controller ui;

	// Use this for initialization
	void Start () {
		reclip();
	}

	// Update is called once per frame
	void Update () {

	}

	public void reclip() {
		const float original_height = 320;
		float offset = ui.hitofude_data.settings.get_panel_level_offset_y_bottom();
		// The clip range is centre x, centre y, width, height. It is worked in 640-wide units and
		// then scaled to the screen. With an offset of -360, the centre is (320-360)/2 = -20 and
		// the height is 680.
		GetComponent<UIPanel>().clipRange = new Vector4(0, (original_height + offset) / 2 * Screen.width / 640, Screen.width, (original_height - offset) * Screen.width / 640);
	}
}

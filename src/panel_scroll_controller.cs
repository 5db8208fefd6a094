/*
 * Resets a scrolling panel. reposition snaps the panel back to y zero and recomputes its clip
 * through re_bound_panel, and refresh sends a press and then a release to the draggable panel.
 */
using UnityEngine;

public class panel_scroll_controller : MonoBehaviour {
	public UIPanel panel;
	public UIDraggablePanel drag;
	public re_bound_panel rebound;
	public bool reposition_now;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void reposition() {
		Vector3 current_position = panel.transform.localPosition;
		panel.transform.localPosition = new Vector3(current_position.x, 0, current_position.z);
		rebound.reclip();
	}


	public void refresh() {
		drag.Press(true);
		drag.Press(false);
	}
}

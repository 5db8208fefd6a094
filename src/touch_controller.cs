/*
 * Turns touches and mouse input into raycasts from the main camera. Any hit on an object carrying
 * hitofude_point_controller is forwarded to hitofude_data.point_clicked. A touch that begins, and
 * every frame the left mouse button is held, count as Clicked. A mouse release counts as Mouse_Up,
 * which is forwarded the same way.
 */
using UnityEngine;

public class touch_controller : MonoBehaviour {
	public hitofude_data_controller hitofude_data;
	public enum touch_event {
		Clicked,
		Mouse_Up
	}

	public Vector3 prev;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	  if (Input.touchCount > 0) {
		for (int i = 0; i < Input.touchCount; i++) {
		  if (Input.touches[i].phase == TouchPhase.Began) {
			cast_ray(Input.touches[i].position, touch_event.Clicked);
		  }
		}
	  }

	  // GetMouseButton is true on every frame the button is held, so dragging across points
	  // reports each point the pointer passes over.
	  if (Input.GetMouseButton (0)) {
		cast_ray (Input.mousePosition, touch_event.Clicked);
	  }

	  if (Input.GetMouseButtonUp (0)) {
		cast_ray (Input.mousePosition, touch_event.Mouse_Up);
	  }
	}

	void cast_ray(Vector3 point, touch_event input_touch) {

		Ray ray = Camera.main.ScreenPointToRay(point);
		RaycastHit hit;

		if (Physics.Raycast(ray, out hit)) {
			if (input_touch == touch_event.Clicked) {
			  click(hit.collider.gameObject);
			} else if (input_touch == touch_event.Mouse_Up) {
			  mouse_up(hit.collider.gameObject);
			  print("hit");
			}
		}
	}

	void click(GameObject hit) {
		if (hit.GetComponent<hitofude_point_controller>() != null) {

			hitofude_data.point_clicked(hit);
		}
	}

	void mouse_up(GameObject hit) {
		if (hit.GetComponent<hitofude_point_controller>() != null) {
			hitofude_data.point_clicked(hit);
		}
	}

	void test(Vector3 point){
//線を書く
		hitofude_draw_controller.draw_line(GameObject.Find("line"), prev, point);
		prev = point;
	}
}

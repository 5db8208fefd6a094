using UnityEngine;

/* レベル選択リストのスクロール */
public class custom_scroll : MonoBehaviour {
	public Transform panel;
	public bool is_pressed;
	public float last_y;

	void Update () {
		//押している間、指の縦の動きにリストを合わせる
		if (is_pressed) {
			float y = get_touched_y();
			Vector3 current_position = panel.localPosition;
			panel.localPosition = new Vector3(current_position.x, current_position.y + y - last_y, current_position.z);
			last_y = y;
		}
	}

	public void pressed(bool input_pressed) {
		is_pressed = input_pressed;
		last_y = get_touched_y();
	}

	//画面の縦位置(幅640の座標)
	float get_touched_y() {
		float y = Input.mousePosition.y;
		if (Input.touchCount > 0) {
			y = Input.GetTouch(0).position.y;
		}
		return y * 640f / Screen.width;
	}
}

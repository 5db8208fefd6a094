using UnityEngine;

/* 線を描く */
public class hitofude_draw_controller : MonoBehaviour {

	//2点の中央に置き、長さと角度を合わせる(太さはそのまま)
	public static void draw_line(GameObject line, Vector3 from, Vector3 to) {
		Vector3 diff = to - from;
		line.transform.localPosition = (from + to) / 2;
		line.transform.localScale = new Vector3(diff.magnitude, line.transform.localScale.y, 1);
		line.transform.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg);
	}
}

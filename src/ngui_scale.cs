using UnityEngine;

public class ngui_scale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector3 current_scale = transform.localScale;
		// Scale factor relative to a 640-pixel-wide design. A screen 1080 pixels wide gives
		// 1.6875.
		float scale_factor = Screen.width * 1.0f / 640;
		transform.localScale = new Vector3(current_scale.x * scale_factor, current_scale.y * scale_factor, 1);
	}

	// Update is called once per frame
	void Update () {

	  }
}

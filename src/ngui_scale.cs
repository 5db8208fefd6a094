using UnityEngine;

public class ngui_scale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Vector3 current_scale = transform.localScale;
		// Scale factor relative to a 640-pixel-wide design. A screen 1080 pixels wide gives
		// 1.6875.
		float aspect_ratio = Screen.width * 1.0f / (640) * 1.0f;
		transform.localScale = new Vector3(current_scale.x * aspect_ratio, current_scale.y * aspect_ratio, 1);
	}

	// Update is called once per frame
	void Update () {

	  }
}

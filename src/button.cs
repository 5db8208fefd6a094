/*
 * Draws an immediate-mode test panel of six stacked buttons, each forwarding to ad_controller,
 * with one of them switching the language flag.
 */
using UnityEngine;

public class button : MonoBehaviour {
	public ad_controller ad;
	public bool is_japanese = true;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {
		// Font and box height are 5% of screen height, so a 1920-pixel-tall screen gives 96-pixel
		// buttons. Buttons start at 10% of the width, span 80% of it, and step down by 10% of the
		// height.
		GUI.skin.button.fontSize = (int)(0.05f*Screen.height);
		float box_height = 0.05f*Screen.height;
		Rect r;
		r = new Rect(0.1f*Screen.width,0.05f*Screen.height,0.8f*Screen.width, box_height);
		string s = "Japanese";
		if(!is_japanese){
			s = "Not Japanese";
		}
		if(GUI.Button(r,s)){
			is_japanese = !is_japanese;
			// The flag is copied only on a click, so ad_controller keeps its own value until then,
			// and it matters only while that controller's is_test is true.
			ad.is_japanese = is_japanese;
		}
		r = new Rect(0.1f*Screen.width,0.15f*Screen.height,0.8f*Screen.width, box_height);
		if(GUI.Button(r,"show banner")){
			ad.show_banner();
		}
		r = new Rect(0.1f*Screen.width,0.25f*Screen.height,0.8f*Screen.width, box_height);
		if(GUI.Button(r,"hide banner")){
			ad.hide_banner();
		}
		r = new Rect(0.1f*Screen.width,0.35f*Screen.height,0.8f*Screen.width, box_height);
		if(GUI.Button(r,"show_icon")){
			ad.show_icon();
		}
		r = new Rect(0.1f*Screen.width,0.45f*Screen.height,0.8f*Screen.width, box_height);
		if(GUI.Button(r,"hide_icon")){
			ad.hide_icon();
		}
		r = new Rect(0.1f*Screen.width,0.55f*Screen.height,0.8f*Screen.width, box_height);
		if(GUI.Button(r,"wall")){
			ad.show_wall();
		}
	}
}

using UnityEngine;

/* 描画順とレイヤーの切り替え */
public class depth_controller : MonoBehaviour {

	//後ろから順に: 背景、ボタン、ラベル、アニメーション中のもの
	public enum depth_layer {
		Background_1,
		Background_1_button,
		Background_1_Label,
		Select_button_Label,
		Background_1_anim,
		Background_1_button_anim,
		Background_1_Label_anim
	};

	public void change_layer(depth_layer input_depth, int input_layer_no) {
		GetComponent<UIWidget>().depth = (int)input_depth;
		gameObject.layer = input_layer_no;
	}
}

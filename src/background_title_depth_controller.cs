/*
 * Switches the depth layers of a background, the normal and dan mode buttons, and their labels
 * together, so they draw either in their usual order or in front during an animation. change_layer
 * passes one layer choice for the background, one shared by both buttons and one shared by both
 * labels to five depth_controller components. change_layer_back and change_layer_front choose the
 * plain layers or their _anim variants.
 */
using UnityEngine;

public class background_title_depth_controller : MonoBehaviour {

    public UIPanel panel_background;			//背景のパネル
    public UIPanel panel_button;				//ボタンのパネル

	public depth_controller background_depth;                //背景デプス
	public depth_controller button_mode_normal_depth;       //モードボタンデプス
    public depth_controller button_mode_dan_depth;           //ダンモードボタンデプス
	public depth_controller button_mode_normal_label_depth; //モードラベルデプス
    public depth_controller button_mode_dan_label_depth;     //ダンモードラベルデプス

    public Transform animation_position_background;      //前後でデプスを変える背景
    public Transform animation_position_buttons;         //前後でデプスを変えるボタン
    public Transform animation_position_buttons_label;   //前後でデプスを変えるボタンのラベル

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //デプスを変更
	public void change_layer(depth_controller.depth_layer back_depth, depth_controller.depth_layer button_depth, depth_controller.depth_layer label_depth, int input_layer_no)
    {
        background_depth.change_layer(back_depth, input_layer_no);

        button_mode_normal_depth.change_layer(button_depth, input_layer_no);
        button_mode_dan_depth.change_layer(button_depth, input_layer_no);

        button_mode_normal_label_depth.change_layer(label_depth, input_layer_no);
        button_mode_dan_label_depth.change_layer(label_depth, input_layer_no);
    }

    //デプスを通常に変更
    public void change_layer_back()
    {
        // The layer number passed on is this object's own Unity layer, so all five
        // depth_controllers receive the same layer.
        int layer = gameObject.layer;

        // These are the plain layers; change_layer_front uses the matching _anim variants to raise
        // the same objects for an animation.
        change_layer(depth_controller.depth_layer.Background_1, depth_controller.depth_layer.Background_1_button, depth_controller.depth_layer.Background_1_Label, layer);
    }

    //デプスをアニメーション用に変更
    public void change_layer_front()
    {
            int layer = gameObject.layer;

            change_layer(depth_controller.depth_layer.Background_1_anim, depth_controller.depth_layer.Background_1_button_anim, depth_controller.depth_layer.Background_1_Label_anim, layer);
        }
}

/*
 * Filters NGUI clicks on a button and forwards the accepted ones to
 * UI_controller.button_pressed_delay, which receives this component with its type and level.
 * OnEnable records when the button became active and OnPress records when a press began. OnClick
 * can reject long presses, and clicked rejects clicks that arrive before
 * click_detection_delay_time has passed since enabling.
 */
using UnityEngine;

public class button_controller : MonoBehaviour {

    //ボタンの型
    public enum button_type {
        button_home
        , button_undo
        , button_restart
        , button_hint
        , button_answer
        , button_hint_yes
        , button_hint_no
        , button_answer_yes
        , button_answer_no
        , button_next
        , button_tweet
        , button_review
        , button_mode_normal
        , button_mode_dan
        , button_select_level
        , button_select_dan
        , point
        , touch_panel
        , touch_panel_unpressed
        , button_home_no_SE
        ,button_applipromotion
    };

    //UIコントローラ
    public UI_controller ui;

    //ボタンの種類
    public button_type type;

	public int level;

	public bool is_avalable = true;

	public float click_detection_delay_time;
	public float enabled_time = 0;	//オブジェクトが有効になった時刻

	public float press_started_time = 0;	//クリックが有効になった時刻
	

	// Use this for initialization
	void Start () {
		if(type == button_type.button_applipromotion){
			// Only the app promotion button takes its delay from settings; every other button
			// keeps its inspector value.
			click_detection_delay_time = ui.hitofude_data.settings.button_applipromotion_click_detection_delay_time;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
   

    void OnPress(bool pressed)
	{
		if (pressed) {
			press_started_time = Time.time;
		}
	}

	void OnEnable() {
		enabled_time = Time.time;
	}

	void OnClick()
	{
		if(ui.hitofude_data.settings.apply_click_detection_limit_time_to_all_buttons){
			// Example: a press at 10.0 s with a 0.5 s limit is accepted if the click arrives by
			// 10.5 s. The limit comes from the level select setting even for other buttons.
			if(Time.time <= press_started_time + ui.hitofude_data.settings.button_select_level_click_detection_limit_time)
			{
				clicked(ui);
			}
		}else{
			clicked(ui);
		}
	
	}

    public void clicked(UI_controller input_ui)
    {
		if (Time.time >= enabled_time + click_detection_delay_time) {
			input_ui.button_pressed_delay (this);				//ボタンが押された時の処理
		}
    }
}

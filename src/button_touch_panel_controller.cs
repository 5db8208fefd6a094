/*
 * Turns mouse, wheel and touch input over the drawing area into draw presses, pinch zoom and
 * panning, and passes the results to UI_controller. Update handles one mode per frame in this
 * order: an animated reposition, a wheel or two-finger pinch, a non-drag mode that draws and
 * scrolls at the border, a drag that pans, and otherwise idle detection that starts a pinch or
 * reports a press. Positions go from screen pixels to 640-wide local units, then through
 * adjust_position into unscaled content coordinates. Moves and zooms end in
 * ui.button_touch_panel_pinched with a position and a scale, and the current offset and zoom are
 * read from touch_position and touch_scale.
 */
using UnityEngine;

public class button_touch_panel_controller : MonoBehaviour {

	public UI_controller ui;
	public BoxCollider box;

	public bool is_pinch_test;

	public bool is_pinch_started;
	public bool mouse_wheel_pinch_mode;

	public bool is_drag_started = false;

	public bool non_drag_mode = false;


	public Transform touch_scale;

	public Transform touch_position;


	public Vector2 last_mouse_position;

	public Vector2 touch_range_x = new Vector2(-320,320);
	public Vector2 touch_range_y = new Vector2(-320,320);

	public Vector2 drag_start_position;
	public Vector2 drag_start_center;


	/// <summary>
	/// base_scale_factor is the finger distance when the pinch started (1 for the wheel), and
	/// last_scale_factor is the zoom at that moment.
	/// </summary>
	public float base_scale_factor;
	public float last_scale_factor;

	public float last_scale_factor_wheel = 0;

	public Vector2[] last_touch_position = new Vector2[2];

	public Vector2 pinch_start_position;
	public Vector2 pinch_start_center;


	public bool is_repositioning_screen = false;
	public float seconds_from_reposition_screen_started;

	public Vector2 reposition_start_position;
	public Vector2 reposition_target_position;


	public hitofude_point_parent_controller pinch_point;

	// Use this for initialization
	void Start () {

		float screen_half_height = 320;

		float tmp_panel_offset_y_bottom = ui.hitofude_data.settings.get_panel_level_offset_y_bottom();

		// The collider spans 640 wide and reaches from the bottom offset up to 320. touch_range_y
		// is set to the same span, so presses below the offset are ignored.
		transform.localScale = new Vector3(640,screen_half_height - tmp_panel_offset_y_bottom,1);
		touch_range_y = new Vector2(tmp_panel_offset_y_bottom,screen_half_height);
	}

	// Update is called once per frame
	void Update () {

		//タッチしているかどうか
		bool is_pressed = false;



		if (is_repositioning_screen) {
			
			// The reposition ends when the offset exactly equals the target;
			// reposition_position_animation returns the target itself once it is reached, so the
			// two become equal.
			if(V3_to_V2(touch_position.localPosition) != reposition_target_position){
				move_objects(reposition_position_animation());
			}else{
				is_repositioning_screen = false;
				ui.is_repositioning_screen = false;
			}

		}
		else if (is_pinch_started) {
		

			if (mouse_wheel_pinch_mode) {

				// Each frame's wheel value is added to the running scale, so 1.0 plus 0.1 gives
				// 1.1. The first frame with no wheel input ends the pinch, except in pinch test
				// mode.
				if (Input.GetAxis ("Mouse ScrollWheel") != 0 || is_pinch_test) {
					last_scale_factor_wheel = Input.GetAxis ("Mouse ScrollWheel") + last_scale_factor_wheel;
					scale_objects (last_scale_factor_wheel);
				} else {
					mouse_wheel_pinch_mode = false;
					pinch_end ();
				}

			} else {
				if (Input.touchCount >= 2) {
					float distance = (Input.GetTouch (0).position - Input.GetTouch (1).position).magnitude;
					// The zoom is the starting scale times the ratio of the current finger
					// distance to the starting distance. Starting at 1.5 with fingers 200 px
					// apart, a spread to 300 px gives 2.25.
					scale_objects (last_scale_factor * distance / base_scale_factor);
				} else {
					pinch_end ();
				}
			}
		}
		else if (non_drag_mode) {



			//全ての入力を捜索
			bool pressed = false;
			Vector2 touched_position = new Vector2(0,0);
			if (Input.GetMouseButton (0)) {
				pressed = true;
				touched_position = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			}
			if (Input.touchCount == 1) {
				pressed = true;
				touched_position = Input.GetTouch(0).position;
			}
			// A second finger turns the gesture into a pinch and drops this frame's press.
			if (Input.touchCount >= 2) {

				pressed = false;
				pinch_start ();
			}
			if(ui.hitofude_data.settings.move_on_border){
				// Edge scrolling runs only when zoomed in. The content shifts away from the
				// pointer's direction from the center at move_speed_pixel_in_second, clamped by
				// limit_move.
				if(touch_scale.localScale.x > 1){
					
					Vector2 tmp_position = screen_position_to_local_position(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

					if(is_position_in_move_range(tmp_position)){
						//範囲外なら移動を開始する
						Vector2 move = -tmp_position.normalized*Time.deltaTime*ui.hitofude_data.settings.move_speed_pixel_in_second;

						move_objects(limit_move(V3_to_V2(touch_position.localPosition),move));
					}
					
				}
			}
			if (pressed) {
				// Unlike the idle branch, this path reports the press without checking
				// touch_range.
				ui.button_touch_panel_pressed (adjust_position (screen_position_to_local_position(touched_position)));	
			} else {
			}
			// Releasing all input, or a second finger's pinch, leaves non-drag mode.
			non_drag_mode = pressed;
		} else if (is_drag_started) {

			bool pressed = false;

			//マウス入力
			if (Input.GetMouseButton (0)) {
				pressed = true;
			}

			//タッチ入力
			if (Input.touchCount == 1) {
				pressed = true;
			}

			//ピンチ入力
			if (Input.touchCount >= 2) {
				pressed = false;
				pinch_start ();
			}

			//プレス解除判定
			if (pressed) {


				// Panning is measured from the drag start: the offset is the starting offset plus
				// the pointer's total movement, clamped, so per-frame error does not build up.
				Vector2 touched_position = screen_position_to_local_position(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				Vector2 move = touched_position - drag_start_position;
				Vector2 limited_move = limit_move(drag_start_center,move);
				move_objects(limited_move);
			} else {
				drag_end ();
			}

		} else {

			Vector2 touched_position = new Vector2(0,0);

			if (Input.touchCount == 1) {
				is_pressed = true;
				is_pinch_started = false;
				touched_position = Input.GetTouch(0).position;
			}else if(Input.touchCount >= 2){
				pinch_start();
			}
			if (Input.GetMouseButton (0)) {
				is_pressed = true;
				touched_position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			}

			// Turning the wheel, or holding the left button in pinch test mode, starts a pinch
			// anchored at the mouse. Both last factors are set to the current scale, so zooming
			// continues from the present level.
			if ((is_pinch_test == false && Input.GetAxis ("Mouse ScrollWheel") != 0) || (is_pinch_test == true && Input.GetMouseButton(0))) {
				print ("scroll started");
				is_pressed = false;

				Vector2 touched_position_tmp = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				pinch_start_position = screen_position_to_local_position (touched_position_tmp);
				pinch_start_center = V3_to_V2 (touch_position.localPosition);
				base_scale_factor = 1;
				last_scale_factor = touch_scale.localScale.x;

				last_scale_factor_wheel = touch_scale.localScale.x;


				is_pinch_started = true;
				mouse_wheel_pinch_mode = true;


				if (ui.hitofude_data.settings.is_pinch_test) {
					pinch_point.gameObject.SetActive (true);
					Vector2 tmp_position = adjust_position (screen_position_to_local_position(touched_position_tmp));
					Vector3 tmp_pos = pinch_point.point.transform.localPosition;
					pinch_point.point.transform.localPosition = new Vector3 (tmp_position.x, tmp_position.y, tmp_pos.z);
				}
			}

			if (is_pressed) {

				// Idle presses outside touch_range are not reported.
				if (is_position_in_touch_range (screen_position_to_local_position(touched_position))) {
					ui.button_touch_panel_pressed (adjust_position (screen_position_to_local_position(touched_position)));
				}
			}
		}


	}



	//ポジションがタッチ可能範囲にあるかを判定する
	public bool is_position_in_touch_range(Vector2 input_position){

		bool result = false;

		// Both bounds are inclusive on each axis.
		if(input_position.x >= touch_range_x.x && input_position.x <= touch_range_x.y){

			if(input_position.y >= touch_range_y.x && input_position.y <= touch_range_y.y){

					result = true;
			}
		}


		return result;
	}

	//ポジションがとふで描き込み範囲にあるかを判定する
	public bool is_position_in_hitofude_range(Vector2 input_position){
		
		bool result = false;

		// The draw area is a square of side get_hitofude_width centered on the origin. These
		// locals hide the touch_range fields.
		Vector2 touch_range_x = new Vector2(-ui.hitofude_data.settings.get_hitofude_width()/2,ui.hitofude_data.settings.get_hitofude_width()/2);
		Vector2 touch_range_y = new Vector2(-ui.hitofude_data.settings.get_hitofude_width()/2,ui.hitofude_data.settings.get_hitofude_width()/2);


		if(input_position.x >= touch_range_x.x && input_position.x <= touch_range_x.y){
			
			if(input_position.y >= touch_range_y.x && input_position.y <= touch_range_y.y){
				
				result = true;
			}
		}
		
		return result;
	}


	//ポジションがボーダ部分にあるかを判定する
	public bool is_position_in_move_range(Vector2 input_position){
		
		if(!is_position_in_touch_range(input_position)){
			//範囲外だったらfalse
			return false;
		}

		bool result = true;

		//ボーダ部分の大きさを決める
		float border_size = ui.hitofude_data.settings.get_hitofude_width() * (1f - ui.hitofude_data.settings.border_ratio)/2f;

		Vector2 touch_range_without_border_x = new Vector2(-border_size,border_size);
		Vector2 touch_range_without_border_y = new Vector2(-border_size,border_size);
		
		

		
		if(input_position.x >=　touch_range_without_border_x.x && input_position.x <=　touch_range_without_border_x.y){
			
			if(input_position.y >=　touch_range_without_border_y.x && input_position.y <=　touch_range_without_border_y.y){
				
				result = false;
			}
		}
		return result;
	}




	//ピンチ開始処理
	public void pinch_start() {
		// The is_pinch_started guard keeps later calls from resetting the anchor, which is the
		// midpoint of the two touches. Adding 0.001 keeps the later division nonzero when the
		// fingers coincide.
		if (is_pinch_started == false && Input.touchCount >= 2) {
			last_touch_position [0] = Input.GetTouch (0).position;
			last_touch_position [1] = Input.GetTouch (1).position;
			pinch_start_position = screen_position_to_local_position((last_touch_position [0] + last_touch_position [1]) / 2f);
			pinch_start_center = V3_to_V2 (touch_position.localPosition);
			base_scale_factor = (last_touch_position [0] - last_touch_position [1]).magnitude + 0.001f;
			last_scale_factor = touch_scale.localScale.x;
			is_pinch_started = true;
			// Any draw press in progress is released before zooming.
			ui.button_touch_panel_unpressed ();

			//ピンチ検証モードの場合、中心点を表示する
			if (ui.hitofude_data.settings.is_pinch_test) {
				pinch_point.gameObject.SetActive (true);
				Vector2 tmp_position = adjust_position (screen_position_to_local_position((last_touch_position [0] + last_touch_position [1]) / 2f));
				Vector3 tmp_pos = pinch_point.point.transform.localPosition;
				pinch_point.point.transform.localPosition = new Vector3 (tmp_position.x, tmp_position.y, tmp_pos.z);
			}
		}
	}

	public void pinch_end()
	{
		is_pinch_started = false;
		// Once a pinch ends, the content can glide back into its allowed range.
		if (ui.hitofude_data.settings.reposition_aftar_pinch) {
			reposition_screen_start();
		}
	}

	//再配置を開始
	public void reposition_screen_start()
	{
		is_repositioning_screen = true;
		ui.is_repositioning_screen = true;
		reposition_start_position = V3_to_V2(touch_position.localPosition);
		// The target is the current offset clamped by limit_move. If the offset is already in
		// range, the target equals the start and the next Update ends the reposition.
		reposition_target_position = limit_move(new Vector2(0,0),reposition_start_position);
	
		seconds_from_reposition_screen_started = 0;
	}

	public void drag_start()
	{
		if (is_drag_started == false) {
			drag_start_position = screen_position_to_local_position(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
			drag_start_center = V3_to_V2 (touch_position.localPosition);
			is_drag_started = true;
		}
	}

	public void drag_end()
	{
		is_drag_started = false;
	}

	//拡大縮小を考慮した座標を取得
	public Vector2 adjust_position(Vector2 input_position)
	{
		// Example: offset (100,0) and scale 2 map local (300,50) to content (100,25).
		return (input_position - V3_to_V2(touch_position.localPosition))/touch_scale.localScale.x;
	}

	//拡大縮小を考慮しない座標を取得
	public Vector2 scaled_position(Vector2 input_position)
	{
		return input_position - V3_to_V2(touch_position.localPosition);
	}

	//座標変換
	public Vector2 V3_to_V2(Vector3 input_position)
	{
		return new Vector2(input_position.x,input_position.y);
	}

	public void scale_objects(float input_scale_factor)
	{
		scale_objects(pinch_start_position, pinch_start_center, last_scale_factor,input_scale_factor);
	}

	public void scale_objects(Vector2 input_position, Vector2 input_center,float input_last_scale_factor, float input_scale_factor)
	{
		
		if (ui.hitofude_data.settings.reposition_aftar_pinch) {
			
			float tmp_scale = input_scale_factor;
			
			if(tmp_scale <= 1){
				tmp_scale = 1;
			}else if(tmp_scale > ui.hitofude_data.settings.max_touch_scale)
			{
				tmp_scale = ui.hitofude_data.settings.max_touch_scale;
			}
			// This keeps the anchor p fixed on screen: with starting center c and r equal to the
			// new scale over the starting scale, the new center is p(1−r)+cr. For p (100,0), c
			// (0,0) and a zoom from 1 to 2, it gives (−100,0).
			Vector2 vector_position = input_position * (1 - tmp_scale / last_scale_factor) + input_center * tmp_scale / last_scale_factor;
		
			ui.button_touch_panel_pinched (vector_position, tmp_scale);
		} else {
			
			float tmp_scale = input_scale_factor;
			
			if(tmp_scale <= 1){
				tmp_scale = 1;
			}else if(tmp_scale > ui.hitofude_data.settings.max_touch_scale)
			{
				tmp_scale = ui.hitofude_data.settings.max_touch_scale;
			}
			Vector2 vector_position = input_position * (1 - tmp_scale / last_scale_factor) + input_center * tmp_scale / last_scale_factor;
			
			ui.button_touch_panel_pinched (vector_position, tmp_scale);
		}
	}

	public Vector2 reposition_position_animation()
	{
		Vector2 result_position = reposition_start_position;
		
		seconds_from_reposition_screen_started = seconds_from_reposition_screen_started + Time.deltaTime;
		
		// The movement grows linearly with elapsed time along the straight line to the target and
		// snaps to the target once the distance is covered; at speed 400, a 100-unit gap takes
		// 0.25 s.
		Vector2 move = (reposition_target_position - reposition_start_position).normalized*ui.hitofude_data.settings.move_speed_pixel_in_second*seconds_from_reposition_screen_started;

		if(move.magnitude >= (reposition_target_position - reposition_start_position).magnitude){

			result_position = reposition_target_position;


		}else{
			result_position = reposition_start_position + move;
		}
		
		
		return result_position;
	}
	
	//現在の拡大率のまま移動
	public void move_objects(Vector2 input_position)
	{
		ui.button_touch_panel_pinched (input_position, touch_scale.localScale.x);
	}

	//スクリーン座標をローカル座標に変換
	public Vector2 screen_position_to_local_position(Vector2 input_position)
	{
		// The same mapping as the level buttons: 640 local units always span the screen width, and
		// the y axis uses that factor too.
		return new Vector2((input_position.x - Screen.width/2)*(640f/Screen.width), (input_position.y - Screen.height/2)*(640f/Screen.width));
	}

	public Vector2 limit_move(Vector2 input_center, Vector2 input_move){

		
		float tmp_input_move_x = input_move.x;
		float tmp_input_move_y = input_move.y;
		
		
		float hitofude_width_half = ui.hitofude_data.settings.get_hitofude_width()/2;
		
		//ぎりぎりのライン
		Vector2 tmp_move_limit_in_window_x = new Vector2(-hitofude_width_half,hitofude_width_half)*(touch_scale.localScale.x-1);
		Vector2 tmp_move_limit_in_window_y = (new Vector2(-hitofude_width_half,hitofude_width_half) - new Vector2(ui.hitofude_data.settings.get_hitofude_offset_y(),ui.hitofude_data.settings.get_hitofude_offset_y()))*(touch_scale.localScale.x-1);


		if (input_move.x + input_center.x < tmp_move_limit_in_window_x.x) {
			tmp_input_move_x = tmp_move_limit_in_window_x.x - input_center.x;
		} else if (input_move.x + input_center.x > tmp_move_limit_in_window_x.y) {
			tmp_input_move_x = tmp_move_limit_in_window_x.y - input_center.x;
			
		}
		
		if (input_move.y + input_center.y < tmp_move_limit_in_window_y.x) {
			tmp_input_move_y = tmp_move_limit_in_window_y.x - input_center.y;
		} else if (input_move.y + input_center.y > tmp_move_limit_in_window_y.y) {
			tmp_input_move_y = tmp_move_limit_in_window_y.y - input_center.y;
			
		}


		// Returns the clamped absolute position, not the move itself.
		return input_center + new Vector2(tmp_input_move_x,tmp_input_move_y);
		


	}

	//ボタンを押せるようにする
	public void enable_touch_panel()
	{
		box.enabled = true;
	}

	//ボタンを押せなくする
	public void disable_touch_panel()
	{
		box.enabled = false;
	}

	void OnPress(bool pressed)
	{
		if (pressed)
		{
			// A press starts a drag only if drag moving is on, pinch test mode is off, the panel
			// is not in non-drag mode or already dragging, and the zoom is above 1.
			if(ui.hitofude_data.settings.move_by_drag){
			if(!is_pinch_test){
				if(!non_drag_mode){
						if (!is_drag_started) {
								if (touch_scale.localScale.x > 1) {
											print ("drag:" + pressed);		
												drag_start();
												}
											}
									}
							}
					}
			}else{
		}
	}

}

/*
 * Holds the Inspector-set tuning values for play, sharing, touch handling, colors and sizes. It
 * also turns the screen's aspect ratio into a device class that selects per-device layout numbers.
 * get_screen_type classifies the screen once and caches the result in screen_type.
 * get_hitofude_width, get_hitofude_offset_y, get_panel_level_offset_y_bottom and object_reposition
 * each call it and choose a value for that class. The dan helpers index dan_list, dan_range_min
 * and dan_range_max by the same dan number, so these arrays must line up entry for entry.
 */
using System;

using UnityEngine;

public class hitofude_settings : MonoBehaviour {

	/*	Controller設定	*/
	public bool clear_now;
	public bool is_test;
	public bool clear_data;
	/// <summary>
	/// Time limit for a dan stage run, in seconds: 300 is five minutes.
	/// </summary>
	public int dan_stage_remaining_time_in_seconds = 300; /* 段位チャレンジ */
	/// <summary>
	/// Cooldown after a hint is used, in seconds: 7200 is two hours.
	/// save_data_controller.remaining_time_hint counts down from this value.
	/// </summary>
	public int hint_interval_in_seconds = 7200;	/* hint有効時間 */
	/// <summary>
	/// Cooldown after an answer is used, in seconds: 86400 is twenty-four hours. It is read by
	/// save_data_controller.remaining_time_answer.
	/// </summary>
	public int answer_interval_in_seconds = 86400;	/* answer有効時間 */
	public int max_level;
	public int max_dan;
	[HideInInspector]
	public int max_dan_stage = 5;
	[HideInInspector]
	public int max_button_level_shown = 35;

	/* share設定 */
	public string tweet_comment_iOS;		//tweetに載せるコメント
	public string tweet_url_iOS;			//tweetに載せるURL
	public string tweet_comment_android;	//tweetに載せるコメント
	public string tweet_url_android;		//tweetに載せるURL
	public string review_url_iOS;			//レビューページのURL
	public string review_url_andorid;		//レビューページのURL

	/* applimotion設定 */
	public bool show_interstitial_automatically;	//クリア後に自動でApplimotionを表示する
	public int interstitial_interval;				//連続でApplimotionを実行する場合のインターバル

	/*  操作設定  */
	public bool is_load_test;	//テスト用, scoreとcharacter_countだけ実行
	public bool is_pinch_test;	//テスト用, ピンチの下限を制限せずに実行
	public bool is_line_collider_available;	//線の当たり判定を有効にする
	public bool reposition_aftar_pinch;	//ピンチ後に再配置する
	public bool fit_hitofude_shape;	//筆の形に判定を拡大する
	public bool fix_scale_lines_and_points;	//判定の線・点のサイズを固定をする(大きくしない)
	public bool move_on_border;//一定以上ずれると自動的に修正する
	public float border_ratio; //上記の閾値(筆の幅に対する比率)
	public float move_speed_pixel_in_second; //一定以上ずれて、自動的に修正する際のスピード(pixel)
	public bool move_by_drag;//ドラッグ位置移動する
	public bool make_line_gray_when_quest;

	/* 間違い動作設定 */
	public bool blink_arrow_when_wrong_direction;
	public int blink_arrow_times;
	public float blink_arrow_interval;
	public bool blink_label_when_wrong_turn;
	public int blink_label_times;
	public float blink_label_interval;

	/* ripple設定 */
	public bool ripple_current_point;	//現在の点に広がる波紋を発生させる
	public float ripple_current_point_max_diameter_ratio; //波紋の最大サイズ(pointの直径に対する比率)
	public float ripple_current_point_end_time;

	/*  ボタン設定  */
	public float button_select_level_click_detection_limit_time;	//ボタンクリック後の判定時間
	public bool apply_click_detection_limit_time_to_all_buttons;	//全てのボタンにクリック後の判定時間を適用する
	public float button_select_level_click_detection_limit_pixel;	//ボタンクリック後の判定ずれ距離
	public float button_applipromotion_click_detection_delay_time;	//applimoption用ボタンクリック後の判定遅延時間

	/*  設定  */
	public string[] dan_list;			//入門～龍王
	/// <summary>
	/// dan_to_level and int_to_dan index these arrays directly by dan number, so each array needs
	/// an entry for every dan number passed in.
	/// </summary>
	public int[] dan_range_max;			//各段位ごとの最高レベル
	public int[] dan_range_min;			//各段位ごとの最低レベル

	/* 筆とボタンのサイズ設定 */
	public int line_width;				//ガイド線
	public int line_collider_width;		//ガイド線(当たり判定有効時)
	public int line_number_pixel;			//ガイド線上で区切る長さ (COLLIDERの数に影響)
	public int point_diameter;			//筆の点
	public int point_collider_diameter;	//筆の点(当たり判定有効時)
	public int arrow_height;				//矢印の大きさ
	public int arrow_width;				//矢印の大きさ
	public float max_touch_scale;		//タップ判定の最大サイズ(筆の幅に対する比率)

	/* Colors */
	public Color base_color;
	public Color white;
	public Color red;
	public Color button_unavailable;
	public Color button_unavailable_label;
	public Color point_unavailable;

	/* ripple設定 */
	public int button_mode_ripple_diameter;
	public int button_level_ripple_diameter;
	public int button_home_ripple_diameter;
	public int button_window_ripple_diameter;
	public int button_next_ripple_diameter;

	/* リップル表示完了までにスレッドを待機させる設定 */
	public float button_pressed_animation_wait_time;

	/* 画面サイズ関連設定 & 端末判定用*/
	public screen_type_enum screen_type;
	[HideInInspector]
	public int hitofude_width_iphone5 = 500;
	[HideInInspector]
	public int hitofude_width_iphone4 = 450;
	[HideInInspector]
	public int hitofude_width_ipad = 400;
	[HideInInspector]
	public int drag_margine_iphone5 = 60;
	public int hitofude_offset_y_iphone4 = 25;
	public int hitofude_offset_y_ipad = 50;
	/// <summary>
	/// initalizing is the first member, so it is the default, and it means the screen has not been
	/// classified yet. get_screen_type only computes a class while the field holds this value. A
	/// different value set in the Inspector is kept as it is.
	/// </summary>
	public enum screen_type_enum{
		initalizing,
		iphone_5_9_16,
		iphone_4_2_3,
		ipad_3_4
	}

	/// <summary>
	/// Classifies the screen early so that later getters read the cached class.
	/// </summary>
	void Start() {
		screen_type = get_screen_type();
	  }

	// Update is called once per frame
	void Update() {
	  }

	/* 段位に相当するlevelを取得 */
	public int dan_to_level(int input_dan) {
	    // Random.Range with int arguments excludes the upper bound, so the +1 makes dan_range_max
	    // inclusive. For example, a min of 10 and a max of 12 can return 10, 11 or 12.
	    return UnityEngine.Random.Range(dan_range_min[input_dan], dan_range_max[input_dan] + 1);
	}

	public string int_to_dan(int input_dan)
	{
		// There is no bounds check, so a dan outside dan_list throws.
		return dan_list[input_dan];
	}

	/* 対応している段位かを調べる */
	public bool is_dan_available(int input_dan) {
		bool ret = false;
		// Only the upper bound is compared, so max_dan itself counts as available.
		if (input_dan <= max_dan) {
		  ret = true;
		}
		return ret;
	}

	/* 画面サイズによって仕様を変更するための判定用 */
	public screen_type_enum get_screen_type() {

		// Once classified, the cached value is returned unchanged.
		screen_type_enum ret = screen_type;

		if (ret == screen_type_enum.initalizing) {
			// The ratio is height over width, which suits a portrait screen. For example, 640x1136
			// gives 1.775, which is iphone_5_9_16. 640x960 gives 1.5, which is iphone_4_2_3.
			// 768x1024 gives 1.333, which falls through to ipad_3_4.
			float display_aspect = Screen.height * 1.0f / (Screen.width * 1.0f);
			print("width: " + Screen.width);
			print("height: " + Screen.height);
			print("aspect: " + display_aspect);
			ret = screen_type_enum.ipad_3_4;
			if (display_aspect > 1.6f) {
				ret = screen_type_enum.iphone_5_9_16;
			} else if (display_aspect > 1.4f) {
				ret = screen_type_enum.iphone_4_2_3;
			}
        }

		// Storing the result makes every later call skip the measurement.
		screen_type = ret;
		return ret;
	}

	/* 端末に応じて使われる筆の幅を取得する */
	public int get_hitofude_width() {

		// Starts from the iPad width, so any class other than the two phone types uses it.
		int ret = hitofude_width_ipad;
		screen_type_enum screen_type = get_screen_type();

		if (screen_type == screen_type_enum.iphone_5_9_16) {
			ret = hitofude_width_iphone5;
		} else if (screen_type == screen_type_enum.iphone_4_2_3) {
			ret = hitofude_width_iphone4;
		}

		return ret;
	}


	/* 端末に応じて使われる筆のポジションをオフセットする*/
	public int get_hitofude_offset_y() {

		// iphone_5_9_16 keeps the zero offset, and only the other two classes shift the brush.
		int ret = 0;
		screen_type_enum screen_type = get_screen_type();

		if (screen_type == screen_type_enum.ipad_3_4) {
			ret = hitofude_offset_y_ipad;
		} else if (screen_type == screen_type_enum.iphone_4_2_3) {
			ret = hitofude_offset_y_iphone4;
		}

		return ret;
	}


	/* スクロールパネルのrebound位置をデバイスごとに取得 */
	public float get_panel_level_offset_y_bottom() {
		// This bottom offset feeds re_bound_panel.reclip, which sizes the level panel's clip
		// region from it.
		float ret = -220f;
		screen_type_enum screen_type = get_screen_type();

		if (screen_type == screen_type_enum.iphone_5_9_16) {
			ret = -360f;
		} else	if (screen_type == screen_type_enum.iphone_4_2_3) {
			ret = -272f;
		} else	if (screen_type == screen_type_enum.ipad_3_4) {
			ret = -220f;
		}

		return ret;
	}


	/* offset値を取得() */
	public Vector2 object_reposition(ngui_screen_adjust.object_type input_object) {

		// Types not listed below get (0, 0).
		Vector2 ret = new Vector2(0, 0);
		if (input_object == ngui_screen_adjust.object_type.result_button) {
			ret = new Vector2(0, -210f);
			if (get_screen_type() == screen_type_enum.ipad_3_4) {
				ret = new Vector2(0, -160f);
			}
		} else if (input_object == ngui_screen_adjust.object_type.normal_mode) {
			ret = new Vector2(-128f, -92f);
			if (get_screen_type() == screen_type_enum.iphone_5_9_16) {
				ret = new Vector2(0, -32f);
			}
		} else if (input_object == ngui_screen_adjust.object_type.dan_mode) {
			ret = new Vector2(128f, -92f);
			if (get_screen_type() == screen_type_enum.iphone_5_9_16) {
				ret = new Vector2(0, -240f);
			}
		} else if (input_object == ngui_screen_adjust.object_type.large_label_level) {
			// Level labels use the same position on every device.
			ret = new Vector2(0, 430f);
		} else if (input_object == ngui_screen_adjust.object_type.small_label_level) {
			ret = new Vector2(-140f, 360f);
		} else if (input_object == ngui_screen_adjust.object_type.large_label_dan) {
			ret = new Vector2(0, 430f);
			if (get_screen_type() == screen_type_enum.ipad_3_4) {
				ret = new Vector2(-140f, 375f);
			}
		} else if (input_object == ngui_screen_adjust.object_type.small_label_dan) {
			ret = new Vector2(-140f, 360f);
			if (get_screen_type() == screen_type_enum.ipad_3_4) {
				ret = new Vector2(140f, 400f);
			}
		} else if (input_object == ngui_screen_adjust.object_type.turn_label_level) {
			ret = new Vector2(140f, 360f);
		} else if (input_object == ngui_screen_adjust.object_type.turn_label_dan) {
			ret = new Vector2(140f, 360f);
			if (get_screen_type() == screen_type_enum.ipad_3_4) {
				ret = new Vector2(140f, 360f);
			}
		} else if (input_object == ngui_screen_adjust.object_type.result_stars) {
			ret = new Vector2(0, 0);
			// The result stars move up on the shorter screens: 80 on the 2:3 class and 120 on the
			// 3:4 class.
			if (get_screen_type() == screen_type_enum.iphone_4_2_3) {
				ret = new Vector2(0, 80f);
			} else if (get_screen_type() == screen_type_enum.ipad_3_4) {
				ret = new Vector2(0, 120f);
			}
		} else if (input_object == ngui_screen_adjust.object_type.applimotion) {
			ret = new Vector2(0, 200f);
			if (get_screen_type() == screen_type_enum.iphone_4_2_3) {
				ret = new Vector2(0, 260f);
			} else if (get_screen_type() == screen_type_enum.ipad_3_4) {
				ret = new Vector2(0, 280f);
			}
		}

		return ret;
	}
}

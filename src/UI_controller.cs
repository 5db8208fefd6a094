/*
 * Drives the screens and buttons. A tap reaches button_pressed_delay, which plays the click,
 * starts the ripple and stores the button; Update runs its action once the settings' wait time has
 * passed, so only the last press within that wait is acted on. Actions switch among the title,
 * select and play screens through change_screen, load levels through play_level, and open or close
 * the hint and answer windows, pausing the timer meanwhile. level_cleared and
 * button_time_out_pressed record results in the save data and show the result or dan window. In
 * dan mode the next stage waits until the finger is lifted.
 */
using UnityEngine;

/* 画面とボタンの制御 */
public class UI_controller : MonoBehaviour {
	public hitofude_data_controller hitofude_data;
	public UI_animation_controller ui_animation;
	public background_title_depth_controller title_depth;
	public SE_controller SE;
	public ad_controller ad;
	public button_touch_panel_controller touch_panel;
	public button_select_level_controller[] select_buttons;
	public panel_scroll_controller panel_scroll;
	public window_hint_controller window_hint;
	public window_hint_controller window_answer;
	public window_result_controller window_result;
	public window_dan_clear_controller window_dan_clear;
	public time_count_controller time_count;
	public answer_point_animation answer_point;
	public button_pressed_animation_controller ripple;

	/* 画面 */
	public GameObject screen_title;
	public GameObject screen_select;
	public GameObject screen_play;
	public UILabel label_progress;	//選択画面の達成度
	public UILabel label_level;		//プレイ画面のレベル(段位)
	public UILabel label_stage;		//段位チャレンジのステージ

	public float dan_window_time = 2f;	//段位ウィンドウを閉じるまでの秒数

	/// <summary>
	/// While true, button_touch_panel_pressed ignores presses on the board.
	/// </summary>
	public bool is_repositioning_screen;
	public bool is_dan;
	/// <summary>
	/// dan is the chosen dan index and dan_stage the zero-based stage within it.
	/// </summary>
	public int dan;
	public int dan_stage;
	/// <summary>
	/// Counts normal-mode clears only, for the ad interval.
	/// </summary>
	public int clear_count;
	public bool is_next_stage;	//指が離れたら次のステージ

	button_controller pressed_button;	//波紋の後に処理するボタン
	/// <summary>
	/// Time.time at the moment pressed_button was stored.
	/// </summary>
	float pressed_time;

	void Start () {
		show_screen(UI_animation_controller.animation_type.home);
	}

	void Update () {
		// pressed_button is cleared before the action runs, so the action itself may take a new
		// press. With a 0.2 wait, a press at 3.0 is acted on in the first frame at or after 3.2.
		if (pressed_button != null && Time.time >= pressed_time + hitofude_data.settings.button_pressed_animation_wait_time) {
			button_controller button = pressed_button;
			pressed_button = null;
			button_action(button);
		}
		//クリアした指が新しい盤面に触れないように、離れてから次のステージを読む
		if (is_next_stage && time_count.is_counting && !Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0) && Input.touchCount == 0) {
			// play_level clears is_next_stage, so each stage loads only once; a timer that has
			// stopped counting keeps the next stage from loading.
			play_level(hitofude_data.settings.dan_to_level(dan));
		}
	}

	/* ボタンが押された: 音と波紋、待ってから処理 */
	public void button_pressed_delay(button_controller button) {
		hitofude_settings settings = hitofude_data.settings;
		// The home diameter is the default for every type not listed, such as undo, restart and
		// hint.
		int diameter = settings.button_home_ripple_diameter;
		switch (button.type) {
		case button_controller.button_type.button_mode_normal:
		case button_controller.button_type.button_mode_dan:
			diameter = settings.button_mode_ripple_diameter;
			break;
		case button_controller.button_type.button_select_level:
		case button_controller.button_type.button_select_dan:
			diameter = settings.button_level_ripple_diameter;
			break;
		case button_controller.button_type.button_hint_yes:
		case button_controller.button_type.button_hint_no:
		case button_controller.button_type.button_answer_yes:
		case button_controller.button_type.button_answer_no:
			diameter = settings.button_window_ripple_diameter;
			break;
		case button_controller.button_type.button_next:
			diameter = settings.button_next_ripple_diameter;
			break;
		}
		// Only button_home_no_SE presses are silent.
		if (button.type != button_controller.button_type.button_home_no_SE) {
			SE.play_audio(SE_controller.SE_list.click);
		}
		ripple.animation_start(button.transform.position, diameter, button);
		pressed_button = button;
		pressed_time = Time.time;
	}

	void button_action(button_controller button) {
		hitofude_settings settings = hitofude_data.settings;
		switch (button.type) {
		case button_controller.button_type.button_mode_normal:
			is_dan = false;
			// show_list runs before the screen changes, so the list is filled with is_dan already
			// set.
			show_list();
			change_screen(UI_animation_controller.animation_type.normal_mode);
			break;
		case button_controller.button_type.button_mode_dan:
			is_dan = true;
			show_list();
			change_screen(UI_animation_controller.animation_type.dan_mode);
			break;
		case button_controller.button_type.button_select_level:
			play_level(button.level);
			change_screen(UI_animation_controller.animation_type.play_level);
			break;
		case button_controller.button_type.button_select_dan:
			dan = button.level;
			// Dan play starts at stage 0, with the level chosen by settings.dan_to_level.
			dan_stage = 0;
			play_level(settings.dan_to_level(dan));
			change_screen(UI_animation_controller.animation_type.play_dan);
			break;
		case button_controller.button_type.button_home:
		case button_controller.button_type.button_home_no_SE:
			// The timer is stopped and every window closed before going home, so nothing stays
			// open or counting behind the title.
			time_count.stop_count();
			close_windows();
			change_screen(UI_animation_controller.animation_type.home);
			break;
		case button_controller.button_type.button_undo:
			hitofude_data.undo();
			break;
		case button_controller.button_type.button_restart:
			hitofude_data.restart();
			break;
		case button_controller.button_type.button_hint:
			open_window(window_hint);
			break;
		case button_controller.button_type.button_hint_yes:
			// The hint is recorded in the save data and on the puzzle data, which lowers the
			// result to fantastic; the marker is placed at answer_start's local position.
			hitofude_data.save_data.hint_used();
			hitofude_data.is_hint_used = true;
			close_window(window_hint);
			answer_point.set_position(hitofude_data.answer_start().transform.localPosition);
			answer_point.animation_start();
			break;
		case button_controller.button_type.button_hint_no:
			close_window(window_hint);
			break;
		case button_controller.button_type.button_answer:
			open_window(window_answer);
			break;
		case button_controller.button_type.button_answer_yes:
			hitofude_data.save_data.answer_used();
			hitofude_data.is_answer_used = true;
			close_window(window_answer);
			// restart comes before trace_answer, so the answer is traced on a cleared board.
			hitofude_data.restart();
			hitofude_data.trace_answer();
			break;
		case button_controller.button_type.button_answer_no:
			close_window(window_answer);
			break;
		case button_controller.button_type.button_next:
			// On the last level nothing happens: with max_level 6, next does nothing on level
			// index 5.
			if (hitofude_data.level + 1 < settings.max_level) {
				play_level(hitofude_data.level + 1);
			}
			break;
		case button_controller.button_type.button_tweet:
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				tweet(settings.tweet_comment_iOS, settings.tweet_url_iOS);
			} else {
				tweet(settings.tweet_comment_android, settings.tweet_url_android);
			}
			break;
		case button_controller.button_type.button_review:
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				Application.OpenURL(settings.review_url_iOS);
			} else {
				Application.OpenURL(settings.review_url_andorid);
			}
			break;
		case button_controller.button_type.button_applipromotion:
			ad.show_wall();
			break;
		}
	}

	void tweet(string comment, string url) {
		// Both parts go through Uri.EscapeDataString, so spaces, ampersands and non-ASCII text
		// survive in the query string.
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(comment) + "&url=" + System.Uri.EscapeDataString(url));
	}

	/* 画面の切り替え(スクリプトで動かすときは終わりもここで) */
	void change_screen(UI_animation_controller.animation_type input_type) {
		// The screen is shown before its animation starts; when the animation runs by script,
		// animation_end is called here at once.
		show_screen(input_type);
		ui_animation.animation_start(input_type);
		if (ui_animation.animate_by_script) {
			animation_end(input_type);
		}
	}

	void show_screen(UI_animation_controller.animation_type input_type) {
		// Each screen is active only for its own animation types, so exactly one of the three is
		// shown for home, the modes or play.
		screen_title.SetActive(input_type == UI_animation_controller.animation_type.home);
		screen_select.SetActive(input_type == UI_animation_controller.animation_type.normal_mode || input_type == UI_animation_controller.animation_type.dan_mode);
		screen_play.SetActive(input_type == UI_animation_controller.animation_type.play_level || input_type == UI_animation_controller.animation_type.play_dan);
	}

	public void animation_end(UI_animation_controller.animation_type input_type) {
		if (input_type == UI_animation_controller.animation_type.home) {
			title_depth.change_layer_back();
		} else if (input_type == UI_animation_controller.animation_type.play_dan) {
			// The dan timer starts only when the play_dan animation ends, so the slide-in time is
			// not counted.
			time_count.start_count(hitofude_data.settings.dan_stage_remaining_time_in_seconds);
		}
	}

	/* レベル(段位)の一覧 */
	void show_list() {
		hitofude_settings settings = hitofude_data.settings;
		for (int i = 0; i < select_buttons.Length; i++) {
			button_select_level_controller button = select_buttons[i];
			// Normal mode shows the first max_level buttons, labelled 1 to N; dan mode shows the
			// ones is_dan_available allows, labelled with the dan name. With max_level 6, index 6
			// is hidden in normal mode.
			bool is_shown = i < settings.max_level;
			string label = (i + 1).ToString();
			if (is_dan) {
				is_shown = settings.is_dan_available(i);
				label = is_shown ? settings.int_to_dan(i) : label;
			}
			if (is_shown) {
				// change_label is given the button's current state, and set_state then reads the
				// saved state.
				button.change_label(i, label, button.state, is_dan);
				button.set_state(hitofude_data.save_data);
				button.show_button();
				button.enable_button();
			} else {
				button.hide_button();
			}
		}
		if (is_dan) {
			label_progress.text = hitofude_data.save_data.get_dan_progress();
		} else {
			label_progress.text = hitofude_data.save_data.get_level_progress();
		}
		// The panel is repositioned after visibility changes, since hidden buttons change the
		// list's extent.
		panel_scroll.reposition();
	}

	void play_level(int input_level) {
		// Clears any pending stage, hides the result and hint marker, and puts the board back to
		// no pan and a scale of 1 before touch is enabled.
		is_next_stage = false;
		hitofude_data.load_level(input_level);
		window_result.hide_result();
		answer_point.animation_end();
		button_touch_panel_pinched(new Vector2(0, 0), 1);
		touch_panel.enable_touch_panel();
		// Levels are shown one-based, so index 0 reads 1. In dan mode both labels are replaced:
		// for dan_stage 1 with a max_dan_stage of 5, the stage reads 2/5.
		label_level.text = (input_level + 1).ToString();
		label_stage.text = string.Empty;
		if (is_dan) {
			label_level.text = hitofude_data.settings.int_to_dan(dan);
			label_stage.text = (dan_stage + 1) + "/" + hitofude_data.settings.max_dan_stage;
		}
	}

	/* 全ての線をなぞった */
	public void level_cleared() {
		hitofude_settings settings = hitofude_data.settings;
		touch_panel.disable_touch_panel();
		if (is_dan) {
			// A stage before the last only advances dan_stage and flags the next stage for Update.
			// After the last stage the dan gets state One, and the next dan, if available, is
			// unlocked with Zero.
			if (dan_stage + 1 < settings.max_dan_stage) {
				dan_stage++;
				is_next_stage = true;
				return;
			}
			time_count.stop_count();
			hitofude_data.save_data.set_select_dan_data(dan, button_select_level_controller.level_state.One);
			if (settings.is_dan_available(dan + 1)) {
				hitofude_data.save_data.set_select_dan_data(dan + 1, button_select_level_controller.level_state.Zero);
			}
			SE.play_audio(SE_controller.SE_list.clear);
			show_dan_window(window_dan_clear_controller.animation_state.cleared);
			return;
		}

		SE.play_audio(SE_controller.SE_list.clear);
		//ヒントも答えも使わなければperfect
		window_result_controller.result result = window_result_controller.result.perfect;
		button_select_level_controller.level_state stars = button_select_level_controller.level_state.Three;
		// The answer outranks the hint: using both gives good and one star.
		if (hitofude_data.is_answer_used) {
			result = window_result_controller.result.good;
			stars = button_select_level_controller.level_state.One;
		} else if (hitofude_data.is_hint_used) {
			result = window_result_controller.result.fantastic;
			stars = button_select_level_controller.level_state.Two;
		}
		hitofude_data.save_data.set_select_level_data(hitofude_data.level, stars);
		// Clearing a level unlocks the next one, unless it is the last.
		if (hitofude_data.level + 1 < settings.max_level) {
			hitofude_data.save_data.set_select_level_data(hitofude_data.level + 1, button_select_level_controller.level_state.Zero);
		}
		window_result.show_result(result);

		clear_count++;
		// With an interval of 3, the ad wall opens on the 3rd, 6th and later clears.
		if (settings.show_interstitial_automatically && clear_count % settings.interstitial_interval == 0) {
			ad.show_wall();
		}
	}

	/* 段位チャレンジの時間切れ */
	public void button_time_out_pressed() {
		SE.play_audio(SE_controller.SE_list.time_out);
		// The board is disabled and play marked as stopped before the time-out window is shown.
		touch_panel.disable_touch_panel();
		hitofude_data.is_playing = false;
		show_dan_window(window_dan_clear_controller.animation_state.time_out);
	}

	void show_dan_window(window_dan_clear_controller.animation_state input_state) {
		// The window is activated first, since the coroutine below is started on it by name and an
		// inactive object cannot run one.
		window_dan_clear.gameObject.SetActive(true);
		window_dan_clear.show_window(hitofude_data.settings.int_to_dan(dan), input_state);
		window_dan_clear.StartCoroutine("wait_for_seconds", dan_window_time);
	}

	//ヒント・答えのウィンドウを開いている間は時間を止める
	void open_window(window_hint_controller window) {
		// Pause and resume are paired by open_window and close_window; going home closes the
		// windows without resuming but stops the timer first.
		time_count.pause_count();
		window.gameObject.SetActive(true);
	}

	void close_window(window_hint_controller window) {
		window.gameObject.SetActive(false);
		time_count.resume_count();
	}

	void close_windows() {
		window_hint.gameObject.SetActive(false);
		window_answer.gameObject.SetActive(false);
		window_result.hide_result();
		window_dan_clear.gameObject.SetActive(false);
	}

	/* 盤面が押された(盤面の座標) */
	public void button_touch_panel_pressed(Vector2 input_position) {
		if (is_repositioning_screen) {
			return;
		}
		GameObject point = hitofude_data.point_at(input_position);
		if (point != null) {
			//書き始めたらドラッグで動かさない
			touch_panel.non_drag_mode = true;
			// point_at gives null off any point, so a press between points does nothing here.
			hitofude_data.point_clicked(point);
		}
	}

	//ピンチが始まったら書いている途中のタッチを終える
	public void button_touch_panel_unpressed() {
		// Clearing non_drag_mode lets the board be dragged again.
		touch_panel.non_drag_mode = false;
	}

	public void button_touch_panel_pinched(Vector2 input_position, float input_scale) {
		// Only x and y of the pan are replaced and its z is kept; the scale is uniform in x and y
		// with z at 1. play_level passes (0, 0) and 1 to reset the board.
		float z = touch_panel.touch_position.localPosition.z;
		touch_panel.touch_position.localPosition = new Vector3(input_position.x, input_position.y, z);
		touch_panel.touch_scale.localScale = new Vector3(input_scale, input_scale, 1);
	}
}

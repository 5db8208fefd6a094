/*
 * Builds the whole game object tree in code, setting each component's fields as the scene file
 * would, and imitates input by setting Input's fields and sending NGUI's messages. build resets
 * the host and calls build_scene, which creates the data objects first, then the UI controller,
 * audio and ads, then the three screens, and last the ripple and the screen animation, which reads
 * the title's depth controller. The input methods set the mouse or touches, run frames of
 * frame_time, send OnPress, OnClick or OnDrag, and then let time pass, so delayed button actions
 * finish before the next command. An instance remembers whether the touch panel was pressed, so
 * release can send the matching OnPress(false).
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene, which Unity would load from its scene file: built here in code and wired as the inspector
/// would, with the player's input passed on as Unity and NGUI would. The example program and the tests use it.
/// Art is blank: textures and clips are empty placeholders with names.
/// </summary>
public class scene {
	/// <summary>
	/// Seconds per simulated frame; run rounds any duration up to whole frames of this length.
	/// </summary>
	public const float frame_time = 0.05f;

	public hitofude_settings settings;
	public save_data_controller save_data;
	public hitofude_data_controller data;
	public UI_controller ui;
	public UI_animation_controller ui_animation;
	public button_touch_panel_controller touch_panel;
	public BGM_controller BGM;
	public SE_controller SE;
	public ad_controller ad;
	public UIViewport viewport;
	/// <summary>
	/// Every level button in creation order; UI_controller receives the same buttons as an array.
	/// </summary>
	public List<button_select_level_controller> list = new List<button_select_level_controller>();
	public GameObject title, select, play;

	/// <summary>
	/// Set by touch only when the press fell inside the touch panel, and cleared by release.
	/// </summary>
	bool is_touch_panel_pressed;

	/// <summary>
	/// The local position is set after parenting, so x and y are relative to the parent and z is
	/// always 0; a null parent leaves the object at the root.
	/// </summary>
	static GameObject make(string name, Transform parent, float x, float y) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	static UILabel make_label(string name, Transform parent, float x, float y, string text) {
		UILabel label = make(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Every button gets a texture and a 100 by 60 collider, which click needs. It also reads the
	/// ui field, so ui must exist before any button is made.
	/// </summary>
	button_controller make_button(string name, Transform parent, button_controller.button_type type, float x, float y) {
		GameObject o = make(name, parent, x, y);
		o.AddComponent<UITexture>();
		o.AddComponent<BoxCollider>().size = new Vector3(100, 60, 1);
		button_controller button = o.AddComponent<button_controller>();
		button.ui = ui;
		button.type = type;
		return button;
	}

	void adjust(GameObject o, ngui_screen_adjust.object_type type) {
		ngui_screen_adjust adjust = o.AddComponent<ngui_screen_adjust>();
		adjust.ui = ui;
		adjust.type = type;
	}

	/// <summary>
	/// name.Substring(7) drops the first seven characters, so "window_hint" gives button_hint_yes
	/// and button_hint_no. The yes button's textures, label and collider are handed to the window
	/// so that it can change how the button looks and whether it takes clicks. The window starts
	/// hidden.
	/// </summary>
	window_hint_controller make_window(string name, bool is_hint, button_controller.button_type yes, button_controller.button_type no) {
		GameObject o = make(name, play.transform, 0, 0);
		window_hint_controller window = o.AddComponent<window_hint_controller>();
		window.ui = ui;
		window.is_hint = is_hint;
		window.remaining_time = make_label("label_remaining_time", o.transform, 0, 60, "");
		button_controller yes_button = make_button("button_" + name.Substring(7) + "_yes", o.transform, yes, -100, -60);
		window.yes_fore = yes_button.GetComponent<UITexture>();
		window.yes_back = make("yes_back", yes_button.transform, 0, 0).AddComponent<UITexture>();
		window.yes_label = make_label("label_yes", yes_button.transform, 0, 0, "はい");
		window.box = yes_button.GetComponent<BoxCollider>();
		make_button("button_" + name.Substring(7) + "_no", o.transform, no, 100, -60);
		o.SetActive(false);
		return window;
	}

	static AudioClip clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Host.reset runs before anything is created, so each build starts again from scratch.
	/// </summary>
	public static scene build() {
		Host.reset();
		scene s = new scene();
		s.build_scene();
		return s;
	}

	void build_scene() {
		// One object carries the settings, save data and puzzle data, which reference each other.
		// set_values fills the settings before any screen is built, because build_select and
		// build_play size themselves from them.
		GameObject game = make("hitofude_data", null, 0, 0);
		settings = game.AddComponent<hitofude_settings>();
		save_data = game.AddComponent<save_data_controller>();
		data = game.AddComponent<hitofude_data_controller>();
		save_data.hitofude_data = data;
		data.settings = settings;
		data.save_data = save_data;
		set_values();

		// data.ui and ui.hitofude_data are linked both ways here, before make_button needs ui.
		ui = make("UI_controller", null, 0, 0).AddComponent<UI_controller>();
		data.ui = ui;
		ui.hitofude_data = data;

		// click and drag convert object positions to pixels through this camera.
		Camera.main = make("main_camera", null, 0, 0).AddComponent<Camera>();
		GameObject background = make("background", null, 0, 0);
		background.AddComponent<UITexture>();
		background.AddComponent<ngui_scale>();
		background.AddComponent<background_panel_controller>();

		GameObject BGM_object = make("button_BGM", null, 250, 520);
		BGM_object.AddComponent<AudioSource>();
		BGM = BGM_object.AddComponent<BGM_controller>();
		BGM.BGM = clip("bgm");
		GameObject SE_object = make("button_SE", null, 180, 520);
		SE_object.AddComponent<AudioSource>();
		SE = SE_object.AddComponent<SE_controller>();
		SE.click = clip("click");
		SE.clear = clip("clear");
		SE.dot = clip("dot");
		SE.time_out = clip("time_out");
		ui.SE = SE;
		data.SE = SE;

		GameObject ad_object = make("ad", null, 0, 0);
		ad = ad_object.AddComponent<ad_controller>();
		ad.nendadbanner = make("nend_banner", ad_object.transform, 0, -540).AddComponent<NendAdBanner>();
		ad.nendadicon = make("nend_icon", ad_object.transform, 0, 460).AddComponent<NendAdIcon>();
		ui.ad = ad;

		// The order matters: build_play sets touch_panel and data.board, and the title made first
		// is read by the animation setup below.
		build_title();
		build_select();
		build_play();

		GameObject ripple_object = make("ripple", null, 0, 0);
		button_pressed_animation_controller ripple = ripple_object.AddComponent<button_pressed_animation_controller>();
		ripple.ui = ui;
		ripple.texture = ripple_object.AddComponent<UITexture>();
		ripple.circle = ripple_object.AddComponent<color_controller>();
		ripple.animator = ripple_object.AddComponent<Animator>();
		ripple.animation = ripple_object.AddComponent<ngui_animation>();
		// Three ripple frames, named ripple_1 to ripple_3.
		for (int i = 1; i <= 3; i++) ripple.animation.animation_sprites.Add(new Texture { name = "ripple_" + i });
		ui.ripple = ripple;

		GameObject animation = make("UI_animation", null, 0, 0);
		ui_animation = animation.AddComponent<UI_animation_controller>();
		ui_animation.ui = ui;
		ui_animation.animator = animation.AddComponent<Animator>();
		ui_animation.controller = new RuntimeAnimatorController { name = "background_slide" };
		ui_animation.animator.runtimeAnimatorController = ui_animation.controller;
		ui_animation.title = title.GetComponent<background_title_depth_controller>();
		ui.ui_animation = ui_animation;
		ui.title_depth = ui_animation.title;
	}

	void set_values() {
		// There are six levels and three dans; dan_list and both range arrays hold one entry for
		// each dan, at the same index.
		settings.max_level = 6;
		settings.max_dan = 2;
		settings.dan_list = new string[] { "初段", "二段", "三段" };
		settings.dan_range_min = new int[] { 0, 2, 3 };
		settings.dan_range_max = new int[] { 2, 4, 5 };
		settings.tweet_comment_iOS = settings.tweet_comment_android = "一筆書きパズルで遊んでいます";
		settings.tweet_url_iOS = "https://example.com/hitofude/ios";
		settings.tweet_url_android = "https://example.com/hitofude/android";
		settings.review_url_iOS = "https://example.com/hitofude/ios/review";
		settings.review_url_andorid = "https://example.com/hitofude/android/review";
		settings.show_interstitial_automatically = true;
		// With an interval of 3, level_cleared opens the ad wall on every third normal-mode clear.
		settings.interstitial_interval = 3;
		settings.reposition_aftar_pinch = true;
		settings.move_on_border = true;
		settings.border_ratio = 0.2f;
		settings.move_speed_pixel_in_second = 400;
		settings.move_by_drag = true;
		// Together with apply_click_detection_limit_time_to_all_buttons, this is what makes a held
		// click longer than half a second behave differently.
		settings.button_select_level_click_detection_limit_time = 0.5f;
		settings.apply_click_detection_limit_time_to_all_buttons = true;
		settings.button_select_level_click_detection_limit_pixel = 20;
		settings.button_applipromotion_click_detection_delay_time = 0.2f;
		settings.line_width = 6;
		settings.point_diameter = 30;
		settings.point_collider_diameter = 60;
		settings.max_touch_scale = 3;
		settings.base_color = new Color(0.2f, 0.2f, 0.2f);
		settings.white = new Color(1, 1, 1);
		settings.red = new Color(0.9f, 0.2f, 0.2f);
		settings.button_unavailable = new Color(0.7f, 0.7f, 0.7f);
		settings.button_unavailable_label = new Color(0.5f, 0.5f, 0.5f);
		// Ripple sizes for each kind of button; UI_controller.button_pressed_delay chooses among
		// them by button type.
		settings.button_mode_ripple_diameter = 300;
		settings.button_level_ripple_diameter = 120;
		settings.button_home_ripple_diameter = 100;
		settings.button_window_ripple_diameter = 200;
		settings.button_next_ripple_diameter = 200;
		// Delay between a press and its action; click's half-second wait afterwards covers it.
		settings.button_pressed_animation_wait_time = 0.2f;
	}

	void build_title() {
		title = make("title", null, 0, 0);
		ui.screen_title = title;
		background_title_depth_controller depth = title.AddComponent<background_title_depth_controller>();
		GameObject back = make("title_background", title.transform, 0, 0);
		back.AddComponent<UITexture>();
		depth.background_depth = back.AddComponent<depth_controller>();
		// Both mode buttons are placed at the origin with an ngui_screen_adjust of their own type,
		// and their depth controllers, with their labels', are handed to the title's depth
		// controller.
		button_controller normal = make_button("button_mode_normal", title.transform, button_controller.button_type.button_mode_normal, 0, 0);
		adjust(normal.gameObject, ngui_screen_adjust.object_type.normal_mode);
		depth.button_mode_normal_depth = normal.gameObject.AddComponent<depth_controller>();
		depth.button_mode_normal_label_depth = make_label("label_mode_normal", normal.transform, 0, 0, "ノーマル").gameObject.AddComponent<depth_controller>();
		button_controller dan = make_button("button_mode_dan", title.transform, button_controller.button_type.button_mode_dan, 0, 0);
		adjust(dan.gameObject, ngui_screen_adjust.object_type.dan_mode);
		depth.button_mode_dan_depth = dan.gameObject.AddComponent<depth_controller>();
		depth.button_mode_dan_label_depth = make_label("label_mode_dan", dan.transform, 0, 0, "段位").gameObject.AddComponent<depth_controller>();
	}

	void build_select() {
		select = make("select", null, 0, 0);
		ui.screen_select = select;
		make_button("button_home_no_SE", select.transform, button_controller.button_type.button_home_no_SE, -250, 500);
		ui.label_progress = make_label("label_progress", select.transform, 0, 420, "");

		// list_panel carries the panel, its drag, the rebound and the custom scroll; look skips
		// this name when printing labels.
		GameObject panel_object = make("list_panel", select.transform, 0, 0);
		UIPanel panel = panel_object.AddComponent<UIPanel>();
		re_bound_panel rebound = panel_object.AddComponent<re_bound_panel>();
		rebound.ui = ui;
		panel_scroll_controller panel_scroll = panel_object.AddComponent<panel_scroll_controller>();
		panel_scroll.panel = panel;
		panel_scroll.drag = panel_object.AddComponent<UIDraggablePanel>();
		panel_scroll.rebound = rebound;
		custom_scroll scroll = panel_object.AddComponent<custom_scroll>();
		scroll.panel = panel_object.transform;
		ui.panel_scroll = panel_scroll;

		// The buttons go in rows of five, 120 units apart: button i sits at x = -240 + 120 * (i %
		// 5), y = 300 - 120 * (i / 5), so i = 6 lands at (-120, 180). The count comes from
		// max_button_level_shown, and show_list hides the buttons it does not need.
		for (int i = 0; i < settings.max_button_level_shown; i++) {
			GameObject owner = make("list_button_" + (i + 1), panel_object.transform, -240 + 120 * (i % 5), 300 - 120 * (i / 5));
			button_select_level_controller button = owner.AddComponent<button_select_level_controller>();
			button.ui = ui;
			button.scroll = scroll;
			button.button = owner.AddComponent<button_controller>();
			button.button.ui = ui;
			button.color = owner.AddComponent<color_controller>();
			// The collider lives on a child part, list_N, whose own button_select_level_controller
			// links back to the owning button through parent.
			GameObject part = make("list_" + (i + 1), owner.transform, 0, 0);
			button.box = part.AddComponent<BoxCollider>();
			button.box.size = new Vector3(100, 100, 1);
			part.AddComponent<button_select_level_controller>().parent = button;
			button.background = make("background", owner.transform, 0, 0);
			button.background.AddComponent<UITexture>();
			button.uilabel = make_label("label", owner.transform, 0, 0, "");
			button.label = button.uilabel.gameObject;
			button.label.AddComponent<depth_controller>();
			// The locked and the four state objects all share one spot, 30 units below the label.
			button.locked = make("locked", owner.transform, 0, -30);
			button.zero = make("zero", owner.transform, 0, -30);
			button.one = make("one", owner.transform, 0, -30);
			button.two = make("two", owner.transform, 0, -30);
			button.three = make("three", owner.transform, 0, -30);
			list.Add(button);
		}
		ui.select_buttons = list.ToArray();
	}

	void build_play() {
		play = make("play", null, 0, 0);
		ui.screen_play = play;
		// The touch panel is centred halfway between y = 320 and the level panel's bottom offset;
		// with a bottom of -400 it sits at y = -40.
		float bottom = settings.get_panel_level_offset_y_bottom();
		GameObject panel = make("touch_panel", play.transform, 0, (320 + bottom) / 2);
		touch_panel = panel.AddComponent<button_touch_panel_controller>();
		touch_panel.ui = ui;
		touch_panel.box = panel.AddComponent<BoxCollider>();
		// touch_position holds the pan and its child touch_scale holds the zoom; data.board is the
		// scale transform, and button_touch_panel_pinched writes both.
		touch_panel.touch_position = make("touch_position", play.transform, 0, 0).transform;
		touch_panel.touch_scale = make("touch_scale", touch_panel.touch_position, 0, 0).transform;
		data.board = touch_panel.touch_scale;
		ui.touch_panel = touch_panel;

		GameObject pinch = make("pinch_point", play.transform, 0, 0);
		touch_panel.pinch_point = pinch.AddComponent<hitofude_point_parent_controller>();
		touch_panel.pinch_point.point = make("pinch_centre", pinch.transform, 0, 0);
		pinch.SetActive(false);
		make("touch_controller", play.transform, 0, 0).AddComponent<touch_controller>().hitofude_data = data;

		// The viewport corners are children of the scaled board and frame a square one puzzle
		// width wide, centred at offset_y, so they move with the pan and zoom.
		float half_width = settings.get_hitofude_width() / 2f;
		float offset_y = settings.get_hitofude_offset_y();
		GameObject viewport_camera = make("viewport_camera", null, 0, 0);
		viewport_camera.AddComponent<Camera>();
		viewport = viewport_camera.AddComponent<UIViewport>();
		viewport.topLeft = make("viewport_top_left", touch_panel.touch_scale, -half_width, half_width + offset_y).transform;
		viewport.bottomRight = make("viewport_bottom_right", touch_panel.touch_scale, half_width, -half_width + offset_y).transform;

		make_button("button_home", play.transform, button_controller.button_type.button_home, -250, 500);
		make_button("button_tweet", play.transform, button_controller.button_type.button_tweet, 150, 500);
		make_button("button_review", play.transform, button_controller.button_type.button_review, 250, 500);
		make_button("button_undo", play.transform, button_controller.button_type.button_undo, -200, -420);
		make_button("button_restart", play.transform, button_controller.button_type.button_restart, -70, -420);
		make_button("button_hint", play.transform, button_controller.button_type.button_hint, 70, -420);
		make_button("button_answer", play.transform, button_controller.button_type.button_answer, 200, -420);
		adjust(make_button("button_applipromotion", play.transform, button_controller.button_type.button_applipromotion, 0, 0).gameObject, ngui_screen_adjust.object_type.applimotion);

		GameObject level_label = make_label("label_level", play.transform, 0, 0, "").gameObject;
		adjust(level_label, ngui_screen_adjust.object_type.large_label_level);
		ui.label_level = level_label.GetComponent<UILabel>();
		GameObject stage_label = make_label("label_stage", play.transform, 0, 0, "").gameObject;
		adjust(stage_label, ngui_screen_adjust.object_type.turn_label_dan);
		ui.label_stage = stage_label.GetComponent<UILabel>();
		GameObject timer = make_label("label_timer", play.transform, 0, 0, "").gameObject;
		adjust(timer, ngui_screen_adjust.object_type.small_label_dan);
		ui.time_count = timer.AddComponent<time_count_controller>();
		ui.time_count.ui = ui;

		// The hint marker sits on the board's scale transform and uses one transform as both its
		// position and its scale; its ring and label start hidden.
		GameObject answer_point = make("answer_point", touch_panel.touch_scale, 0, 0);
		ui.answer_point = answer_point.AddComponent<answer_point_animation>();
		answer_point.AddComponent<Animator>();
		ui.answer_point.ui = ui;
		ui.answer_point.position = answer_point.transform;
		ui.answer_point.scale = answer_point.transform;
		ui.answer_point.point_anim = make("answer_point_ring", answer_point.transform, 0, 0);
		ui.answer_point.label = make_label("label_answer_point", answer_point.transform, 0, 40, "ここから").gameObject;
		ui.answer_point.point_anim.SetActive(false);
		ui.answer_point.label.SetActive(false);

		// Hint and answer windows differ only in is_hint and in their yes and no button types.
		ui.window_hint = make_window("window_hint", true, button_controller.button_type.button_hint_yes, button_controller.button_type.button_hint_no);
		ui.window_answer = make_window("window_answer", false, button_controller.button_type.button_answer_yes, button_controller.button_type.button_answer_no);

		GameObject result = make("window_result", play.transform, 0, 0);
		adjust(result, ngui_screen_adjust.object_type.result_stars);
		ui.window_result = result.AddComponent<window_result_controller>();
		GameObject[] results = new GameObject[3];
		string[] names = { "good", "fantastic", "perfect" };
		// Each of the three result labels carries its own button_next, and all three start hidden.
		for (int i = 0; i < 3; i++) {
			results[i] = make_label("result_" + names[i], result.transform, 0, 0, names[i]).gameObject;
			adjust(make_button("button_next", results[i].transform, button_controller.button_type.button_next, 0, 0).gameObject, ngui_screen_adjust.object_type.result_button);
			results[i].SetActive(false);
		}
		ui.window_result.good = results[0];
		ui.window_result.fantastic = results[1];
		ui.window_result.perfect = results[2];

		GameObject dan_window = make("window_dan_clear", play.transform, 0, 0);
		ui.window_dan_clear = dan_window.AddComponent<window_dan_clear_controller>();
		ui.window_dan_clear.label = make_label("label_dan_clear", dan_window.transform, 0, 0, "");
		dan_window.SetActive(false);
	}

	// The ad test screen: button.cs over ad_controller, in test mode so that its language switch counts.
	public static ad_controller build_ad_test() {
		// Only an ad controller and the button component exist, so Program's game stays null and
		// only GUI buttons are shown.
		Host.reset();
		GameObject o = new GameObject("ad");
		ad_controller ad = o.AddComponent<ad_controller>();
		ad.is_test = true;
		ad.is_japanese = true;
		ad.nendadbanner = o.AddComponent<NendAdBanner>();
		ad.nendadicon = o.AddComponent<NendAdIcon>();
		o.AddComponent<button>().ad = ad;
		return ad;
	}

	// Renames the raw level files DIR/Resources/hitofude_data/FROM..TO to NNN.txt, as change_filename does in Unity.
	public static void rename(int from, int to, string dir) {
		Host.reset();
		// Application.dataPath is pointed at dir before change_filename is created, and a single
		// frame is then run.
		Application.dataPath = dir;
		change_filename change = new GameObject("change_filename").AddComponent<change_filename>();
		change.from = from;
		change.to = to;
		Host.run_frame(frame_time);
	}

	/* The player's input, as Unity and NGUI pass it on */

	public static void run(float seconds) {
		// Runs whole frames until they cover the duration; the 0.001 slack keeps float drift from
		// adding one. 0.5 runs ten frames, 0.2 runs four, 0.12 rounds up to three, and zero or a
		// negative value runs none.
		for (float t = 0; t < seconds - 0.001f; t += frame_time) Host.run_frame(frame_time);
	}

	// A tap on the named object, sent as NGUI sends it to the collider that was hit, held for hold seconds.
	public bool click(string name, float hold = 0) {
		// Fails when the object is missing or its collider is absent or disabled, so a greyed-out
		// yes button refuses clicks. The mouse is placed over the object for code that reads
		// Input.mousePosition. OnClick comes between the two presses, after hold seconds, and half
		// a second then lets delayed button actions run.
		GameObject o = GameObject.Find(name);
		BoxCollider box = o == null ? null : o.GetComponent<BoxCollider>();
		if (box == null || !box.enabled) return false;
		Input.mousePosition = Camera.main.WorldToScreenPoint(o.transform.position);
		o.SendMessage("OnPress", true);
		run(hold);
		o.SendMessage("OnClick");
		o.SendMessage("OnPress", false);
		run(0.5f);
		return true;
	}

	// The mouse button goes down at screen pixels; a press inside the touch panel also reaches it.
	public void touch(float x, float y) {
		// The mouse stays down for one frame before the panel's OnPress, so code polling Input
		// sees the press first. The panel is pressed only when it is enabled, shown, and the point
		// lies in its touch range.
		Input.mouse_button = true;
		Input.mousePosition = new Vector3(x, y, 0);
		Host.run_frame(frame_time);
		if (touch_panel.box.enabled && touch_panel.gameObject.activeInHierarchy && touch_panel.is_position_in_touch_range(touch_panel.screen_position_to_local_position(new Vector2(x, y)))) {
			is_touch_panel_pressed = true;
			touch_panel.gameObject.SendMessage("OnPress", true);
		}
		run(0.2f);
	}

	public void move(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		run(0.2f);
	}

	public void release() {
		Input.mouse_button = false;
		// mouse_button_up is set only when no touches were down, so releasing a pinch does not
		// also count as a mouse release.
		Input.mouse_button_up = Input.touches.Length == 0;
		Input.touches = new Touch[0];
		Host.run_frame(frame_time);
		// OnPress(false) reaches the panel only if touch pressed it, matching the earlier press.
		if (is_touch_panel_pressed) touch_panel.gameObject.SendMessage("OnPress", false);
		is_touch_panel_pressed = false;
		run(0.5f);
	}

	// Two fingers at these pixels; they stay down until release.
	public void pinch(float x1, float y1, float x2, float y2) {
		// The first pinch call begins both touches, and later calls before release move them;
		// after one frame both phases become Moved, so the following frames see a held pinch.
		TouchPhase phase = Input.touches.Length == 0 ? TouchPhase.Began : TouchPhase.Moved;
		Input.touches = new Touch[] { new Touch { position = new Vector2(x1, y1), phase = phase }, new Touch { position = new Vector2(x2, y2), phase = phase } };
		Host.run_frame(frame_time);
		Input.touches[0].phase = Input.touches[1].phase = TouchPhase.Moved;
		run(0.2f);
	}

	// One frame starts the wheel zoom, the next turns it.
	public void wheel(float delta) {
		// The delta stays set for two frames, then returns to zero; a further second of frames
		// lets the zoom settle.
		Input.scroll_wheel = delta;
		Host.run_frame(frame_time);
		Host.run_frame(frame_time);
		Input.scroll_wheel = 0;
		run(1f);
	}

	// Presses the named object (a list part, the background), moves the finger, and lets go.
	public bool drag(string name, float dx, float dy) {
		GameObject o = GameObject.Find(name);
		if (o == null) return false;
		// The move is split into five equal steps: with dx = 100 the pointer advances 20 pixels
		// per frame and OnDrag carries (20, 0) each time. OnClick is sent after the moves as well.
		Vector3 start = Camera.main.WorldToScreenPoint(o.transform.position);
		Input.mousePosition = start;
		o.SendMessage("OnPress", true);
		for (int i = 1; i <= 5; i++) {
			Input.mousePosition = new Vector3(start.x + dx * i / 5, start.y + dy * i / 5, 0);
			o.SendMessage("OnDrag", new Vector2(dx / 5, dy / 5));
			Host.run_frame(frame_time);
		}
		o.SendMessage("OnClick");
		o.SendMessage("OnPress", false);
		run(0.5f);
		return true;
	}

	/// <summary>
	/// Sends a message without an argument; true only means that the object was found.
	/// </summary>
	public bool send(string name, string message) {
		GameObject o = GameObject.Find(name);
		if (o == null) return false;
		o.SendMessage(message);
		run(0.2f);
		return true;
	}

	// Clicks the OnGUI button with this caption, drawn in the last frame.
	public static bool gui(string caption) {
		// The first button drawn in the last frame whose caption matches exactly is used. GUI
		// rectangles count y from the top, so the centre is flipped with Screen.height: a 100-high
		// button at y = 0 on a 1136-high screen is pressed at y = 1086. Two frames are then run.
		foreach (KeyValuePair<Rect, string> button in GUI.buttons) {
			if (button.Value != caption) continue;
			Rect r = button.Key;
			Input.mousePosition = new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0);
			Input.mouse_button_up = true;
			Host.run_frame(frame_time);
			Host.run_frame(frame_time);
			return true;
		}
		return false;
	}
}

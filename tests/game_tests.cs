using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game played through its scene and its host, with clicks and touches passed on as NGUI and Unity would.
public class game_tests {
	scene game;
	StringWriter output = new StringWriter();

	public game_tests() {
		PlayerPrefs.use_file(null);
		Screen.width = 640;
		Screen.height = 1136;
		Application.systemLanguage = SystemLanguage.English;
		Application.platform = RuntimePlatform.Android;
		Console.SetOut(output);
		game = scene.build();
		scene.run(0.5f);
	}

	string said() {
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	Vector3 screen_of(int point_no) {
		return Camera.main.WorldToScreenPoint(game.data.points[point_no].transform.position);
	}

	// One stroke of the finger through these points.
	void trace(params int[] points) {
		Vector3 p = screen_of(points[0]);
		game.touch(p.x, p.y);
		for (int i = 1; i < points.Length; i++) {
			p = screen_of(points[i]);
			game.move(p.x, p.y);
		}
		game.release();
	}

	void trace_answer() {
		trace(game.data.answer.ToArray());
	}

	void play(int level) {
		Assert.True(game.click("button_mode_normal"));
		Assert.True(game.click("list_" + (level + 1)));
	}

	[Fact]
	public void start_shows_the_title_with_music_banner_and_layout() {
		Assert.True(game.title.activeSelf);
		Assert.False(game.select.activeSelf || game.play.activeSelf);
		string text = said();
		Assert.Contains("button_BGM plays bgm", text);
		Assert.Contains("AdMob banner shown", text);
		Assert.Contains("AdMob interstitial loaded", text);
		Assert.Equal(1, PlayerPrefs.GetInt("level_0"));
		Assert.Equal(hitofude_settings.screen_type_enum.iphone_5_9_16, game.settings.screen_type);
		Assert.Equal(-240f, GameObject.Find("button_mode_dan").transform.localPosition.y);
	}

	[Fact]
	public void normal_mode_lists_the_levels_with_their_states() {
		PlayerPrefs.SetInt("level_1", 3);
		Assert.True(game.click("button_mode_normal"));
		Assert.True(game.select.activeSelf && !game.title.activeSelf);
		Assert.Equal("1", game.list[0].uilabel.text);
		Assert.Equal(button_select_level_controller.level_state.Zero, game.list[0].state);
		Assert.True(game.list[1].two.activeSelf);
		Assert.True(game.list[2].locked.activeSelf);
		Assert.False(game.list[6].background.activeSelf);
		Assert.False(game.list[6].box.enabled);
		Assert.Equal("★11.1%", game.ui.label_progress.text);
		Assert.Equal(680f, game.ui.panel_scroll.panel.clipRange.w);
	}

	[Fact]
	public void a_locked_level_refuses_its_click_unless_testing() {
		Assert.True(game.click("button_mode_normal"));
		Assert.True(game.click("list_2"));
		scene.run(1);
		Assert.True(game.select.activeSelf);
		game.settings.is_test = true;
		Assert.True(game.click("button_home_no_SE"));
		play(5);
		Assert.True(game.play.activeSelf);
		Assert.Equal("6", game.ui.label_level.text);
	}

	[Fact]
	public void the_list_follows_the_finger_a_drag_is_no_click_and_it_comes_back_to_the_top() {
		Assert.True(game.click("button_mode_normal"));
		Assert.True(game.drag("list_1", 0, 100));
		Assert.Equal(100f, game.list[0].transform.parent.localPosition.y);
		Assert.True(game.select.activeSelf);
		Assert.Contains("dragged", said());
		Assert.True(game.click("button_home_no_SE"));
		Assert.True(game.click("button_mode_normal"));
		Assert.Equal(0f, game.list[0].transform.parent.localPosition.y);
	}

	[Fact]
	public void playing_a_level_traces_by_touch_and_clears_perfect() {
		play(0);
		Assert.True(game.play.activeSelf);
		Assert.Equal(3, game.data.points.Count);
		Vector3 p = screen_of(0);
		game.touch(p.x, p.y);
		Assert.True(game.touch_panel.non_drag_mode);
		p = screen_of(1);
		game.move(p.x, p.y);
		Assert.Equal(game.settings.red, game.data.lines[0].GetComponent<UIWidget>().color);
		Assert.Contains("plays dot", said());
		game.release();
		trace(1, 2, 0);
		Assert.Contains("plays clear", said());
		Assert.True(game.ui.window_result.perfect.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("level_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("level_1"));
	}

	[Fact]
	public void a_tap_on_a_point_reaches_the_rule_through_the_raycast() {
		play(0);
		game.touch_panel.gameObject.SetActive(false);
		Input.mousePosition = screen_of(2);
		Input.mouse_button_up = true;
		Host.run_frame(scene.frame_time);
		Assert.Equal(2, game.data.current_point());
	}

	[Fact]
	public void undo_and_restart_buttons() {
		play(0);
		trace(0, 1, 2);
		Assert.True(game.click("button_undo"));
		Assert.Equal(1, game.data.current_point());
		Assert.Single(game.data.traced_lines);
		Assert.True(game.click("button_restart"));
		Assert.Empty(game.data.stroke);
		Assert.Equal(game.settings.base_color, game.data.lines[0].GetComponent<UIWidget>().color);
	}

	[Fact]
	public void hint_shows_the_start_then_cools_down_and_the_clear_is_fantastic() {
		play(0);
		Assert.True(game.click("button_hint"));
		Assert.True(game.ui.window_hint.gameObject.activeSelf);
		Assert.True(game.click("button_hint_yes"));
		Assert.True(PlayerPrefs.HasKey("hint"));
		Assert.False(game.ui.window_hint.gameObject.activeSelf);
		Assert.True(game.ui.answer_point.point_anim.activeSelf);
		Assert.Equal(game.data.answer_start().transform.localPosition.y, game.ui.answer_point.position.localPosition.y);

		Assert.True(game.click("button_hint"));
		Assert.Equal("あと 02:00:00", game.ui.window_hint.remaining_time.text);
		Assert.False(game.click("button_hint_yes"));
		Assert.Equal(game.settings.button_unavailable, game.ui.window_hint.yes_fore.color);
		Assert.True(game.click("button_hint_no"));
		Assert.False(game.ui.window_hint.gameObject.activeSelf);

		trace_answer();
		Assert.True(game.ui.window_result.fantastic.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("level_0"));
	}

	[Fact]
	public void answer_traces_the_path_and_the_clear_is_good_after_a_hint_too() {
		PlayerPrefs.SetInt("level_0", 4);
		play(0);
		game.data.is_hint_used = true;
		trace(0, 1);
		Assert.True(game.click("button_answer"));
		Assert.True(game.click("button_answer_yes"));
		Assert.True(PlayerPrefs.HasKey("answer"));
		Assert.Equal(3, game.data.traced_lines.Count);
		Assert.True(game.ui.window_result.good.activeSelf);
		Assert.False(game.ui.window_result.fantastic.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("level_0"));

		Assert.True(game.click("button_next"));
		Assert.True(game.click("button_answer"));
		Assert.Equal("あと 24:00:00", game.ui.window_answer.remaining_time.text);
		PlayerPrefs.SetString("answer", "0");
		scene.run(0.1f);
		Assert.True(game.ui.window_answer.box.enabled);
		Assert.Equal(game.settings.white, game.ui.window_answer.yes_fore.color);
		Assert.True(game.click("button_answer_no"));
		Assert.False(game.ui.window_answer.gameObject.activeSelf);
	}

	[Fact]
	public void next_plays_the_following_level_and_home_goes_back_to_the_title() {
		play(0);
		trace_answer();
		Assert.True(game.click("button_next"));
		Assert.Equal("2", game.ui.label_level.text);
		Assert.Equal(4, game.data.points.Count);
		Assert.False(game.ui.window_result.perfect.activeSelf);
		Assert.True(game.click("button_home"));
		Assert.True(game.title.activeSelf && !game.play.activeSelf);
		Assert.Equal((int)depth_controller.depth_layer.Background_1_Label, GameObject.Find("label_mode_dan").GetComponent<UILabel>().depth);

		// Driven by the Animator, the change ends when its animation event calls animation_end.
		game.ui_animation.animate_by_script = false;
		Assert.True(game.click("button_mode_normal"));
		Assert.Contains("plays background-select_level_slide_anim", said());
		Assert.True(game.click("button_home_no_SE"));
		Assert.Equal((int)depth_controller.depth_layer.Background_1_Label_anim, GameObject.Find("label_mode_dan").GetComponent<UILabel>().depth);
		game.ui_animation.animation_end();
		scene.run(0.1f);
		Assert.Equal((int)depth_controller.depth_layer.Background_1_Label, GameObject.Find("label_mode_dan").GetComponent<UILabel>().depth);
	}

	[Fact]
	public void dan_mode_clears_all_stages_in_time() {
		Assert.True(game.click("button_mode_dan"));
		Assert.Equal("初段", game.list[0].uilabel.text);
		Assert.Equal(button_select_level_controller.level_state.Locked, game.list[1].state);
		Assert.False(game.list[3].background.activeSelf);
		// Every stage is the square: the finger that clears one lifts on a point of the next.
		game.settings.dan_range_min[0] = game.settings.dan_range_max[0] = 1;
		Assert.True(game.click("list_1"));
		Assert.Equal("初段", game.ui.label_level.text);
		Assert.Equal("04:59", game.ui.time_count.GetComponent<UILabel>().text);

		Assert.True(game.click("button_hint"));
		scene.run(60);
		Assert.Equal("04:59", game.ui.time_count.GetComponent<UILabel>().text);
		Assert.True(game.click("button_hint_no"));

		for (int stage = 1; stage <= 5; stage++) {
			Assert.Equal(stage + "/5", game.ui.label_stage.text);
			Assert.Empty(game.data.stroke);
			said();
			trace_answer();
		}
		Assert.False(game.ui.time_count.is_counting);
		Assert.Equal(2, PlayerPrefs.GetInt("dan_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("dan_1"));
		Assert.Contains("plays clear", said());
		Assert.Equal("初段", game.ui.window_dan_clear.label.text);
		Assert.Equal(window_dan_clear_controller.animation_state.cleared, game.ui.window_dan_clear.state);
		scene.run(3);
		Assert.False(game.ui.window_dan_clear.gameObject.activeSelf);
		Assert.True(game.click("button_home"));
		Assert.True(game.click("button_mode_dan"));
		Assert.Equal("初段", game.ui.label_progress.text);
	}

	[Fact]
	public void dan_time_out_closes_the_board() {
		Assert.True(game.click("button_mode_dan"));
		Assert.True(game.click("list_1"));
		scene.run(300);
		Assert.Contains("plays time_out", said());
		Assert.Equal("00:00", game.ui.time_count.GetComponent<UILabel>().text);
		Assert.Equal(window_dan_clear_controller.animation_state.time_out, game.ui.window_dan_clear.state);
		Assert.False(game.touch_panel.box.enabled);
		trace(game.data.answer[0], game.data.answer[1]);
		Assert.Empty(game.data.traced_lines);
	}

	[Fact]
	public void pinch_wheel_and_drag_zoom_and_pan_the_board_and_a_stroke_is_no_drag() {
		game.settings.is_test = true;
		play(5);
		game.pinch(220, 568, 420, 568);
		game.pinch(170, 568, 470, 568);
		Assert.Equal(1.5f, game.touch_panel.touch_scale.localScale.x, 2);
		game.release();
		Assert.Empty(game.data.stroke);

		game.touch(380, 628);
		game.move(380, 660);
		Assert.Equal(32f, game.touch_panel.touch_position.localPosition.y, 1);
		game.release();

		game.touch(320, 600);
		game.move(321, 601);
		Assert.Equal(4, game.data.current_point());
		Assert.Equal(32f, game.touch_panel.touch_position.localPosition.y, 1);
		game.release();

		game.wheel(-1);
		Assert.Equal(1f, game.touch_panel.touch_scale.localScale.x);
		Assert.Equal(0f, game.touch_panel.touch_position.localPosition.y);

		// Without the slide back, a pinch on the zoomed board keeps the point under the fingers in place.
		game.settings.reposition_aftar_pinch = false;
		game.pinch(220, 668, 420, 668);
		game.pinch(170, 668, 470, 668);
		game.release();
		game.pinch(220, 568, 420, 568);
		Assert.Equal(-50f, game.touch_panel.touch_position.localPosition.y, 1);
		game.pinch(170, 568, 470, 568);
		Assert.Equal(-75f, game.touch_panel.touch_position.localPosition.y, 1);
		game.release();
	}

	[Fact]
	public void the_border_moves_the_zoomed_board_while_drawing_and_pinch_test_shows_the_centre() {
		game.settings.is_pinch_test = true;
		play(0);
		game.pinch(220, 568, 420, 568);
		Assert.True(game.touch_panel.pinch_point.gameObject.activeSelf);
		game.pinch(170, 568, 470, 568);
		game.release();
		Vector3 p = screen_of(1);
		game.touch(p.x, p.y);
		Assert.Equal(1, game.data.current_point());
		Assert.True(game.touch_panel.touch_position.localPosition.x > 10);
		game.release();
		p = screen_of(2);
		game.move(p.x, p.y);
		game.wheel(1);
		Vector3 centre = game.touch_panel.pinch_point.point.transform.localPosition;
		Assert.True(((Vector2)(centre - game.data.points[2].transform.localPosition)).magnitude < 1);
	}

	[Fact]
	public void a_click_plays_the_sound_and_ripple_then_acts_after_the_wait() {
		button_controller mode = GameObject.Find("button_mode_normal").GetComponent<button_controller>();
		game.ui.button_pressed_delay(mode);
		Assert.Contains("button_SE plays click", said());
		Assert.Equal(300f, game.ui.ripple.transform.localScale.x);
		Assert.Equal(-32f, game.ui.ripple.transform.localPosition.y);
		scene.run(0.1f);
		Assert.True(game.title.activeSelf);
		scene.run(0.2f);
		Assert.True(game.select.activeSelf);
		Assert.True(game.click("button_home_no_SE"));
		Assert.DoesNotContain("plays click", said());
		Assert.Equal(100f, game.ui.ripple.transform.localScale.x);
	}

	[Fact]
	public void clicks_too_soon_after_showing_or_held_too_long_are_ignored() {
		play(0);
		GameObject.Find("button_applipromotion").GetComponent<button_controller>().click_detection_delay_time = 5;
		said();
		Assert.True(game.click("button_applipromotion"));
		Assert.DoesNotContain("interstitial shown", said());
		scene.run(5);
		Assert.True(game.click("button_applipromotion"));
		Assert.Contains("interstitial shown", said());

		Assert.True(game.click("button_undo", 1));
		Assert.DoesNotContain("plays click", said());
	}

	[Fact]
	public void the_mute_buttons_stop_the_music_and_the_effects() {
		Assert.True(game.send("button_BGM", "switch_mute"));
		Assert.Contains("button_BGM stops", said());
		Assert.True(game.send("button_SE", "switch_mute"));
		Assert.True(game.click("button_mode_normal"));
		Assert.DoesNotContain("plays click", said());
		Assert.True(game.send("button_BGM", "switch_mute"));
		Assert.Contains("button_BGM plays bgm", said());
	}

	[Fact]
	public void tweet_and_review_open_the_platforms_urls() {
		play(0);
		said();
		Assert.True(game.click("button_tweet"));
		string text = said();
		Assert.Contains("[open url] https://twitter.com/intent/tweet?text=%E4%B8%80", text);
		Assert.Contains("&url=https%3A%2F%2Fexample.com%2Fhitofude%2Fandroid", text);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.True(game.click("button_review"));
		Assert.Contains("[open url] https://example.com/hitofude/ios/review", said());
	}

	[Fact]
	public void the_wall_shows_on_its_button_and_after_every_few_clears() {
		play(0);
		said();
		Assert.True(game.click("button_applipromotion"));
		string text = said();
		Assert.Contains("AdMob interstitial shown", text);
		Assert.Contains("AdMob interstitial loaded", text);
		for (int i = 0; i < 3; i++) {
			trace_answer();
			Assert.Equal(i == 2, said().Contains("interstitial shown"));
			Assert.True(game.click("button_next"));
		}
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.True(game.click("button_applipromotion"));
		Assert.Contains("interstitial loaded (unit YOUR_IOS_ADMOB_INTERSTITIAL_UNIT_ID)", said());
		Application.systemLanguage = SystemLanguage.Japanese;
		Assert.True(game.click("button_applipromotion"));
		Assert.Contains("AppliPromotion wall shown", said());
	}

	// The ad test screen, the level file renaming, the viewport camera and the background drag, as the host runs them.
	[Fact]
	public void the_ad_test_screen_calls_the_ads_by_language() {
		ad_controller ad = scene.build_ad_test();
		Host.run_frame(scene.frame_time);
		Assert.Equal(6, GUI.buttons.Count);
		Assert.Equal(284f, GUI.buttons[2].Key.y, 1);
		Assert.True(scene.gui("show_icon"));
		Assert.True(scene.gui("wall"));
		string text = said();
		Assert.Contains("nend icon shown", text);
		Assert.Contains("AppliPromotion wall shown", text);
		Assert.True(scene.gui("Japanese"));
		Assert.False(ad.is_japanese);
		Application.platform = RuntimePlatform.IPhonePlayer;
		int on_screen = GoogleMobileAds.Api.BannerView.on_screen;
		Assert.True(scene.gui("show banner"));
		Assert.True(scene.gui("show banner"));
		Assert.True(scene.gui("hide banner"));
		Assert.Equal(on_screen, GoogleMobileAds.Api.BannerView.on_screen);
		Assert.True(scene.gui("hide_icon"));
		text = said();
		Assert.Contains("AdMob banner shown at the Bottom (unit YOUR_IOS_ADMOB_BANNER_UNIT_ID)", text);
		Assert.Contains("AdMob banner hidden", text);
		Assert.DoesNotContain("icon hidden", text);
		Assert.Equal("Not Japanese", GUI.buttons[0].Value);
	}

	[Fact]
	public void rename_gives_the_raw_level_files_their_extension() {
		string dir = Path.Combine(Path.GetTempPath(), "hitofude_" + Guid.NewGuid());
		string data = Path.Combine(dir, "Resources", "hitofude_data");
		Directory.CreateDirectory(data);
		for (int i = 6; i <= 8; i++) File.WriteAllText(Path.Combine(data, i.ToString("000")), "answer 0");
		string data_path = Application.dataPath;
		scene.rename(7, 8, dir);
		Application.dataPath = data_path;
		string[] names = Array.ConvertAll(Directory.GetFiles(data), Path.GetFileName);
		Array.Sort(names, StringComparer.Ordinal);
		Assert.Equal(new string[] { "006", "007.txt", "008.txt" }, names);
		Directory.Delete(dir, true);
	}

	[Fact]
	public void the_viewport_camera_frames_the_board_and_follows_the_zoom() {
		play(0);
		Camera camera = game.viewport.GetComponent<Camera>();
		Assert.Equal(70f / 640, camera.rect.x, 4);
		Assert.Equal(318f / 1136, camera.rect.y, 4);
		Assert.Equal(500f / 1136, camera.orthographicSize, 4);
		game.ui.button_touch_panel_pinched(new Vector2(0, 0), 1.2f);
		scene.run(0.1f);
		Assert.Equal(600f / 1136, camera.rect.height, 4);
	}

	[Fact]
	public void a_drag_on_the_background_prints_its_horizontal_delta() {
		said();
		GameObject.Find("background").SendMessage("OnDrag", new Vector2(12.5f, 40));
		Assert.Equal("12.5", said().Trim());
	}
}

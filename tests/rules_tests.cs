/*
 * Puts hitofude_settings, save_data_controller and hitofude_data_controller on one bare
 * GameObject, configured for two levels and three dan entries, then checks saved progress,
 * cooldowns, screen layout, the dan-to-level draw, the timer label, line geometry and depth order.
 * Host, PlayerPrefs and Screen are static and shared by both test classes, so the constructor
 * resets them before each test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules the game rests on: save data, settings, the dan count, lines and depths.
public class rules_tests {
	hitofude_settings settings;
	save_data_controller save_data;

	public rules_tests() {
		// Host.reset runs before any new GameObject is made, so objects from the previous test are
		// cleared and cannot take part in the next frame.
		Host.reset();
		PlayerPrefs.use_file(null);
		Screen.width = 640;
		Screen.height = 1136;
		GameObject o = new GameObject("data");
		settings = o.AddComponent<hitofude_settings>();
		save_data = o.AddComponent<save_data_controller>();
		hitofude_data_controller data = o.AddComponent<hitofude_data_controller>();
		data.settings = settings;
		save_data.hitofude_data = data;
		settings.max_level = 2;
		settings.max_dan = 2;
		settings.dan_list = new string[] { "初段", "二段", "三段" };
		// Dan i covers levels dan_range_min[i] to dan_range_max[i], so dan 1 covers levels 2 to 3.
		settings.dan_range_min = new int[] { 0, 2, 4 };
		settings.dan_range_max = new int[] { 1, 3, 5 };
	}

	[Fact]
	public void start_seeds_and_states_only_rise() {
		// The first frame seeds the save data: level 0 opens at Zero and level 1 starts Locked.
		Host.run_frame(0.1f);
		Assert.Equal(button_select_level_controller.level_state.Zero, save_data.get_select_level_data(0));
		Assert.Equal(button_select_level_controller.level_state.Locked, save_data.get_select_level_data(1));
		save_data.set_select_level_data(0, button_select_level_controller.level_state.Two);
		// A lower state never overwrites a higher one, for levels and dans alike.
		save_data.set_select_level_data(0, button_select_level_controller.level_state.One);
		Assert.Equal(button_select_level_controller.level_state.Two, save_data.get_select_level_data(0));
		save_data.set_select_dan_data(1, button_select_level_controller.level_state.One);
		save_data.set_select_dan_data(1, button_select_level_controller.level_state.Zero);
		Assert.Equal(button_select_level_controller.level_state.One, save_data.get_select_dan_data(1));
	}

	[Fact]
	public void clear_data_wipes_before_seeding() {
		// The key is written before the first frame; with clear_data set, start wipes everything
		// and then seeds level_0 again.
		PlayerPrefs.SetInt("level_1", 4);
		settings.clear_data = true;
		Host.run_frame(0.1f);
		Assert.False(PlayerPrefs.HasKey("level_1"));
		Assert.True(PlayerPrefs.HasKey("level_0"));
	}

	[Fact]
	public void progress_strings() {
		// Two levels at three stars each make six: one star is 1/6 = 16.7%, and a full score shows
		// ★100% with no decimal.
		Assert.Equal("★00.0%", save_data.get_level_progress());
		save_data.set_select_level_data(0, button_select_level_controller.level_state.One);
		Assert.Equal("★16.7%", save_data.get_level_progress());
		save_data.set_select_level_data(0, button_select_level_controller.level_state.Three);
		save_data.set_select_level_data(1, button_select_level_controller.level_state.Three);
		Assert.Equal("★100%", save_data.get_level_progress());

		// Dan progress stays empty until a dan reaches at least One, and then it shows that dan's
		// name from dan_list.
		Assert.Equal("", save_data.get_dan_progress());
		save_data.set_select_dan_data(0, button_select_level_controller.level_state.Zero);
		Assert.Equal("", save_data.get_dan_progress());
		save_data.set_select_dan_data(1, button_select_level_controller.level_state.One);
		Assert.Equal("二段", save_data.get_dan_progress());
	}

	[Fact]
	public void cooldowns_count_down_and_the_answer_key_goes() {
		Assert.Equal(0, save_data.remaining_time_hint());
		save_data.hint_used();
		// The hint cooldown is 7200 seconds; the range allows for the clock ticking over a second
		// during the test.
		Assert.InRange(save_data.remaining_time_hint(), 7199, 7200);
		// The answer key holds the unix time of use: an hour ago leaves 86400 - 3600 = 82800
		// seconds, a full day leaves 0, and the key is then deleted.
		PlayerPrefs.SetString("answer", (save_data.get_unix_time_now() - 3600).ToString());
		Assert.InRange(save_data.remaining_time_answer(), 82799, 82800);
		PlayerPrefs.SetString("answer", (save_data.get_unix_time_now() - 86400).ToString());
		Assert.Equal(0, save_data.remaining_time_answer());
		Assert.False(PlayerPrefs.HasKey("answer"));
	}

	[Theory]
	[InlineData(640, 1136, hitofude_settings.screen_type_enum.iphone_5_9_16, 500, 0, -360f)]
	[InlineData(640, 960, hitofude_settings.screen_type_enum.iphone_4_2_3, 450, 25, -272f)]
	[InlineData(768, 1024, hitofude_settings.screen_type_enum.ipad_3_4, 400, 50, -220f)]
	public void screen_type_sets_the_layout(int width, int height, hitofude_settings.screen_type_enum type, int hitofude_width, int offset_y, float panel_bottom) {
		Screen.width = width;
		Screen.height = height;
		Assert.Equal(type, settings.get_screen_type());
		Assert.Equal(hitofude_width, settings.get_hitofude_width());
		Assert.Equal(offset_y, settings.get_hitofude_offset_y());
		Assert.Equal(panel_bottom, settings.get_panel_level_offset_y_bottom());
		// The type is kept once found.
		Screen.height = width;
		Assert.Equal(type, settings.get_screen_type());
	}

	[Fact]
	public void object_reposition_by_screen() {
		Assert.Equal(new Vector2(0, -32f), settings.object_reposition(ngui_screen_adjust.object_type.normal_mode));
		Assert.Equal(new Vector2(0, 0), settings.object_reposition(ngui_screen_adjust.object_type.result_stars));
		// Assigning screen_type directly overrides detection for later layout calls.
		settings.screen_type = hitofude_settings.screen_type_enum.ipad_3_4;
		Assert.Equal(new Vector2(-128f, -92f), settings.object_reposition(ngui_screen_adjust.object_type.normal_mode));
		Assert.Equal(new Vector2(0, 120f), settings.object_reposition(ngui_screen_adjust.object_type.result_stars));
	}

	[Fact]
	public void dan_to_level_stays_in_range_and_reaches_both_ends() {
		// seen is sized so that any level up to 5 can be marked, and 200 draws make both ends of
		// the range all but certain to appear.
		bool[] seen = new bool[6];
		for (int i = 0; i < 200; i++) {
			int level = settings.dan_to_level(1);
			Assert.InRange(level, 2, 3);
			seen[level] = true;
		}
		Assert.True(seen[2] && seen[3]);
		// max_dan is 2, so dan 2 is available and dan 3 is not.
		Assert.True(settings.is_dan_available(2));
		Assert.False(settings.is_dan_available(3));
	}

	[Fact]
	public void count_shows_mm_ss_and_pauses() {
		GameObject o = new GameObject("timer");
		UILabel label = o.AddComponent<UILabel>();
		time_count_controller count = o.AddComponent<time_count_controller>();
		Host.run_frame(0.1f);
		// 125.9 seconds less 0.5 is 125.4, which truncates to 02:05; the 30 seconds spent paused
		// do not count, so the next 0.5 seconds give 124.9, shown as 02:04.
		count.start_count(125.9f);
		Host.run_frame(0.5f);
		Assert.Equal("02:05", label.text);
		count.pause_count();
		Host.run_frame(30f);
		count.resume_count();
		Host.run_frame(0.5f);
		Assert.Equal("02:04", label.text);
	}

	[Fact]
	public void draw_line_spans_the_two_points() {
		GameObject line = new GameObject("line");
		line.transform.localScale = new Vector3(1, 6, 1);
		// From (0, 0) to (30, 40): the midpoint is (15, 20), the length 50 goes into scale x,
		// scale y stays at 6, and the angle atan(40/30) is 53.13 degrees.
		hitofude_draw_controller.draw_line(line, new Vector3(0, 0, 0), new Vector3(30, 40, 0));
		Assert.Equal(15f, line.transform.localPosition.x);
		Assert.Equal(20f, line.transform.localPosition.y);
		Assert.Equal(50f, line.transform.localScale.x);
		Assert.Equal(6f, line.transform.localScale.y);
		Assert.Equal(53.13f, line.transform.localEulerAngles.z, 2);
	}

	[Fact]
	public void change_layer_puts_buttons_over_background_labels_over_buttons_and_anim_over_all() {
		GameObject o = new GameObject("label");
		UILabel label = o.AddComponent<UILabel>();
		depth_controller depth = o.AddComponent<depth_controller>();
		int[] depths = new int[4];
		depth_controller.depth_layer[] order = { depth_controller.depth_layer.Background_1, depth_controller.depth_layer.Background_1_button, depth_controller.depth_layer.Background_1_Label, depth_controller.depth_layer.Background_1_anim };
		for (int i = 0; i < 4; i++) {
			// The layer argument 5 also becomes the GameObject's layer, and each layer in the
			// order list must give a greater label depth than the one before.
			depth.change_layer(order[i], 5);
			depths[i] = label.depth;
		}
		Assert.Equal(5, o.layer);
		Assert.True(depths[0] < depths[1] && depths[1] < depths[2] && depths[2] < depths[3]);
	}
}

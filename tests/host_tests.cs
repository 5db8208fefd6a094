using System;
using System.IO;
using UnityEngine;
using Xunit;

// The ad test screen, the level file renaming, the viewport camera and the background drag, as the host runs them.
public class host_tests {
	StringWriter output = new StringWriter();

	public host_tests() {
		PlayerPrefs.use_file(null);
		Screen.width = 640;
		Screen.height = 1136;
		Application.systemLanguage = SystemLanguage.English;
		Console.SetOut(output);
	}

	string said() {
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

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
		Assert.True(scene.gui("show banner"));
		Assert.True(scene.gui("hide banner"));
		Assert.True(scene.gui("hide_icon"));
		text = said();
		Assert.Contains("AdMob banner shown", text);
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
		scene game = scene.build();
		game.run(0.5f);
		Assert.True(game.click("button_mode_normal"));
		Assert.True(game.click("list_1"));
		Camera camera = game.viewport.GetComponent<Camera>();
		Assert.Equal(70f / 640, camera.rect.x, 4);
		Assert.Equal(318f / 1136, camera.rect.y, 4);
		Assert.Equal(500f / 1136, camera.orthographicSize, 4);
		game.ui.button_touch_panel_pinched(new Vector2(0, 0), 1.2f);
		game.run(0.1f);
		Assert.Equal(600f / 1136, camera.rect.height, 4);
	}

	[Fact]
	public void a_drag_on_the_background_prints_its_horizontal_delta() {
		scene game = scene.build();
		game.run(0.1f);
		said();
		GameObject.Find("background").SendMessage("OnDrag", new Vector2(12.5f, 40));
		Assert.Equal("12.5", said().Trim());
	}
}

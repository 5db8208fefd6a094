/*
 * Runs the game in a console: after an optional rename mode, it points PlayerPrefs at a file
 * beside the executable and builds either the full scene or the ad test screen. It then runs ten
 * frames and prints the view. Each input line is split into words and handed to command, which
 * passes them on to scene's input methods, and the view is printed again after every command. The
 * static game field is the shared state: it stays null in ad test mode, which limits both the
 * commands and the view to the GUI buttons.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host, in Unity's place: starts the game scene on a 640x1136 screen (or the ad test screen, or renames raw
/// level files), reads the player's commands from standard input, one a line, and prints what the screen shows.
/// </summary>
public static class Program {
	/// <summary>
	/// Null in ad test mode; command and look both branch on this.
	/// </summary>
	static scene game;

	public static int Main(string[] args) {
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		// Rename needs exactly four arguments and returns before PlayerPrefs is pointed at its
		// file, so this mode never opens the prefs file.
		if (args.Length == 4 && args[0] == "rename") {
			scene.rename(int.Parse(args[1]), int.Parse(args[2]), args[3]);
			return 0;
		}
		PlayerPrefs.use_file(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		if (args.Length > 0 && args[0] == "ad_test") {
			scene.build_ad_test();
		} else {
			game = scene.build();
		}
		// Ten frames of 0.05 seconds, half a second of game time, pass before the first view is
		// printed.
		for (int i = 0; i < 10; i++) Host.run_frame(scene.frame_time);
		look();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Splitting drops repeated spaces, so "touch  10   20" still gives three words.
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// quit stops the loop before the echo; the end of input also ends it, and both return
			// 0.
			if (words[0] == "quit") break;
			Console.WriteLine("> " + line.Trim());
			try {
				// Only a FormatException, from number, is caught and reported; the view is printed
				// after every command either way.
				if (!command(words, line.Trim())) Console.WriteLine("(nothing is hit, or the command is not known)");
			} catch (FormatException) {
				Console.WriteLine("(numbers expected)");
			}
			look();
		}
		return 0;
	}

	/// <summary>
	/// The invariant culture keeps "0.5" meaning one half whatever the machine's locale, even where
	/// a comma is the decimal separator.
	/// </summary>
	static float number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// gui, wait and look work with or without a game; gui takes the trimmed line after its first
	/// four characters, so a caption may hold spaces, as "gui Show ad" gives "Show ad". The other
	/// commands need the built scene and give false in ad test mode.
	/// </summary>
	static bool command(string[] w, string line) {
		switch (w[0]) {
		case "gui": return scene.gui(line.Substring(4).Trim());
		case "wait":
			scene.run(number(w[1]));
			return true;
		case "look": return true;
		}
		if (game == null) return false;
		switch (w[0]) {
		// The hold time is optional and defaults to zero seconds.
		case "click": return game.click(w[1], w.Length > 2 ? number(w[2]) : 0);
		case "touch": game.touch(number(w[1]), number(w[2])); return true;
		case "move": game.move(number(w[1]), number(w[2])); return true;
		case "release": game.release(); return true;
		case "pinch": game.pinch(number(w[1]), number(w[2]), number(w[3]), number(w[4])); return true;
		case "wheel": game.wheel(number(w[1])); return true;
		case "drag": return game.drag(w[1], number(w[2]), number(w[3]));
		case "send": return game.send(w[1], w[2]);
		}
		return false;
	}

	/* The view: the screen shown, its labels, the board and the windows */
	static void look() {
		Console.WriteLine("---------------------------------------------");
		if (game == null) {
			Console.WriteLine("[ad test screen] GUI buttons:");
			foreach (var button in GUI.buttons) Console.WriteLine("  [" + button.Value + "]");
			return;
		}
		// Title is tested first, then select; play is printed whenever neither of them is active.
		GameObject screen = game.title.activeSelf ? game.title : game.select.activeSelf ? game.select : game.play;
		Console.WriteLine("[" + screen.name + " screen]" + (game.BGM.mute ? " BGM muted" : "") + (game.SE.mute ? " SE muted" : ""));
		labels(screen.transform);
		if (screen == game.select) {
			string shown = "";
			foreach (button_select_level_controller button in game.list) {
				// Only buttons whose background is active are listed, each as label:state.
				if (button.background.activeSelf) shown += " " + button.uilabel.text + ":" + button.state;
			}
			// The scroll is read from the first button's parent, the panel all list buttons share.
			Console.WriteLine("  list (scrolled " + game.list[0].transform.parent.localPosition.y + "):" + shown);
		}
		Transform ripple = game.ui.ripple.transform;
		// The ripple is reported only while its texture has an image set.
		if (game.ui.ripple.texture.mainTexture != null) Console.WriteLine("  ripple at " + (Vector2)ripple.localPosition + ", diameter " + ripple.localScale.x);
		if (screen != game.play) return;
		hitofude_data_controller data = game.data;
		foreach (GameObject point in data.points) {
			// Substring(6) drops the first six characters of the point's name; the screen position
			// goes through the main camera.
			Console.WriteLine("  point " + point.name.Substring(6) + " at " + (Vector2)point.transform.localPosition + ", on screen " + (Vector2)Camera.main.WorldToScreenPoint(point.transform.position));
		}
		for (int i = 0; i < data.lines.Count; i++) {
			// Line i is printed as answer[i]-answer[i+1], so answer must hold at least lines.Count
			// + 1 entries.
			Console.WriteLine("  line " + data.answer[i] + "-" + data.answer[i + 1] + (data.traced_lines.Contains(i) ? " traced" : ""));
		}
		Console.WriteLine("  stroke: " + (data.stroke.Count == 0 ? "not started" : "at point " + data.current_point()) + (data.is_playing ? "" : ", board closed"));
		Console.WriteLine("  board scale " + game.touch_panel.touch_scale.localScale.x.ToString("0.00") + ", offset " + (Vector2)game.touch_panel.touch_position.localPosition);
		Camera camera = game.viewport.GetComponent<Camera>();
		Console.WriteLine("  viewport camera rect (" + camera.rect.x.ToString("0.000") + ", " + camera.rect.y.ToString("0.000") + ", " + camera.rect.width.ToString("0.000") + ", " + camera.rect.height.ToString("0.000") + "), orthographic size " + camera.orthographicSize.ToString("0.000"));
		if (game.ui.answer_point.point_anim.activeSelf) Console.WriteLine("  hint: the stroke starts at " + (Vector2)game.ui.answer_point.position.localPosition);
		if (game.touch_panel.pinch_point.gameObject.activeSelf) Console.WriteLine("  pinch centre at " + (Vector2)game.touch_panel.pinch_point.point.transform.localPosition);
		foreach (window_hint_controller window in new window_hint_controller[] { game.ui.window_hint, game.ui.window_answer }) {
			if (window.gameObject.activeSelf) Console.WriteLine("  " + window.name + " open, yes " + (window.box.enabled ? "available" : "greyed out"));
		}
		if (game.ui.window_dan_clear.gameObject.activeSelf) Console.WriteLine("  window_dan_clear open: " + game.ui.window_dan_clear.state);
	}

	// Every shown label of the tree, but the list's, which is printed as a list.
	static void labels(Transform parent) {
		// Recurses depth-first in child order; an inactive child hides its whole subtree,
		// list_panel is skipped because look prints the list itself, and empty labels are left
		// out.
		for (int i = 0; i < parent.childCount; i++) {
			GameObject child = parent.GetChild(i).gameObject;
			if (!child.activeSelf || child.name == "list_panel") continue;
			UILabel label = child.GetComponent<UILabel>();
			if (label != null && label.text != "") Console.WriteLine("  " + child.name + ": " + label.text);
			labels(child.transform);
		}
	}
}

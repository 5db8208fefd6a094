/*
 * Drives a built scene's hitofude_data_controller by clicking points and checks which lines turn
 * settings.red, covering level loading, the tracing rule, undo, restart and the stored answer. The
 * constructor loads level 0 before every test, and the click and traced helpers index straight
 * into data.points and data.lines, so load_level must have filled those lists before either helper
 * is used.
 */
using UnityEngine;
using Xunit;

// The puzzle: a shipped level file, the tracing rule, undo, restart and the answer.
public class puzzle_tests {
	hitofude_data_controller data;
	hitofude_settings settings;

	public puzzle_tests() {
		PlayerPrefs.use_file(null);
		// A 640 by 1136 screen gives the 500-wide board that the positions in the first test
		// depend on, as the screen_type theory in rules_tests shows.
		Screen.width = 640;
		Screen.height = 1136;
		scene game = scene.build();
		scene.run(0.1f);
		data = game.data;
		settings = game.settings;
		data.load_level(0);
	}

	void click(int point_no) {
		data.point_clicked(data.points[point_no]);
	}

	bool traced(int line_no) {
		// A line counts as traced only when its UIWidget colour equals settings.red; any other
		// colour reads as untraced.
		return data.lines[line_no].GetComponent<UIWidget>().color == settings.red;
	}

	[Fact]
	public void loading_builds_points_and_lines_where_the_file_says() {
		Assert.Equal(3, data.points.Count);
		Assert.Equal(3, data.lines.Count);
		// point -0.8 -0.6 of a 500-wide board
		Assert.Equal(-200f, data.points[1].transform.localPosition.x);
		Assert.Equal(-150f, data.points[1].transform.localPosition.y);
		Assert.Same(data.board, data.points[1].transform.parent);
		Assert.Equal(settings.point_collider_diameter, data.points[1].GetComponent<BoxCollider>().size.x);
		// line 0 joins points 0 (0, 200) and 1
		Assert.Equal(-100f, data.lines[0].transform.localPosition.x);
		Assert.Equal(25f, data.lines[0].transform.localPosition.y);
		Assert.Equal(settings.line_width, data.lines[0].transform.localScale.y);
		// (-180, -140) lies 20 and 10 away from point 1 and still finds it, while the origin
		// matches no point.
		Assert.Same(data.points[1], data.point_at(new Vector2(-180, -140)));
		Assert.Null(data.point_at(new Vector2(0, 0)));

		GameObject old = data.points[0];
		data.load_level(1);
		Assert.Equal(4, data.points.Count);
		Assert.Equal(5, data.lines.Count);
		// Loading another level detaches the old points from the board.
		Assert.Null(old.transform.parent);
	}

	[Fact]
	public void the_stroke_traces_joined_lines_refuses_the_rest_and_clears() {
		click(0);
		Assert.Equal(0, data.current_point());
		click(0);
		click(1);
		Assert.True(traced(0));
		Assert.Equal(1, data.current_point());
		click(0);	// only joined by a traced line
		Assert.Equal(1, data.current_point());
		click(2);
		Assert.True(traced(1));
		Assert.True(data.is_playing);
		// Closing back at point 0 traces the last line, and tracing every line ends play.
		click(0);
		Assert.True(traced(2));
		Assert.False(data.is_playing);

		data.load_level(1);
		click(1);
		click(3);	// not joined
		Assert.Equal(1, data.current_point());
		// The first click on level 1 only sets the start, and the refused click adds nothing, so
		// no line is traced.
		Assert.Empty(data.traced_lines);
	}

	[Fact]
	public void undo_takes_back_a_line_then_the_start_and_restart_clears() {
		click(0);
		click(1);
		click(2);
		data.undo();
		Assert.False(traced(1));
		Assert.True(traced(0));
		Assert.Equal(1, data.current_point());
		// Once no lines are left, undo steps back to the start point, and the next undo empties
		// the stroke.
		data.undo();
		Assert.Equal(0, data.current_point());
		data.undo();
		Assert.Empty(data.stroke);
		click(2);
		click(0);
		data.restart();
		Assert.Empty(data.stroke);
		Assert.False(traced(2));
	}

	[Fact]
	public void the_answer_path_clears_every_shipped_level() {
		for (int level = 0; level < settings.max_level; level++) {
			data.load_level(level);
			// A stray click is made before restart, so answer_start must still return the point at
			// answer[0] afterwards.
			click(data.answer[1]);
			data.restart();
			Assert.Same(data.points[data.answer[0]], data.answer_start());
			// Following the stored answer must finish every level, leaving is_playing false.
			data.trace_answer();
			Assert.False(data.is_playing);
		}
	}
}

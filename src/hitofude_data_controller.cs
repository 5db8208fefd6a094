using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

/* 一筆書きのレベルデータと判定 */
public class hitofude_data_controller : MonoBehaviour {
	public hitofude_settings settings;
	public save_data_controller save_data;
	public UI_controller ui;
	public SE_controller SE;
	public Transform board;		//点と線を置く場所(touch_scale)

	public int level;
	public bool is_playing;		//クリア・タイムアウト後はfalse
	public bool is_hint_used;
	public bool is_answer_used;

	public List<GameObject> points = new List<GameObject>();
	public List<GameObject> lines = new List<GameObject>();
	public List<int> answer = new List<int>();		//一筆の順の点番号、線はその隣同士
	public List<int> stroke = new List<int>();		//なぞった点
	public List<int> traced_lines = new List<int>();	//なぞった線

	void Start () {

	}

	void Update () {

	}

	/* レベルデータ(Resources/hitofude_data/NNN.txt)を読んで点と線を並べる */
	public void load_level(int input_level) {
		foreach (GameObject old in points) Destroy(old);
		foreach (GameObject old in lines) Destroy(old);
		points.Clear();
		lines.Clear();
		answer.Clear();
		stroke.Clear();
		traced_lines.Clear();

		level = input_level;
		is_playing = true;
		is_hint_used = false;
		is_answer_used = false;

		TextAsset data = (TextAsset)Resources.Load("hitofude_data/" + level.ToString("000"));
		float half_width = settings.get_hitofude_width() / 2f;
		foreach (string line in data.text.Split('\n')) {
			string[] words = line.Trim().Split(' ');
			if (words[0] == "point") {
				GameObject point = new GameObject("point_" + points.Count);
				point.transform.parent = board;
				point.transform.localPosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture) * half_width, float.Parse(words[2], CultureInfo.InvariantCulture) * half_width + settings.get_hitofude_offset_y(), -1);
				point.AddComponent<hitofude_point_controller>().point_no = points.Count;
				point.AddComponent<BoxCollider>().size = new Vector3(settings.point_collider_diameter, settings.point_collider_diameter, 1);
				point.AddComponent<UITexture>().color = settings.base_color;
				points.Add(point);
			} else if (words[0] == "answer") {
				for (int i = 1; i < words.Length; i++) answer.Add(int.Parse(words[i]));
			}
		}

		for (int i = 0; i + 1 < answer.Count; i++) {
			GameObject line = new GameObject("line_" + i);
			line.transform.parent = board;
			line.transform.localScale = new Vector3(1, settings.line_width, 1);
			line.AddComponent<UITexture>().color = settings.base_color;
			hitofude_draw_controller.draw_line(line, points[answer[i]].transform.localPosition, points[answer[i + 1]].transform.localPosition);
			lines.Add(line);
		}
	}

	/* 点が押された */
	public void point_clicked(GameObject point) {
		if (!is_playing) {
			return;
		}
		int point_no = point.GetComponent<hitofude_point_controller>().point_no;

		//最初の点は書き始め
		if (stroke.Count == 0) {
			stroke.Add(point_no);
			return;
		}

		//今の点とまだなぞっていない線でつながる点だけ進める
		int line_no = find_line(current_point(), point_no);
		if (line_no < 0) {
			return;
		}
		traced_lines.Add(line_no);
		stroke.Add(point_no);
		lines[line_no].GetComponent<UIWidget>().color = settings.red;
		SE.play_audio(SE_controller.SE_list.dot);

		if (traced_lines.Count == lines.Count) {
			is_playing = false;
			ui.level_cleared();
		}
	}

	public int current_point() {
		return stroke[stroke.Count - 1];
	}

	//2点をつなぐ、なぞっていない線(無ければ-1)
	public int find_line(int from, int to) {
		for (int i = 0; i < lines.Count; i++) {
			bool joins = (answer[i] == from && answer[i + 1] == to) || (answer[i] == to && answer[i + 1] == from);
			if (joins && !traced_lines.Contains(i)) {
				return i;
			}
		}
		return -1;
	}

	/* 一つ戻す */
	public void undo() {
		if (!is_playing) {
			return;
		}
		if (traced_lines.Count > 0) {
			lines[traced_lines[traced_lines.Count - 1]].GetComponent<UIWidget>().color = settings.base_color;
			traced_lines.RemoveAt(traced_lines.Count - 1);
		}
		if (stroke.Count > 0) {
			stroke.RemoveAt(stroke.Count - 1);
		}
	}

	/* 最初から */
	public void restart() {
		if (!is_playing) {
			return;
		}
		foreach (GameObject line in lines) line.GetComponent<UIWidget>().color = settings.base_color;
		traced_lines.Clear();
		stroke.Clear();
	}

	/* 盤面の座標にある点(無ければnull) */
	public GameObject point_at(Vector2 input_position) {
		foreach (GameObject point in points) {
			if ((input_position - (Vector2)point.transform.localPosition).magnitude <= settings.point_collider_diameter / 2f) {
				return point;
			}
		}
		return null;
	}

	/* 答えの書き始めの点 */
	public GameObject answer_start() {
		return points[answer[0]];
	}

	/* 答えの順に点を押す */
	public void trace_answer() {
		foreach (int point_no in answer.ToArray()) {
			point_clicked(points[point_no]);
		}
	}
}

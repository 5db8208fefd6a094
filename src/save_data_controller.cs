/*
 * Persists the state of each level and dan button, plus hint and answer use times, in PlayerPrefs
 * under the keys level_N, dan_N, hint and answer. States are stored as the integers 0 to 4 through
 * level_state_to_int and read back through int_to_level_state. A missing key reads as Locked. The
 * two setters only ever raise a stored state. The progress methods summarise these keys, and the
 * remaining-time methods compare the stored Unix seconds against the cooldowns in settings.
 */
using UnityEngine;

/* データ保存・セーブ */
public class save_data_controller : MonoBehaviour {
	public hitofude_data_controller hitofude_data;

	/* セーブデータのクリア用  */
	void Start () {
		// clear_data wipes every key, including the hint and answer timestamps, before the
		// defaults below are written.
		if (hitofude_data.settings.clear_data) {
		  PlayerPrefs.DeleteAll ();
		}

		// Makes sure the first level and the first dan exist as unlocked with no stars (stored as
		// 1), so something can be selected on a first run.
		if (!PlayerPrefs.HasKey("level_0")) {
		  PlayerPrefs.SetInt("level_0", (int)button_select_level_controller.level_state.Zero);
		}

		if (!PlayerPrefs.HasKey("dan_0")) {
		  PlayerPrefs.SetInt("dan_0", (int)button_select_level_controller.level_state.Zero);
		}
	  }

	void Update () {

	}

	/* セーブデータの初期化  */
	public void initialize(){
		// This overwrites level_0 and dan_0 with Zero even if they held a higher state. All other
		// keys are left untouched.
		PlayerPrefs.SetInt("level_0", (int)button_select_level_controller.level_state.Zero);
		PlayerPrefs.SetInt("dan_0", (int)button_select_level_controller.level_state.Zero);
		PlayerPrefs.Save ();
	}

	/* levelを選ぶボタンの状態取得 */
	public button_select_level_controller.level_state get_select_level_data(int level_no){

		// A level with no saved key is treated as Locked.
		button_select_level_controller.level_state ret = button_select_level_controller.level_state.Locked;
		string level = "level_" + level_no;

		if (PlayerPrefs.HasKey(level)){
		  ret = int_to_level_state(PlayerPrefs.GetInt(level));
		}

		return ret;
	}


	/* 段位ボタンの状態取得 */
	public button_select_level_controller.level_state get_select_dan_data(int dan_no){

		button_select_level_controller.level_state ret = button_select_level_controller.level_state.Locked;
		string level = "dan_" + dan_no;

		if (PlayerPrefs.HasKey(level)){
		  ret = int_to_level_state(PlayerPrefs.GetInt(level));
		}

		return ret;
	}

	/* 状態をセット */
	public void set_select_level_data(int level_no, button_select_level_controller.level_state input_state){

		int state_int = level_state_to_int(input_state);
		string level = "level_" + level_no;
		if (PlayerPrefs.HasKey(level)) {
		  // A state is written only if it is higher than the stored one. For example, if 3 (Two)
		  // is stored, a later One (2) is ignored.
		  if (PlayerPrefs.GetInt(level) < state_int) {
			PlayerPrefs.SetInt(level, state_int);
			PlayerPrefs.Save ();
		  }
		} else {
		  PlayerPrefs.SetInt(level, state_int);
		  PlayerPrefs.Save ();
		}
	}

	/* 状態をセット */
	public void set_select_dan_data(int level_no, button_select_level_controller.level_state input_state){
		int state_int = level_state_to_int(input_state);
		string level = "dan_" + level_no;
		if (PlayerPrefs.HasKey (level)) {
		  if (PlayerPrefs.GetInt (level) < state_int) {
			PlayerPrefs.SetInt (level, state_int);
			PlayerPrefs.Save ();
		  }
		} else {
		  PlayerPrefs.SetInt(level, state_int);
		  PlayerPrefs.Save ();
		}
	}

	/* level stateをintに変換 */
	public int level_state_to_int(button_select_level_controller.level_state input_state){
		// The mapping is Locked 0, Zero 1, One 2, Two 3, Three 4. Any other value maps to 0.
		int ret = 0;
		if (input_state == button_select_level_controller.level_state.Locked) {
		  ret = 0;
		} else if (input_state == button_select_level_controller.level_state.Zero) {
		  ret = 1;
		} else if (input_state == button_select_level_controller.level_state.One) {
		  ret = 2;
		} else if (input_state == button_select_level_controller.level_state.Two) {
		  ret = 3;
		} else if (input_state == button_select_level_controller.level_state.Three) {
		  ret = 4;
		}
		return ret;
	}

	/* intをlevel stateに変換 */
	public button_select_level_controller.level_state int_to_level_state(int input_int){
		// Integers outside 0 to 4 read back as Locked.
		button_select_level_controller.level_state ret = button_select_level_controller.level_state.Locked;
		if (input_int == 0) {
		  ret = button_select_level_controller.level_state.Locked;
		} else if(input_int == 1) {
		  ret = button_select_level_controller.level_state.Zero;
		} else if(input_int == 2) {
		  ret = button_select_level_controller.level_state.One;
		} else if(input_int == 3) {
		  ret = button_select_level_controller.level_state.Two;
		} else if(input_int == 4) {
		  ret = button_select_level_controller.level_state.Three;
		}
		return ret;
	}

	public string get_level_progress() {
		int got_stars = 0;
		int max_levels = hitofude_data.settings.max_level;
		// Sums the stars over levels 0 to max_level - 1. Locked and Zero both count as zero stars.
		for (int level_num = 0; level_num < max_levels; level_num++) {
			button_select_level_controller.level_state stars;
			stars = get_select_level_data (level_num);
			int stars_num = 0;
			if (stars == button_select_level_controller.level_state.Locked) {
				stars_num = 0;
			} else if (stars == button_select_level_controller.level_state.Zero) {
				stars_num = 0;
			} else if (stars == button_select_level_controller.level_state.One) {
				stars_num = 1;
			} else if (stars == button_select_level_controller.level_state.Two) {
				stars_num = 2;
			} else if (stars == button_select_level_controller.level_state.Three) {
				stars_num = 3;
			}
			got_stars += stars_num;
		}

		string ret = string.Empty;
		// Full marks are shown exactly as ★100%. With max_level 0, this branch is also taken,
		// because 0 equals 0.
		if (got_stars == (max_levels * 3)) {
			ret = "★100%";
		} else {
			// Rounds to one decimal place. For example, 7 stars over 10 levels gives 1000*7/30 =
			// 233.3, which rounds to 233, giving 23.3. Any nonzero total that rounds down is shown
			// as at least 0.1, and anything short of full marks is capped at 99.9. The format
			// "00.0" pads values, so 5 is shown as 05.0.
			float got_stars_float = Mathf.RoundToInt(1000 * got_stars / (max_levels * 3.0f)) / 10.0f;
			if (got_stars_float <= 0.1f && got_stars > 0) {
				got_stars_float = 0.1f;
			}
			if (got_stars_float >= 100.0f) {
				got_stars_float = 99.9f;
			}
			ret = "★" + got_stars_float.ToString ("00.0") + "%";
		}

		return ret;
	}

	public string get_dan_progress() {
		// The loop runs in ascending order, so the highest dan whose stored value is above 1 (at
		// least one star) wins. If no dan qualifies, the result is an empty string.
		int got_dan = -1;
		int max_dans = hitofude_data.settings.max_dan;

		for (int dan = 0; dan < max_dans; dan++) {
			string save_key = "dan_" + dan;
			if (PlayerPrefs.HasKey (save_key)) {
				if (PlayerPrefs.GetInt (save_key) > 1) {
					got_dan = dan;
				}
			}
		}
		string ret = string.Empty;
		if (got_dan > -1) {
			ret = hitofude_data.settings.dan_list [got_dan];
		}
		return ret;
	}

	public void hint_used(){
		// The Unix seconds are stored as a decimal string because PlayerPrefs has no setter for a
		// long.
		PlayerPrefs.SetString("hint", get_unix_time_now().ToString());
		PlayerPrefs.Save();
	}

	public void answer_used(){
		PlayerPrefs.SetString("answer", get_unix_time_now().ToString());
		PlayerPrefs.Save();
	}

	public long remaining_time_hint(){
		// Remaining time is the interval minus the seconds elapsed. For example, with an interval
		// of 7200 and a hint used 1000 s ago, the result is 6200. With no key stored, the result
		// is 0, meaning available now.
		long ret = hitofude_data.settings.hint_interval_in_seconds;
		if(PlayerPrefs.HasKey("hint")){
			ret -= (get_unix_time_now() - long.Parse(PlayerPrefs.GetString("hint")));
		}else{
			ret = 0;
		}
		if(ret < 0){
			ret = 0;
		}

		return ret;
	}

	public long remaining_time_answer(){
		long ret = hitofude_data.settings.answer_interval_in_seconds;
		if(PlayerPrefs.HasKey("answer")){
			ret -= (get_unix_time_now() - long.Parse(PlayerPrefs.GetString("answer")));
		}else{
			ret = 0;
		}
		// Once the answer cooldown has run out, its key is deleted. The hint key is kept after its
		// cooldown ends.
		if(ret <= 0){
			ret = 0;
			PlayerPrefs.DeleteKey("answer");
		}

		return ret;
	}

	public long get_unix_time_now(){

		// The Unix epoch in UTC; the whole seconds since it are the timestamp.
		System.DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		return (long) ((System.DateTime.UtcNow - epochStart).TotalSeconds);

	}
}

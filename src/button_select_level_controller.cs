/*
 * Drives one entry of a scrollable list for selecting a level or a dan, where child objects
 * forward their input to a parent entry. change_label and set_state load the level number and its
 * locked or zero-to-three state. show_button and hide_button toggle the matching images, label and
 * collider. A click counts only if the press was short and moved little vertically since OnPress;
 * the parent entry then writes type and level onto its button_controller and passes the click on,
 * while presses go to the custom_scroll.
 */
using UnityEngine;

public class button_select_level_controller : MonoBehaviour {



	//レベル選択ボタンの状態
	public enum level_state { Locked, Zero, One, Two, Three };

	public int level;

	//レベルの状態
	public level_state state = level_state.Locked;

	//レベル選択ボタンのペアレント
	public button_select_level_controller parent;

	//ボタンコンポーネント
	public button_controller button;

    public bool is_dan;

    //レベル表示用のUILabel
    public UILabel uilabel;
    public string label_text = " ";

    //当たり判定
    public BoxCollider box;

    //背景
    public GameObject background;

    //レベル表示
    public GameObject label;

    //鍵の画像
    public GameObject locked;

    //0の画像
    public GameObject zero;

    //1の画像
    public GameObject one;

    //2の画像
    public GameObject two;

    //3の画像
    public GameObject three;


	public UIDraggablePanel draggablePanel;

	public UI_controller ui;

	public bool is_shown_again;

	public float press_started_time;
	public Vector2 press_started_position;

    [ExecuteInEditMode][SerializeField][HideInInspector]
    UIPanel panel;		// UIPanel containing these buttons

	/// <summary>
	/// The serialized panel reference is consumed once: it supplies or receives a UIDraggablePanel
	/// and is then cleared.
	/// </summary>
	void Awake() {

		if (panel != null)
		{
			if(draggablePanel == null){
			draggablePanel = panel.GetComponent<UIDraggablePanel>();

				if (draggablePanel == null){ 
							draggablePanel = panel.gameObject.AddComponent<UIDraggablePanel>(); 
						}
					}

			panel = null;
		}
	}

	// Use this for initialization
	void Start () {
		// Entries that got no draggable panel from Awake or the inspector search their parents for
		// one.
		if (draggablePanel == null)
		{
			draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		}
	}

	public custom_scroll scroll;

	public color_controller color;

	void OnClick()
	{
		print("clicked");

		// Example: with a 0.3 s limit and 20 units, a press at 5.0 s released at 5.2 s after
		// moving 8 units vertically is a click. Moving 25 units counts as a drag.
		if(Time.time <= press_started_time + parent.ui.hitofude_data.settings.button_select_level_click_detection_limit_time){
		if(Mathf.Abs(get_touched_position().y - press_started_position.y) < parent.ui.hitofude_data.settings.button_select_level_click_detection_limit_pixel){
			button_clicked();	
		}else{
			print ("dragged");
		}
		}else{
			print ("too long time");
		}
	}


	//クリックの判定する
	public void button_clicked()
	{
		
		// A child defers to its parent, so only the top entry acts; locked entries ignore the
		// click.
		if(parent == null){
			//親はここ
			if(state != level_state.Locked)
			{
                if (is_dan)
                {
                    // Type and level are written onto the button_controller just before clicked,
                    // so UI_controller reads the current selection.
                    this.button.type = button_controller.button_type.button_select_dan;
                    this.button.level = level;
                    this.button.clicked(ui);
                }
                else
                {
                //ここからボタン型を変化させる必要ある
                this.button.type = button_controller.button_type.button_select_level;
                this.button.level = level;
					this.button.clicked(ui);
			}
				}	
		}else{
			parent.button_clicked();
		}

	}



	//クリック押された判定
	void OnPress (bool pressed)
	{
		if(pressed)
		{
			press_started_time = Time.time;
			// The start position is stored in the same 640-wide local units that OnClick compares
			// against.
			press_started_position = get_touched_position();
		}



		// Both press and release are forwarded, so the scroll sees the whole gesture.
		button_pressed(pressed);
	}


	//クリック押された判定
	public void button_pressed(bool pressed)
	{
		if(parent == null){
			//親はここ
			scroll.pressed(pressed);

		}else{
			//子供はここ
				parent.button_pressed(pressed);	
		}
	}


	//リストを滑らせる
	void OnDrag (Vector2 delta)
	{
		button_dragged(delta);
	}

	//リストを滑らせる
	public void button_dragged(Vector2 delta)
	{
		if(parent == null){
			//親はここ

		}else{
			//子供はここ
				parent.button_dragged(delta);
		}
	}


	void OnScroll (float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
		{
			print ("scrolled");
		}
	}

	//レベル情報を渡してボタンを描画
	public void change_label(int input_level, string input_label, level_state input_state, bool input_is_dan)
	{
		is_dan = input_is_dan;
		level = input_level;
		this.button.level = level;

        if (uilabel != null)
        {
            uilabel.text = input_label;
            // label_text keeps the text so show_button can restore it after hide_button has
            // emptied the label.
            label_text = input_label;
        }
	}

	//ステートを取得する
	public void set_state(save_data_controller save_data)
	{
		// In test mode every entry gets state Three, whatever the saved data says.
		if (ui.hitofude_data.settings.is_test) {
			state = level_state.Three;
		} else if(is_dan){
            state = save_data.get_select_dan_data(level);
		} else {
			state = save_data.get_select_level_data(level);
		}
	}



    //ボタンを表示
    public void show_button()
    {
		background.SetActive(true);
        
		// The label's depth layer is set only the first time the entry is shown.
		if(!is_shown_again){
			label.GetComponent<depth_controller>().change_layer(depth_controller.depth_layer.Select_button_Label,label.layer);
			is_shown_again = true;
		}

        uilabel.text = label_text;

        locked.SetActive(false);

        zero.SetActive(false);
        one.SetActive(false);
        two.SetActive(false);
        three.SetActive(false);
        
        //状態に基づいて表示を変更
        switch(state){
			case level_state.Locked:
	            {
	                locked.SetActive(true);
	                break;
	            }

	        // Zero shows no state image; only the background and label remain.
	        case level_state.Zero:
	            {

	                break;
	            }

	        case level_state.One:
	            {

	                one.SetActive(true);
	                break;
	            }

	        case level_state.Two:
	            {

	                two.SetActive(true);
	                break;
	            }

	        case level_state.Three:
	            {

	                three.SetActive(true);
	                break;
	            }



	        default: break;
	        }
        
    }
    
    public void enable_button()
    {
		box.enabled = true;
    }

    //ボタンを非表示
    public void hide_button()
    {
		background.SetActive(false);
		// Hiding also disables the collider; show_button does not turn it back on, which is left
		// to enable_button.
		box.enabled = false;
        
        uilabel.text = string.Empty;
        
        locked.SetActive(false);

        zero.SetActive(false);
        one.SetActive(false);
        two.SetActive(false);
        three.SetActive(false);
    }


	//座標を取得
	public Vector2 get_touched_position()
	{
		// The mouse position is the fallback; the first touch replaces it whenever any finger is
		// down.
		Vector2 tmp_position = new Vector2(Input.mousePosition.x,Input.mousePosition.y);

		if(Input.touchCount > 0){
			tmp_position = Input.GetTouch(0).position;
		}

		return screen_position_to_local_position(tmp_position);
	}

    //座標変換
	public Vector2 screen_position_to_local_position(Vector2 input_position)
	{
		// Both axes scale by 640/Screen.width around the screen center; on a 1280x720 screen the
		// pixel (1280,720) maps to (320,180).
		return new Vector2((input_position.x - Screen.width/2)*(640f/Screen.width), (input_position.y - Screen.height/2)*(640f/Screen.width));
	}

}

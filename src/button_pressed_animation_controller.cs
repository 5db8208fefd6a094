/*
 * Positions and steps through a frame-by-frame press effect drawn on a UITexture. animation_start
 * sizes and moves a non-child instance to the pressed point and resets its texture to the first
 * frame from ngui_animation. animation_next and animation_end only raise flags. Update does the
 * queued work on its next run: it advances one sprite, or, for a child with a parent, resets the
 * texture and destroys the parent object.
 */
using UnityEngine;

public class button_pressed_animation_controller : MonoBehaviour {

    //UIコントローラ
    public UI_controller ui;
    
    //しろまる
    public button_pressed_animation_controller parent;

    //しろまる
    public button_pressed_animation_controller child;

    //頑張って描いた円
    public color_controller circle;

    //アニメーション用
    public Animator animator;

    //NGUIアニメーションパック
    public ngui_animation animation;
    public UITexture texture;

    //しろまるかどうか
    public bool is_child;

    public bool animation_next_bool;
    public bool animation_end_bool;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Each flag is cleared after one run, so several calls within one frame collapse into a
        // single step.
        if (animation_next_bool)
        {
            animation_next_update();

            animation_next_bool = false;
        }
        if (animation_end_bool)
        {
            animation_end_update();



            animation_end_bool = false;
        }
        
	}

    //アニメーションの開始
	public void animation_start(Vector2 input_position, int input_diameter,　button_controller button)
    {

		if (is_child == false)
		{
        //座標とポジションを取得
		Vector3 tmp_position = transform.localPosition;
		// The diameter becomes the x and y scale, so 80 gives an 80 by 80 circle; z stays 1 and
		// depth is kept from the old position.
		transform.localScale = new Vector3(input_diameter, input_diameter,1);
		transform.localPosition = new Vector3(input_position.x,input_position.y,tmp_position.z);

        //テクスチャの初期化
        texture.mainTexture = animation.get_first_sprite();
        animator.enabled = true;
		
		}
    }

    //アニメーションの終了
    public void animation_end()
    {
        animation_end_bool = true;
    }

    //アニメーションの終了Update内容
    public void animation_end_update()
    {
        //親がいる場合は戻してから削除
        if (is_child && parent != null)
        {
            texture.mainTexture = animation.get_first_sprite();
            Destroy(parent.gameObject);
        }
    }

    //アニメーション次へ
    public void animation_next()
    {
        animation_next_bool = true;
    }

    //アニメーション次へUpdate内容
    public void animation_next_update()
    {
        texture.mainTexture = animation.get_next_sprite();
    }

}

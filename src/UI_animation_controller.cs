/*
 * Drives a background slide transition chosen by an animation_type and reports its end back to the
 * UI controller. animation_start stores the type and starts it at once. When animate_by_script is
 * true, only the home case acts, bringing the title layer forward; otherwise the Animator is
 * enabled and a clip is played by type. animation_end only raises a flag, which Update consumes
 * unless animate_by_script is true: it restores the title layer for home, calls ui.animation_end,
 * destroys the Animator and resets type to empty.
 */
using UnityEngine;

public class UI_animation_controller : MonoBehaviour {
	public UI_controller ui;
	public Animator animator;
	public RuntimeAnimatorController controller;
	public background_title_depth_controller title;
	public enum animation_type {
		empty,
		normal_mode,
		dan_mode,
		play_level,
		play_dan,
		home,
	};
	public animation_type type;
	public bool is_animation_end = false;
	public bool refresh_animator = false;
	public bool is_animation_start = false;
	public bool animate_by_script = true;
	
	public Transform[] title_animation_positions;
	public Transform[] select_level_animation_positions;
	public Transform[] play_animation_positions;
	
	void Start () {
		
	}
	
	void Update () {
		if (animate_by_script) {
			return;
		}
		if (is_animation_start) {
			animation_start_delay();
			is_animation_start = false;
		}
		
		// Runs on the frame after the end handling below, because that branch returns; it re-adds
		// the Animator destroyed there and leaves it disabled until the next start enables it.
		if (refresh_animator) {
			animator = gameObject.AddComponent<Animator>();
			animator.runtimeAnimatorController = controller;
			animator.enabled = false;
			refresh_animator = false;
		}
		
		if (is_animation_end) {
			if (type == animation_type.home) {
				title.change_layer_back ();
			} else if (type == animation_type.play_level || type == animation_type.play_dan) {
				refresh_animator = true;
			}
			ui.animation_end(type);
			
			Destroy(animator);
			
			type = animation_type.empty;
			is_animation_end = false;
			refresh_animator = true;
			return;
		}
	}
	
	public void animation_end () {
		// Calls made while no type is active, such as repeats after the reset, are ignored.
		if (type != animation_type.empty) {
			is_animation_end = true;
		}
		
		return;
	}
	
	public void animation_start (animation_type input_type) {
		type = input_type;
		animation_start_delay ();
	}
	
	public void animation_start_delay () {
		if (animate_by_script) {
			if (type == animation_type.normal_mode || type == animation_type.dan_mode) {
			} else if (type == animation_type.play_level || type == animation_type.play_dan) {
			} else if (type == animation_type.home) {
				title.change_layer_front();
			}
			return;
		}
		
		animator.enabled = true;
		if (type == animation_type.normal_mode || type == animation_type.dan_mode) {
			animator.Play("background-select_level_slide_anim");
		} else if (type == animation_type.play_level || type == animation_type.play_dan) {
			animator.Play("background-play_slide_anim");
		} else if (type == animation_type.home) {
			title.change_layer_front();
			animator.Play("background-title_slide_anim");
		}
	}
}

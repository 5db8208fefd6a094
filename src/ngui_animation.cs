using UnityEngine;
using System.Collections.Generic;

public class ngui_animation : MonoBehaviour {
	public List<Texture> animation_sprites = new List<Texture> ();
	public int current_sprite;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Advances to the last frame and then keeps returning it. It throws on an empty list.
	/// </summary>
	public Texture get_next_sprite() {
		if (current_sprite < animation_sprites.Count  - 1){
			current_sprite ++;
		}
		return animation_sprites[current_sprite];
	}

	public Texture get_first_sprite() {
		return animation_sprites[0];
	}
}

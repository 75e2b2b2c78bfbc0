/*
 * Shows an ally tower fixed 170 left of c.our_distance_x_min; it redraws frame ani_state (2 at
 * start) through c.SetCurTextureFrame_FixUV only when that value changes, and calls c.CharPos
 * every frame.
 */
using UnityEngine;

public class SpriteAni_tower_ally : SpriteAni {
	int ani_state_bak;

	void Init() {
		hit_r_bojung_h = 50;
		hit_r_bojung_y = -25;
		
		ani_state = 2;
		move_scroll_b = true;
		move_scroll_but_no_set_yz = true;
	}
	
	// Use this for initialization
	void Start () {
		Init();
		
		c.setPlaneMesh(gameObject);
		
		_spriteMaterial = gameObject.renderer.material;

		_trans = transform;
		
		ResetToX( c.our_distance_x_min-170);
		
		c.SetCurTextureFrame_FixUV(this, ani_state, 3, 1, 768,256);
		
		c.CharPos(this);
	}
	
	// Update is called once per frame
	void Update () {
		// ani_state_bak starts at 0 while Init sets ani_state to 2, so the first Update redraws
		// once even though Start already drew.
		if (ani_state!=ani_state_bak) {
			c.SetCurTextureFrame_FixUV(this, ani_state, 3, 1, 768,256);
		}
		ani_state_bak = ani_state;
		
		c.CharPos(this);
	}
}

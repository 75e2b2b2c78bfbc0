/*
 * Plays a wind skill effect like the water one but without a particle: ani_i picks the scale, 0.7
 * rising to 1.2 and settling at 1.0. At ani_i 5, FrameDelayTime grows to 10 s to hold full size,
 * and at ani_i 6 it clears the shared hit flag at index 2 and destroys itself. Before that, each
 * unpaused Update refreshes the flag and the rectangle.
 */
using UnityEngine;

public class SpriteAni_skill_ef_wind : SpriteAni {
	const int C_SKILL_3_WIND = 2;

	void Init() {
		FrameDelayTime = 0.1f;
		
		repeatSW = false;
		
		move_scroll_but_no_set_yz = true;
		
		ani_no = new int[][] {
		new int[] {0,0,0,0,0,0,0,0},
		
		};
		
		sp_img_width=426;
		sp_img_height=254;
		float[] frame_8 = new float[]  {0,0,426,254, 0.0f,0.0f};
		sp_frame = new float[][] {
		    frame_8
		};
	}
	
	// Use this for initialization
	void Start () {
		Init();
		
		c.setPlaneMesh(gameObject);
		
		_spriteMaterial = gameObject.renderer.material;

		_trans = transform;
		
		c.SP_Start(this);
	}
	
	// Update is called once per frame
	void Update () {
		if (c.unit_pauseSW) {
			return;
		}
		
		float scale_f=0;
		switch (ani_i) {
		case 0:
			scale_f = 0.7f;
			break;
		case 1:
			scale_f = 0.8f;
			break;
		case 2:
			scale_f = 0.9f;
			break;
		case 3:
			scale_f = 1.2f;
			break;
		case 4:
			scale_f = 1.1f;
			break;
		case 5:
			scale_f = 1.0f;
			// Holds full size for 10 s; case 6 then ends the effect, one value of ani_i earlier
			// than the water effect.
			FrameDelayTime=10.0f;
			break;
		case 6:
			c.skill_check_hit_r_b[C_SKILL_3_WIND] = false;
			
			Destroy(gameObject);
			return;
		}
		
		SpriteScale_x = scale_f;
		SpriteScale_y = scale_f;
		
		c.SP_Update(this);
		
		// Set after c.SP_Update, whereas the water effect sets its rectangle before it; the
		// widening is the same, 100 per side with y lowered by 50.
		c.skill_check_hit_r_b[C_SKILL_3_WIND] = true;
		c.skill_check_hit_r[C_SKILL_3_WIND] = c.RectCopy(c.skill_check_hit_r[C_SKILL_3_WIND], hit_r);
		c.skill_check_hit_r[C_SKILL_3_WIND].y -= 50;
		c.skill_check_hit_r[C_SKILL_3_WIND].x -= 100;
		c.skill_check_hit_r[C_SKILL_3_WIND].width += 200;
	}
}

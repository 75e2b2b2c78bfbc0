/*
 * Plays a short water skill effect: a one-frame sprite grows and shrinks according to ani_i, while
 * a particle object spawned in Start follows it one unit lower in z. Each unpaused Update
 * refreshes the shared hit flag and rectangle at index 1, and at ani_i 7 it clears the flag and
 * destroys the particle and itself.
 */
using UnityEngine;

public class SpriteAni_skill_ef_healling : SpriteAni {
	/// <summary>
	/// Slot of this skill in the shared hit arrays.
	/// </summary>
	const int C_SKILL_2_WATER = 1;
	GameObject particle_obj;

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
		

		//Asset_Load
		particle_obj = (GameObject)Instantiate(Resources.Load("Objects/_game/ef_water_re2"));
		
		// Update repeats this placement every frame, so the particle keeps following the sprite.
		c.SetPosition( particle_obj.transform, _trans.position.x, _trans.position.y, _trans.position.z-1);
		
		c.SP_Start(this);
	}
	
	// Update is called once per frame
	void Update () {
		// While paused nothing is updated, so the hit flag keeps whatever value it last had.
		if (c.unit_pauseSW) {
			return;
		}
		
		// Any ani_i the switch doesn't list leaves the scale at 0.
		float scale_f = 0;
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
		case 6:
			scale_f = 1.0f;
			// A 10 s frame delay holds the effect at full size through frames 5 and 6.
			FrameDelayTime=10.0f;
			break;
		case 7:
			c.skill_check_hit_r_b[C_SKILL_2_WATER] = false;
			Destroy(particle_obj.gameObject);
			
			Destroy(gameObject);
			return;
		}
		
		SpriteScale_x = scale_f;
		SpriteScale_y = scale_f;
		
		// The rectangle is widened by 100 on each side and its y lowered by 50: a hit_r with x 300
		// and width 100 becomes x 200 and width 300.
		c.skill_check_hit_r_b[C_SKILL_2_WATER] = true;
		c.skill_check_hit_r[C_SKILL_2_WATER] = c.RectCopy(c.skill_check_hit_r[C_SKILL_2_WATER], hit_r);
		c.skill_check_hit_r[C_SKILL_2_WATER].y -= 50;
		c.skill_check_hit_r[C_SKILL_2_WATER].x -= 100;
		c.skill_check_hit_r[C_SKILL_2_WATER].width += 200;
		
		c.SP_Update(this);
		
		c.SetPosition( particle_obj.transform, _trans.position.x, _trans.position.y, _trans.position.z-1);
	}
}

/*
 * Plays a one-shot earthquake effect and keeps slot C_SKILL_4_EARTH of c's skill arrays up to date
 * while it runs. On each unpaused Update it copies hit_r into c.skill_check_hit_r for that slot.
 * At one point in each 20-entry cycle it also sets c.skill_check_hit_r_b and shakes the camera.
 * When IsLastAniFrame2 reports the end, it clears the flag and destroys its own object.
 */
using UnityEngine;

public class SpriteAni_skill_ef_earthquake : SpriteAni
{
	/// <summary>
	/// This field is never assigned in this class, so it keeps the int default of 0.
	/// </summary>
	int ani_at_i;
	int ani_1_cycle = 20;
	
	const int C_SKILL_4_EARTH = 3;
	
	public SpriteAni_skill_ef_earthquake()
	{
	
	}
	void Init()
	{
		SpriteScale_x = 3;
		SpriteScale_y = 3;
		FrameDelayTime = 0.1f;
		repeatSW = false;
		move_scroll_but_no_set_yz = true;
		ani_no = new int[][] {

			new int[] {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,0,

						1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,0,
						
						1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,0,0}	 ,	//  0　地震
		};

		sp_img_width = 512;	//	画像サイズ
		sp_img_height = 512;	//	画像サイズ

		sp_frame = new float[][] {
			//x,y,w,h, move, jump   <-Javaのキーワードじゃね？
		new float[] {429,	189,	80,	74,   10,12},
		new float[] {481,	351,	27,	26,   -46.5f, -14},
		new float[] {474,	272,	38,	39,   -44,-7.5f},
		new float[] {433,	105,	73,	74,   -30.5f, -16},

		new float[] {1,3,	126,	78,	  -7,	 -14},
		new float[] {282,	407,	135,	80,	  -2.5f,-13},
		new float[] {142,	407,	139,	88,	  -0.5f,-10},
		new float[] {1,407,	140,	89,	  0,	 -9.5f},

		new float[] {283,	306,	140,	93,	  0,	-7.5f},
		new float[] {142,	306,	140,	99,	  0,	 -4.5f},
		new float[] {1,306,	140,	100,	  0,	 -4},
		new float[] {283,	204,	140,	101,	  0,	 -4.5f},

		new float[] {142,	204,	140,	101,	  0,	 -4.5f},
		new float[] {1,204,	140,	101,	  0,	 -4.5f},
		new float[] {283,	102,	140,	101,	  0,	 -4.5f},
		new float[] {142,	102,	140,	101,	  0,	 -4.5f},

		new float[] {1,102,	140,	101,	  0,	 -4.5f},
		new float[] {372,1,	132,	100,	  4 ,	-5},
		new float[] {236,1,	131,	99,	  4.5f,	-4.5f},
		new float[] {130,1,	103,	79,	  18.5f,5.5f}
		

		};

	}
	
	
	// Use this for initialization
	void Start()
	{
		Init();
		
		c.setPlaneMesh(this.gameObject);
		
		_spriteMaterial = this.gameObject.renderer.material;
		
		_trans = this.transform;
		
		c.SP_Start(this);
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if(c.unit_pauseSW) return;
		
		if(IsLastAniFrame2())
		{
		
			// The flag is cleared before Destroy so the slot is not left marked after the effect
			// ends. The return then skips the rest of this Update.
			c.skill_check_hit_r_b[C_SKILL_4_EARTH] = false;
			
			Destroy(this.gameObject);
			
			return;
		}
		
		c.skill_check_hit_r[C_SKILL_4_EARTH] =
			c.RectCopy(c.skill_check_hit_r[C_SKILL_4_EARTH], hit_r);
		
		
		// With ani_at_i at 0 and ani_1_cycle at 20, the test passes at ani_i 0, 20 and 40, once
		// for each of the three 20-entry blocks in ani_no[0].
		if(ani_i % ani_1_cycle == ani_at_i){
				
			c.skill_check_hit_r_b[C_SKILL_4_EARTH] = true;
			
			c.Camera_vib_set(3,3);
		}
		
		c.SP_Update(this);
		
	}
}

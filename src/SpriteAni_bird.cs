/*
 * Configures a monster sprite on a 512×512 sheet. It sets reverse_f to -1 and enables faraway_b at
 * a distance of 300, along with attr2_n and enable_at_fly_unit_b. Init loads those flags, the hit
 * and health-bar offsets, and the ani_no and sp_frame tables. Start runs Init, caches the material
 * and transform, and hands the object to c. Update only defers to Update_base.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_bird : SpriteAni_mon
{
					
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{		
		faraway_b = true;
		farway_at_distance_x = 300.0f;
		attr2_n = 1; // 변신 몬스터
		enable_at_fly_unit_b = true;

		// Both fields get -1, so the stored original already matches the current value.
		reverse_f		 = -1.0f;
		org_reverse_f	 = -1.0f;

		char_hy = 54.0f;	
		speed_f = 60.0f; 
		SpriteScale_x = 1.44f;  
		SpriteScale_y = 1.44f;	

		// At 0.08 per frame, the 12-entry row 1 spans 0.96.
		FrameDelayTime = 0.08f;	
		enemy_b = true;
		// Frame 6 of the 12-frame attack row (row 1) is the one that hits.
		ani_at_i = 6;

		// This pair is larger than the bee's -10 and 16.
		hit_r_bojung_h = -30;
		hit_r_bojung_y = 30;

		// The x offset is negative, as in the other classes here that set reverse_f to -1.
		at_hit_prefap_hp.x = -80.0f;
		at_hit_prefap_hp.y = 104.0f;

		hp_width_f = 80.0f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 110.0f;

		// The values index sp_frame's 28 entries, from 0 to 27. The idle row has only 4 frames and
		// the at_hit row has 3. The death row ends on 0, which reuses the first rectangle.
		ani_no = new int[][] 
			{ 
			new int[] {  1,  2,  3,  4 },													//	_ani_stop_1
			new int[] {  5,  6,  7,  8,  9, 10, 11, 12, 13, 14, 15, 16 },					//	_ani_right_2
			new int[] { 17, 18, 19  },														//	_ani_at_hit_3
			new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 0 }									//	_ani_dead_3
			};

		// For example, the entry at x 458 with width 53 ends at 511, inside the 512 width.
		sp_img_width  = 512;
		sp_img_height = 512;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {176.0f, 464.0f,	 66.0f, 43.0f,   27.0f, -37.5f },
			new float[] { 85.0f, 322.0f,	 74.0f,137.0f,  -30.0f,   5.5f },
			
			new float[] {319.0f, 384.0f,	 73.0f,126.0f,  -29.5f, -10.0f },
			new float[] {158.0f,   0.0f,	 75.0f,117.0f,  -29.5f,  -5.5f },
			new float[] {233.0f,   3.0f,	 75.0f,124.0f,  -29.5f, -10.0f },
			new float[] {158.0f, 177.0f,	 74.0f,137.0f,  -30.0f,   5.5f },
			new float[] {238.0f, 263.0f,	 74.0f,127.0f,  -28.0f, -10.5f },
			new float[] {383.0f,   5.0f,	 73.0f,120.0f,  -25.5f,  -6.0f },
			new float[] {  0.0f,   3.0f,	 82.0f,126.0f,  -17.0f,  -7.0f },
			
			new float[] {  0.0f, 381.0f,	 76.0f,126.0f,  -15.0f,   2.0f },
			new float[] {  0.0f, 254.0f,	 77.0f,126.0f,  -12.5f,  -7.0f },
			new float[] {386.0f, 135.0f,	 69.0f,116.0f,  -28.5f,  -8.0f },
			
			new float[] { 82.0f,   0.0f,	 76.0f,124.0f,  -25.0f, -11.0f },
			new float[] {314.0f, 246.0f,	 71.0f,135.0f,  -27.5f,   5.5f },
			new float[] {  0.0f, 131.0f,	 78.0f,122.0f,  -24.0f, -11.0f },
			new float[] {309.0f,   2.0f,	 73.0f,114.0f,  -29.5f,  -9.0f },
			new float[] {234.0f, 134.0f,	 74.0f,125.0f,  -30.0f, -11.5f },
			
			new float[] {162.0f, 321.0f,	 74.0f,137.0f,  -30.0f,   5.5f },
			new float[] {312.0f, 124.0f,	 70.0f,117.0f,  -21.0f, -10.5f },
			new float[] {387.0f, 257.0f,	 68.0f,124.0f,  -26.0f, -11.0f },
			
			new float[] { 81.0f, 180.0f,	 74.0f,137.0f,  -30.0f,   5.5f },
			new float[] {249.0f, 393.0f,	 66.0f,111.0f,   25.0f,  -4.5f },
			new float[] {458.0f,   1.0f,	 53.0f,123.0f,   32.5f,   2.5f },
			
			new float[] {395.0f, 395.0f,	 62.0f,111.0f,   25.0f,  -5.5f },
			new float[] {461.0f, 309.0f,	 46.0f,117.0f,   39.0f,  -0.5f },
			new float[] {462.0f, 431.0f,	 43.0f, 72.0f,   35.5f, -21.0f },
			
			new float[] {457.0f, 232.0f,	 54.0f, 71.0f,   23.0f, -19.5f },
			new float[] { 97.0f, 464.0f,	 72.0f, 42.0f,   30.0f, -37.0f }
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Start()
	{
		// Init runs first, so the tables exist before the object reaches c.
		Init();

		c.setPlaneMesh( this.gameObject );
		// This gives the object its own material instance, stored with the transform.
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
		c.SP_StartMon(this);
		c.SP_Start(this);
	}

	void Update()
	{
		// A true result from Update_base ends the call, and nothing follows either way.
		if(Update_base()) return;

	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

/*
 * Configures a monster sprite on a 512×512 sheet. Unlike ant, it also sets faraway_b with a
 * distance of 300, attr2_n, enable_at_fly_unit_b and the hit_r_bojung pair. Init fills those
 * values along with the ani_no and sp_frame tables. Start runs Init, caches the material and
 * transform, and hands the object to c. Update only defers to Update_base.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_bee : SpriteAni_mon
{
					
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		// faraway_b with a distance of 300 matches the bird's settings; the crow uses 700 instead.
		faraway_b = true;
		farway_at_distance_x = 300.0f;
		attr2_n = 1; // 변신 몬스터
		// Set true here, as in bird and crow.
		enable_at_fly_unit_b = true;

		SpriteScale_x = 1.6f;  
		SpriteScale_y = 1.6f;	
		char_hy = 36.0f;	
		// A speed of 54 is faster than ant's 32 but slower than the bird's 60.
		speed_f = 54.0f; 
		FrameDelayTime = 0.1f;	 

		// Frame 9 of the 18-frame attack row (row 1) is the one that hits.
		ani_at_i = 9;

		// This is the same positive offset pair the ant uses, and this class does not change
		// reverse_f.
		at_hit_prefap_hp.x = 60.0f;
		at_hit_prefap_hp.y = 52.0f;

		// The hit_r_bojung_h and hit_r_bojung_y pair holds integers; bird sets the same pair to
		// -30 and 30.
		hit_r_bojung_h = -10;
		hit_r_bojung_y = 16;

		// The health bar is 60 wide, with a hotspot 90 on y, ten more than the ant's.
		hp_width_f = 60.0f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 90.0f;

		// Row 1 has 18 entries, the longest row among these tables, and at 0.1 per frame it spans
		// 1.8. The values index sp_frame's 56 entries, from 0 to 55, and the death row ends on 0,
		// which reuses the first rectangle.
		ani_no = new int[][] 
			{ 
			new int[] {  1,  2,  3,  4,  5,  6,  7,  8,  9, 10, 11, 12, 13, 14 },					//	_ani_stop_1
			new int[] { 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 },	//	_ani_right_2
			new int[] { 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43 },								//	_ani_at_hit_3
			new int[] { 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 0 }							//	_ani_dead_3
			};

		// For example, the entry at x 456 with width 54 ends at 510, inside the 512 width.
		sp_img_width  = 512;
		sp_img_height = 512;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {422.0f, 356.0f,	 49.0f, 34.0f,  -22.5f, -24.0f },
			new float[] {456.0f,  98.0f,	 54.0f, 85.0f,    5.0f,  -2.5f },
			new float[] {210.0f, 274.0f,	 54.0f, 84.0f,    5.0f,  -4.0f },

			new float[] {154.0f,  98.0f,	 54.0f, 87.0f,    5.0f,  -1.5f },
			new float[] {304.0f,  98.0f,	 54.0f, 86.0f,    5.0f,  -3.0f },
			new float[] {101.0f,  98.0f,	 53.0f, 88.0f,    4.5f,  -0.0f },

			new float[] {404.0f,   0.0f,	 52.0f, 90.0f,    4.0f,  -1.0f },
			new float[] { 50.0f, 190.0f,	 52.0f, 89.0f,    4.0f,   0.5f },
			new float[] {456.0f,   0.0f,	 51.0f, 90.0f,    3.5f,  -1.0f },

			new float[] { 47.0f, 381.0f,	 51.0f, 88.0f,    3.5f,  -0.0f },
			new float[] {103.0f, 189.0f,	 51.0f, 88.0f,    3.5f,   0.0f },
			new float[] { 50.0f, 279.0f,	 51.0f, 89.0f,    3.5f,  -1.5f },
			
			new float[] {101.0f, 375.0f,	 52.0f, 86.0f,    4.0f,  -1.0f },
			new float[] {208.0f,  98.0f,	 52.0f, 86.0f,    4.0f,  -3.0f },
			new float[] {155.0f, 188.0f,	 53.0f, 85.0f,    4.5f,  -2.5f },

			new float[] {154.0f, 275.0f,	 53.0f, 84.0f,    4.5f,  -4.0f },
			new float[] {447.0f, 191.0f,	 55.0f, 82.0f,   11.5f,  -3.0f },
			new float[] {265.0f, 190.0f,	 49.0f, 84.0f,    7.5f,  -4.0f },
			
			new float[] {  0.0f, 381.0f,	 45.0f, 89.0f,   11.5f,  -0.5f },
			new float[] {  0.0f, 288.0f,	 47.0f, 93.0f,   11.5f,  -0.5f },
			new float[] {302.0f,   0.0f,	 50.0f, 93.0f,   10.0f,   0.5f },
			
			new float[] {250.0f,   0.0f,	 52.0f, 93.0f,    9.0f,  -0.5f },
			new float[] {352.0f,   0.0f,	 52.0f, 93.0f,    9.0f,   0.5f },
			new float[] {209.0f, 187.0f,	 55.0f, 85.0f,    7.5f,  -4.5f },
			
			new float[] {  0.0f, 100.0f,	 49.0f, 94.0f,   21.5f,   1.0f },
			new float[] {  0.0f,   0.0f,	 49.0f, 100.0f,  23.5f,   0.0f },
			new float[] {100.0f,   0.0f,	 50.0f, 96.0f,   25.0f,   1.0f },
			
			new float[] { 49.0f,   0.0f,	 51.0f, 98.0f,   25.5f,  -1.0f },
			new float[] {200.0f,   0.0f,	 50.0f, 93.0f,   25.0f,  -0.5f },
			new float[] {150.0f,   0.0f,	 50.0f, 95.0f,   25.0f,  -2.5f },

			new float[] {  0.0f, 194.0f,	 42.0f, 94.0f,   23.0f,  -3.0f },
			new float[] { 49.0f,  98.0f,	 52.0f, 90.0f,   11.0f,  -2.0f },
			new float[] {103.0f, 280.0f,	 49.0f, 87.0f,    5.5f,  -2.5f },
			
			new float[] {209.0f, 359.0f,	 53.0f, 84.0f,    4.5f,  -4.0f },
			new float[] {358.0f,  98.0f,	 44.0f, 86.0f,    6.0f,   0.0f },
			new float[] {267.0f, 276.0f,	 38.0f, 78.0f,  -12.0f,  -3.0f },
			
			new float[] {364.0f, 428.0f,	 47.0f, 74.0f,  -17.5f,  -9.0f },
			new float[] {364.0f, 357.0f,	 50.0f, 66.0f,  -24.0f, -12.0f },
			new float[] {457.0f, 275.0f,	 44.0f, 75.0f,  -28.0f,  -6.5f },
			
			new float[] {404.0f, 193.0f,	 39.0f, 82.0f,  -30.5f,  -3.0f },
			new float[] {404.0f, 277.0f,	 49.0f, 75.0f,  -25.5f,  -6.5f },
			new float[] {319.0f, 192.0f,	 40.0f, 83.0f,  -27.0f,  -3.5f },
			
			new float[] {352.0f, 277.0f,	 48.0f, 76.0f,  -14.0f,  -9.0f },
			new float[] {402.0f,  98.0f,	 54.0f, 85.0f,   -3.0f,  -3.5f },
			new float[] {154.0f, 362.0f,	 53.0f, 84.0f,    4.5f,  -4.0f },
			
			new float[] {260.0f,  98.0f,	 44.0f, 86.0f,    6.0f,   0.0f },
			new float[] {267.0f, 356.0f,	 38.0f, 78.0f,  -12.0f,  -3.0f },
			new float[] {311.0f, 356.0f,	 47.0f, 74.0f,  -17.5f,  -9.0f },
			
			new float[] {256.0f, 446.0f,	 50.0f, 65.0f,  -25.0f, -12.5f },
			new float[] {308.0f, 276.0f,	 42.0f, 78.0f,  -29.0f,  -5.0f },
			new float[] {312.0f, 433.0f,	 50.0f, 74.0f,  -25.0f,  -7.0f },
			
			new float[] {361.0f, 193.0f,	 39.0f, 83.0f,  -30.5f,  -2.5f },
			new float[] {177.0f, 458.0f,	 50.0f, 50.0f,  -21.0f, -18.0f },
			new float[] {  0.0f, 470.0f,	 48.0f, 39.0f,  -23.0f, -21.5f },
			
			new float[] {417.0f, 394.0f,	 49.0f, 34.0f,  -22.5f, -24.0f },
			new float[] {418.0f, 436.0f,	 49.0f, 34.0f,  -22.5f, -24.0f }
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Start()
	{
		// Init has to run before the c calls, which are given this object with its fields already
		// set.
		Init();

		c.setPlaneMesh( this.gameObject );
		// This gives the object its own material instance, kept in a field with the transform.
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
		c.SP_StartMon(this);
		// SP_StartMon is called before SP_Start, as in the other monster classes.
		c.SP_Start(this);
	}

	void Update()
	{
		// If Update_base returns true the call ends, and no extra per-frame logic follows.
		if(Update_base()) return;

	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

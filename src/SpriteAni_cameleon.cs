/*
 * Configures a monster sprite on a 512×512 sheet, with reverse_f and org_reverse_f both set to -1
 * and enemy_b set to true. Init fills the scale, speed, hit and health-bar values and the ani_no
 * and sp_frame tables. Start runs Init, caches the material and transform, and passes the object
 * to c. Update adds nothing beyond the inherited Update_base.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_cameleon : SpriteAni_mon
{
					
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		// Both fields start at -1, so the stored original matches the current value.
		reverse_f		 = -1.0f;
		org_reverse_f	 = -1.0f;

		char_hy = 34.0f;	
		speed_f = 50.0f; 
		SpriteScale_x = 1.44f;  
		SpriteScale_y = 1.44f;	

		// At 0.08 per frame, the 13-entry row 1 spans 13 × 0.08 = 1.04.
		FrameDelayTime = 0.08f;	
		enemy_b = true;
		// Frame 7 of the 13-frame attack row (row 1) is the one that hits.
		ani_at_i = 7;

		// The x offset is negative, as in the other classes here that flip reverse_f.
		at_hit_prefap_hp.x = -80.0f;
		at_hit_prefap_hp.y = 54.0f;

		// The health bar is 100 wide, with its hotspot 60 on y, the lowest in this set.
		hp_width_f = 100.0f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 60.0f;

		// The values index sp_frame's 43 entries, from 0 to 42. For example, row 2 starts at 28,
		// which selects the rectangle at 0,325 sized 89×61. The death row ends on 0.
		ani_no = new int[][] 
			{ 
			new int[] {  1,  2,  3,  4,  5,  6,  7,  8,  9, 10, 11, 12, 13, 14 },			//	_ani_stop_1
			new int[] { 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27 },				//	_ani_right_2
			new int[] { 28, 29, 30, 31, 32, 33  },											//	_ani_at_hit_3
			new int[] { 34, 35, 36, 37, 38, 39, 40, 41, 42, 0 }								//	_ani_dead_3
			};

		// For example, the entry at x 427 with width 85 ends exactly at 512, the sheet's edge.
		sp_img_width  = 512;
		sp_img_height = 512;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {385.0f, 417.0f,	 85.0f, 37.0f,    69.5f, -14.5f },
			new float[] {  0.0f, 140.0f,	 89.0f, 62.0f,    -8.5f,  -8.0f },
			new float[] {183.0f, 261.0f,	 90.0f, 60.0f,    -8.0f,  -8.0f },

			new float[] { 89.0f, 447.0f,	 93.0f, 60.0f,    -6.5f,  -9.0f },
			new float[] {373.0f, 200.0f,	 95.0f, 60.0f,    -5.5f,  -9.0f },
			new float[] {278.0f, 200.0f,	 95.0f, 60.0f,    -5.5f,  -9.0f },

			new float[] {383.0f, 138.0f,	 95.0f, 61.0f,    -5.5f,  -8.5f },
			new float[] {189.0f, 138.0f,	 95.0f, 62.0f,    -5.5f,  -8.0f },
			new float[] { 89.0f, 324.0f,	 94.0f, 62.0f,    -6.0f,  -8.0f },

			new float[] {183.0f, 200.0f,	 95.0f, 61.0f,    -5.5f,  -7.5f },
			new float[] {288.0f, 138.0f,	 95.0f, 62.0f,    -5.5f,  -9.0f },
			new float[] { 89.0f, 200.0f,	 94.0f, 62.0f,    -6.0f,  -9.0f },
			
			new float[] { 91.0f, 138.0f,	 94.0f, 62.0f,    -6.0f,  -9.0f },
			new float[] { 89.0f, 386.0f,	 92.0f, 61.0f,    -7.0f,  -8.5f },
			new float[] { 89.0f, 262.0f,	 90.0f, 62.0f,    -8.0f,  -8.0f },
			
			new float[] {  0.0f, 386.0f,	 89.0f, 61.0f,    -8.5f,  -7.5f },
			new float[] {183.0f, 321.0f,	 89.0f, 59.0f,    -7.5f,  -8.5f },
			new float[] {182.0f, 443.0f,	 87.0f, 57.0f,    -5.5f,  -9.5f },
			
			new float[] {277.0f, 261.0f,	 86.0f, 57.0f,    -2.0f,  -9.5f },
			new float[] {182.0f, 382.0f,	 84.0f, 58.0f,     2.0f,  -9.0f },
			new float[] {  0.0f, 447.0f,	 83.0f, 60.0f,     5.5f,  -8.0f },
			
			new float[] { 93.0f,  73.0f,	 93.0f, 65.0f,   -31.5f,  -4.5f },
			new float[] {333.0f,   0.0f,	 94.0f, 67.0f,   -47.0f,  -5.5f },
			new float[] {161.0f,   0.0f,	 93.0f, 72.0f,   -62.5f,  -3.0f },
			
			new float[] {273.0f, 318.0f,	100.0f, 53.0f,   -66.0f, -13.5f },
			new float[] {189.0f,  73.0f,	 96.0f, 65.0f,   -38.0f,  -5.5f },
			new float[] {  0.0f,  73.0f,	 89.0f, 67.0f,   -16.5f,  -5.5f },
			
			new float[] {373.0f, 318.0f,	 93.0f, 51.0f,    -4.5f, -12.5f },
			new float[] {  0.0f, 325.0f,	 89.0f, 61.0f,    -8.5f,  -7.5f },
			new float[] {384.0f,  72.0f,	 94.0f, 64.0f,   -14.0f,  -7.0f },
			
			new float[] {273.0f, 374.0f,	101.0f, 51.0f,    -9.5f, -12.5f },
			new float[] {369.0f, 263.0f,	 98.0f, 54.0f,    -7.0f, -12.0f },
			new float[] {  0.0f, 264.0f,	 82.0f, 61.0f,    -2.0f,  -7.5f },
			
			new float[] {427.0f,   0.0f,	 85.0f, 62.0f,    -7.5f,  -7.0f },
			new float[] {  0.0f, 202.0f,	 89.0f, 62.0f,    -8.5f,  -8.0f },
			new float[] {287.0f,  73.0f,	 94.0f, 64.0f,   -14.0f,  -7.0f },
			
			new float[] { 77.0f,   0.0f,	 84.0f, 73.0f,    26.0f,   1.5f },
			new float[] {  0.0f,   0.0f,	 77.0f, 73.0f,    66.5f,   3.5f },
			new float[] {254.0f,   0.0f,	 79.0f, 72.0f,    71.5f,   3.0f },
			
			new float[] {381.0f, 374.0f,	 79.0f, 40.0f,    72.5f, -13.0f },
			new float[] {273.0f, 425.0f,	 78.0f, 42.0f,    69.0f, -12.0f },
			new float[] {273.0f, 467.0f,	 84.0f, 40.0f,    68.0f, -13.0f },
			
			new float[] {392.0f, 458.0f,	 86.0f, 37.0f,    69.0f, -14.5f }
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Start()
	{
		// Init must fill every field before the object is passed to c.
		Init();

		c.setPlaneMesh( this.gameObject );
		// This gives the object its own material instance, kept in a field alongside the
		// transform.
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
		// SP_StartMon runs before SP_Start, the same order as every monster class here.
		c.SP_StartMon(this);
		c.SP_Start(this);
	}

	void Update()
	{
		// When Update_base returns true the call ends, and no extra logic follows.
		if(Update_base()) return;

	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

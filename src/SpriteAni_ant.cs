/*
 * Configures one monster sprite. Init sets scale, speed, hit settings and health-bar settings, and
 * fills two tables. In ani_no, each row lists the frame numbers for one animation state. In
 * sp_frame, each frame number has a rectangle {x, y, w, h, cx, cy} on a 512×512 sheet. Start runs
 * Init and then passes the finished object to c. Update leaves all per-frame work to the inherited
 * Update_base.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_ant : SpriteAni_mon
{
					
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		// Both axes use the same factor, so each frame keeps its proportions from the sheet.
		SpriteScale_x = 1.20f;  
		SpriteScale_y = 1.20f;	
		char_hy = 42.0f;	
		speed_f = 32.0f; 
		// At 0.10 per frame, the 14-entry idle row lasts 14 × 0.10 = 1.4 per cycle, in whatever
		// unit the base class times frames in.
		FrameDelayTime = 0.10f;	 

		// Frame 7 of the 12-frame attack row (row 1) is the one that hits.
		ani_at_i = 7;

		// The x offset is positive here, while the classes in this set that flip reverse_f to -1
		// use a negative x.
		at_hit_prefap_hp.x = 60.0f;
		at_hit_prefap_hp.y = 52.0f;

		// The health bar is 60 wide, with a hotspot of 0 across and 80 on y.
		hp_width_f = 60.0f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 80.0f;

		// Rows follow the state order in the trailing comments, and their values index sp_frame.
		// For example, row 1 starts at 15, which selects the rectangle at 285,294 sized 52×87. The
		// largest value, 45, is the last of sp_frame's 46 entries.
		ani_no = new int[][] 
			{ 
			new int[] {  1,  2,  3,  4,  5,  6,  7,  8,  9, 10, 11, 12, 13, 14 },					//	_ani_stop_1
			new int[] { 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26 },							//	_ani_right_2
			new int[] { 27, 28, 29, 30, 31, 32, 33 },												//	_ani_at_hit_3
			new int[] { 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 0 }							//	_ani_dead_3
			};

		// This is the sheet size in pixels. For example, the entry at x 458 with width 52 ends at
		// 510, inside the 512 width.
		sp_img_width  = 512;
		sp_img_height = 512;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {363.0f, 459.0f,	 78.0f, 51.0f,  -23.5f, -32.0f },
			new float[] {158.0f, 201.0f,	 51.0f, 91.0f,   -1.0f,  -4.0f },
			new float[] {107.0f, 201.0f,	 50.0f, 91.0f,   -2.5f,  -4.0f },

			new float[] {381.0f,  97.0f,	 50.0f, 93.0f,   -2.5f,  -4.0f },
			new float[] {409.0f,   1.0f,	 48.0f, 95.0f,   -3.5f,  -5.0f },
			new float[] {110.0f, 106.0f,	 53.0f, 94.0f,   -2.0f,  -6.5f },

			new float[] { 53.0f, 203.0f,	 53.0f, 92.0f,   -2.0f,  -7.5f },
			new float[] { 57.0f, 108.0f,	 51.0f, 94.0f,   -3.0f,  -6.5f },
			new float[] {164.0f, 105.0f,	 51.0f, 94.0f,   -2.0f,  -6.5f },

			new float[] {  1.0f, 116.0f,	 50.0f, 95.0f,   -2.5f,  -6.0f },
			new float[] {332.0f, 104.0f,	 48.0f, 93.0f,   -3.5f,  -6.0f },
			new float[] {  1.0f, 212.0f,	 49.0f, 92.0f,   -3.0f,  -5.5f },

			new float[] {458.0f,   1.0f,	 52.0f, 92.0f,   -1.5f,  -5.5f },
			new float[] {314.0f, 201.0f,	 51.0f, 90.0f,   -2.0f,  -4.5f },
			new float[] {457.0f, 291.0f,	 48.0f, 90.0f,   -2.5f,  -4.5f },

			new float[] {285.0f, 294.0f,	 52.0f, 87.0f,    3.5f,  -5.0f },
			new float[] {210.0f, 201.0f,	 49.0f, 91.0f,    1.0f,  -5.0f },
			new float[] { 57.0f, 296.0f,	 62.0f, 88.0f,   -9.5f,  -5.5f },

			new float[] {236.0f,   0.0f,	 67.0f,102.0f,   -14.0f,  0.5f },
			new float[] {438.0f,  97.0f,	 69.0f,104.0f,   -17.0f,  1.5f },
			new float[] {106.0f,   0.0f,	 70.0f,104.0f,   -15.5f,  1.5f },

			new float[] {260.0f, 201.0f,	 53.0f, 90.0f,    6.0f,  0.5f },
			new float[] {218.0f, 104.0f,	 55.0f, 89.0f,   17.0f,  -2.0f },
			new float[] {374.0f, 385.0f,	 66.0f, 70.0f,   27.5f, -11.5f },

			new float[] { 84.0f, 385.0f,	 69.0f, 69.0f,   18.0f, -12.0f },
			new float[] {367.0f, 206.0f,	 64.0f, 81.0f,    9.5f, -10.0f },
			new float[] {  1.0f, 305.0f,	 54.0f, 89.0f,    3.5f,  -7.0f },

			new float[] {121.0f, 294.0f,	 52.0f, 87.0f,    3.5f,  -5.0f },
			new float[] {304.0f,   0.0f,	 58.0f,102.0f,   11.5f,   2.5f },
			new float[] {245.0f, 382.0f,	 64.0f, 81.0f,   -0.5f, -17.0f },

			new float[] {173.0f, 293.0f,	 60.0f, 86.0f,  -15.5f,  -2.5f },
			new float[] {310.0f, 382.0f,	 61.0f, 76.0f,  -11.0f,  -7.5f },
			new float[] {392.0f, 291.0f,	 56.0f, 86.0f,   -7.5f,  -3.5f },

			new float[] {234.0f, 293.0f,	 50.0f, 87.0f,    1.5f,  -7.0f },
			new float[] {340.0f, 293.0f,	 52.0f, 87.0f,    3.5f,  -5.0f },
			new float[] {177.0f,   0.0f,	 58.0f,103.0f,   11.5f,   3.0f },

			new float[] {445.0f, 384.0f,	 64.0f, 82.0f,   -0.5f, -16.5f },
			new float[] {178.0f, 383.0f,	 66.0f, 86.0f,  -13.5f,  -4.5f },
			new float[] {275.0f, 103.0f,	 56.0f, 93.0f,   -3.5f,  -6.0f },

			new float[] {363.0f,   0.0f,	 45.0f, 96.0f,   -2.0f,  -8.5f },
			new float[] { 57.0f,   1.0f,	 48.0f,106.0f,   -3.5f,  -6.5f },
			new float[] {  1.0f,   1.0f,	 55.0f,114.0f,   -8.0f,  -2.5f },

			new float[] {437.0f, 202.0f,	 65.0f, 87.0f,  -14.0f, -11.0f },
			new float[] {101.0f, 455.0f,	 77.0f, 57.0f,  -24.0f, -29.0f },
			new float[] {  1.0f, 457.0f,	 83.0f, 55.0f,  -26.0f, -30.0f },

			new float[] {  0.0f, 400.0f,	 81.0f, 53.0f,  -24.0f, -31.0f }
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Start()
	{
		// Init comes first so that every field it sets already holds its value when this object is
		// handed to c below.
		Init();

		c.setPlaneMesh( this.gameObject );
		// Reading renderer.material gives this object its own material instance, so later changes
		// to it do not reach other sprites that share the original.
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
		// SP_StartMon is called before SP_Start, and both receive the object with its tables
		// already filled.
		c.SP_StartMon(this);
		c.SP_Start(this);
	}

	void Update()
	{
		// If Update_base returns true the method stops here, though this class adds no work after
		// it either way.
		if(Update_base()) return;

	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

/*
 * Configures the largest monster sprite in this set, drawn from a 1024×1024 sheet at scale 2.0.
 * reverse_f is -1, and faraway_b is on with a distance of 700. Init sets those values, the hit and
 * health-bar offsets, and the ani_no and sp_frame tables. Start runs Init, caches the material and
 * transform, and hands the object to c. Update only defers to Update_base.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_crow : SpriteAni_mon
{
					
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		faraway_b = true;
		// At 700, this distance is more than twice the 300 used by bee and bird.
		farway_at_distance_x = 700.0f;
		enable_at_fly_unit_b = true;

		// Both fields get -1, so the stored original matches the current value.
		reverse_f		 = -1.0f;
		org_reverse_f	 = -1.0f;

		char_hy = 65.0f;	 
		speed_f = 38.0f; 
		
		// At 0.1 per frame, the 16-entry row 1 spans 1.6.
		FrameDelayTime = 0.1f;	 
				
		// A scale of 2.0 is the largest among these monster classes.
		SpriteScale_x = 2.0f;  
		SpriteScale_y = 2.0f;	
		enemy_b = true;

		// Frame 6 of the 16-frame attack row (row 1) is the one that hits.
		ani_at_i = 6;

		// At -200, this x offset has the largest magnitude here, and it equals the health-bar
		// width below.
		at_hit_prefap_hp.x = -200.0f;
		at_hit_prefap_hp.y = 70.0f;

		// The health bar is 200 wide, with its hotspot 150 on y; both are the highest in this set.
		hp_width_f = 200.0f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 150.0f;

		// The attack row lists 16 frames; the death row ends on 0, the downed pose in sp_frame[0].
		ani_no = new int[][] 
			{ 
			new int[] {  1,  2,  3,  4,  5,  6,  7,  8,  9, 10, 11 },						//	_ani_stop_1
			new int[] { 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27 },	//	_ani_right_2
			new int[] { 28, 29, 30 },														//	_ani_at_hit_3
			new int[] { 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 0 }						//	_ani_dead_3
			};

		// sp_frame has 42 entries, from 0 to 41, matching the largest value in ani_no. For
		// example, the entry at x 904 with width 113 ends at 1017, inside the 1024 width.
		sp_img_width  = 1024;
		sp_img_height = 1024;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {648.0f, 651.0f,	194.0f,  70.0f,    27.0f,  -50.5f },
			new float[] {147.0f, 695.0f,	123.0f, 147.0f,    -6.5f,  -21.0f },
			new float[] {302.0f, 546.0f,	142.0f, 132.0f,     9.0f,  -17.5f },
			
			new float[] {301.0f, 701.0f,	110.0f, 131.0f,    -6.0f,  -12.0f },
			new float[] {138.0f, 849.0f,	118.0f, 155.0f,   -11.0f,  -19.0f },
			new float[] {392.0f,   5.0f,	109.0f, 181.0f,   -10.5f,   -10.0f },
			
			new float[] {510.0f,   2.0f,	113.0f, 172.0f,   -12.5f,    3.5f },
			new float[] {120.0f,   5.0f,	130.0f, 189.0f,    -4.0f,   -1.0f },
			new float[] {  8.0f,   4.0f,	100.0f, 189.0f,   -11.0f,    0.0f },
			
			new float[] {259.0f,   4.0f,	123.0f, 184.0f,     3.5f,   -0.5f },
			new float[] {  7.0f, 202.0f,	 98.0f, 167.0f,   -10.0f,    4.0f },
			new float[] { 10.0f, 546.0f,	125.0f, 163.0f,     2.5f,  -10.0f },
			
			new float[] {264.0f, 865.0f,	123.0f, 147.0f,    -6.5f,  -21.0f },
			new float[] {871.0f, 363.0f,	142.0f, 133.0f,     5.0f,  -22.0f },
			new float[] {722.0f, 510.0f,	125.0f, 128.0f,    -7.5f,  -17.5f },
			
			new float[] {524.0f, 882.0f,	121.0f, 129.0f,   -21.5f,  -16.0f },
			new float[] {699.0f, 364.0f,	152.0f, 140.0f,   -30.0f,  -34.5f },
			new float[] {862.0f, 643.0f,	149.0f, 117.0f,   -39.5f,  -28.0f },
			
			new float[] {660.0f, 868.0f,	149.0f, 121.0f,   -41.5f,  -27.0f },
			new float[] {476.0f, 665.0f,	149.0f, 124.0f,   -41.5f,  -25.5f },
			new float[] {865.0f, 506.0f,	148.0f, 126.0f,   -42.0f,  -24.5f },
			
			new float[] {483.0f, 523.0f,	147.0f, 129.0f,   -41.5f,  -22.0f },
			new float[] {  9.0f, 750.0f,	120.0f, 162.0f,    12.0f,    5.5f },
			new float[] {  6.0f, 377.0f,	115.0f, 163.0f,    11.5f,    7.0f },
			
			new float[] {904.0f,   4.0f,	113.0f, 164.0f,    11.5f,    7.5f },
			new float[] {782.0f,   6.0f,	112.0f, 165.0f,    12.0f,    8.0f },
			new float[] {112.0f, 202.0f,	 131.0f, 163.0f,    17.5f,    7.0f },
			
			new float[] {632.0f,   7.0f,	 143.0f, 166.0f,    20.5f,   -1.5f },
			new float[] {893.0f, 200.0f,	 123.0f, 147.0f,    -6.5f,   -21.0f },
			new float[] {393.0f, 884.0f,	 124.0f, 130.0f,    -9.0f,   -21.5f },
			
			new float[] {486.0f, 370.0f,	 141.0f, 141.0f,     7.5f,   -19.0f },
			new float[] {152.0f, 532.0f,	 123.0f, 147.0f,    -6.5f,   -21.0f },
			new float[] {859.0f, 773.0f,	 152.0f, 122.0f,    -6.0f,   -19.5f },
			
			new float[] {248.0f, 202.0f,	 158.0f, 159.0f,    -4.0f,   -18.0f },
			
			new float[] {408.0f, 202.0f,	149.0f, 154.0f,   	-8.5f,   -10.5f },
			new float[] {560.0f, 201.0f,	158.0f, 152.0f,    33.0f,   -9.5f },
			
			new float[] {308.0f, 375.0f,	150.0f, 146.0f,     1.0f,   -4.5f },
			new float[] {131.0f, 375.0f,	157.0f, 148.0f,    46.5f,   -6.5f },
			new float[] {723.0f, 201.0f,	161.0f, 149.0f,    11.5f,   -7.0f },
			
			new float[] {820.0f, 907.0f,	194.0f,  81.0f,    33.0f,  -45.0f },
			
			new float[] {454.0f, 796.0f,	196.0f,  82.0f,    28.0f,  -46.5f },
			new float[] {654.0f, 749.0f,	198.0f,  73.0f,    29.0f,  -50.0f }
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Start()
	{
		// Init runs before the c calls, so they receive this object with its tables filled.
		Init();

		c.setPlaneMesh( this.gameObject );
		// This gives the object its own material instance, cached with the transform.
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
		// SP_StartMon is called before SP_Start, as in the other monster classes.
		c.SP_StartMon(this);
		c.SP_Start(this);
	}

	void Update()
	{
		// A true result from Update_base ends the call, and nothing else happens per frame.
		if(Update_base()) return;

	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

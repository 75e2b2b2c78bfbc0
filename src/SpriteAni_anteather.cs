/*
 * Configures a monster sprite on a 1024×1024 sheet, with reverse_f and org_reverse_f both set to
 * -1. Init loads scale, speed, hit and health-bar values plus the ani_no and sp_frame tables.
 * Start runs Init, caches the material and transform, and passes the object to c. Update first
 * defers to Update_base. If that does not end the call, Update plays sound C_SND_WALK each time
 * the idle row starts over.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_anteather : SpriteAni_mon
{
					
	/// <summary>
	/// Private to this class, this constant's only use is the Sound_effect_set call in Update.
	/// </summary>
	const int C_SND_WALK = 61;
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		// Both fields start at -1, so the stored original value matches the current one from the
		// first frame.
		reverse_f		 = -1.0f;
		org_reverse_f	 = -1.0f;

		char_hy = 55.0f;	

		speed_f = 32.0f; 

		// The same 1.44 factor on both axes keeps the frame proportions.
		SpriteScale_x = 1.44f;  
		SpriteScale_y = 1.44f;	

		FrameDelayTime = 0.10f;	
		// Set true here, as in bird, cameleon and crow; ant and bee leave it as inherited.
		enemy_b = true;
		// Frame 8 of the 11-frame attack row (row 1) is the one that hits.
		ani_at_i = 8;

		// The x offset is negative, as in the other classes here that set reverse_f to -1.
		at_hit_prefap_hp.x = -150.0f;
		at_hit_prefap_hp.y = 20.0f;

		// At 170, this health bar is wider than any other in this set except the crow's 200.
		hp_width_f = 170.0f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 80.0f;


		// The values index sp_frame, whose 45 entries run from 0 to 44. For example, row 2 starts
		// at 28, which selects the rectangle at 190,750 sized 173×97. Row 3 runs from 34 to 44 and
		// then falls back to 0.
		ani_no = new int[][] 
			{ 
			new int[] {1,  2,  3,  4,  5,  6,  7,  8,  9, 10, 11, 12, 13, 14, 15, 16 }, 	//	_ani_stop_1
			new int[] {17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27 },						//	_ani_right_2
			new int[] {28, 29, 30, 31, 32, 33 },											//	_ani_at_hit_3
			new int[] {34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 0 }						//	_ani_dead_3
			};

		// For example, the entry at x 817 with width 203 ends at 1020, inside the 1024 width.
		sp_img_width  = 1024;
		sp_img_height = 1024;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {705.0f, 805.0f,	152.0f, 81.0f,    78.0f, -31.5f},
			new float[] {392.0f, 377.0f,	173.0f, 97.0f,    26.5f, -20.5f},
			new float[] {575.0f, 598.0f,	170.0f, 97.0f,    24.0f, -20.5f},

			new float[] {839.0f, 310.0f,	173.0f, 97.0f,    22.5f, -20.5f},
			new float[] {196.0f, 547.0f,	175.0f, 97.0f,    22.5f, -20.5f},
			new float[] {201.0f, 447.0f,	176.0f, 97.0f,    26.0f, -20.5f},

			new float[] {411.0f, 271.0f,	180.0f, 97.0f,    30.0f, -20.5f},
			new float[] {  0.0f, 743.0f,	184.0f, 97.0f,    35.0f, -20.5f},
			new float[] {  2.0f, 544.0f,	189.0f, 97.0f,    39.5f, -20.5f},

			new float[] {  0.0f, 442.0f,	193.0f, 97.0f,    42.5f, -20.5f},
			new float[] {662.0f, 114.0f,	198.0f, 97.0f,    42.0f, -20.5f},
			new float[] {253.0f, 164.0f,	202.0f, 97.0f,    39.0f, -20.5f},


			new float[] {817.0f,   3.0f,	203.0f, 98.0f,    36.5f, -21.0f},
			new float[] {458.0f, 165.0f,	201.0f, 98.0f,    34.5f, -21.0f},
			new float[] {  1.0f, 241.0f,	195.0f, 98.0f,    32.5f, -21.0f},

			new float[] {  2.0f, 643.0f,	187.0f, 98.0f,    30.5f, -21.0f},
			new float[] {203.0f, 343.0f,	179.0f, 98.0f,    28.5f, -21.0f},
			new float[] {561.0f, 478.0f,	173.0f, 97.0f,    28.5f, -20.5f},

			new float[] {193.0f, 646.0f,	174.0f, 93.0f,    30.0f, -22.5f},
			new float[] {837.0f, 215.0f,	177.0f, 85.0f,    33.5f, -24.5f},
			new float[] {624.0f, 387.0f,	177.0f, 83.0f,    35.5f, -25.5f},

			new float[] {370.0f, 815.0f,	156.0f,111.0f,    38.0f, -11.5f},
			new float[] {194.0f, 865.0f,	173.0f,145.0f,    20.5f,   7.5f},
			new float[] {  1.0f, 844.0f,	181.0f,167.0f,    15.5f,  13.5f},

			new float[] {  2.0f, 118.0f,	250.0f,120.0f,   -47.0f, -14.0f},
			new float[] {  6.0f,   7.0f,	279.0f,106.0f,   -31.5f, -27.0f},
			new float[] {304.0f,   5.0f,	252.0f,102.0f,   -15.0f, -24.0f},

			new float[] {586.0f,   6.0f,	216.0f,100.0f,     6.0f, -22.0f},
			new float[] {190.0f, 750.0f,	173.0f, 97.0f,    28.5f, -20.5f},
			new float[] {618.0f, 276.0f,	179.0f, 96.0f,    24.5f, -22.0f},

			new float[] {841.0f, 411.0f,	168.0f, 96.0f,    37.0f, -20.0f},
			new float[] {376.0f, 696.0f,	163.0f, 95.0f,    36.5f, -20.5f},
			new float[] {378.0f, 592.0f,	166.0f, 95.0f,    31.0f, -20.5f},

			new float[] {379.0f, 491.0f,	171.0f, 97.0f,    29.5f, -20.5f},
			new float[] {753.0f, 509.0f,	173.0f, 97.0f,    28.5f, -20.5f},
			new float[] {  0.0f, 339.0f,	195.0f, 97.0f,    15.5f, -21.5f},

			new float[] {643.0f, 705.0f,	154.0f, 88.0f,    77.0f, -18.0f},
			new float[] {866.0f, 702.0f,	140.0f,114.0f,    87.0f,  -6.0f},
			new float[] {873.0f, 902.0f,	140.0f,117.0f,    87.0f,  -5.5f},

			new float[] {701.0f, 893.0f,	146.0f,112.0f,    85.0f,  -8.0f},
			new float[] {546.0f, 899.0f,	143.0f,107.0f,    71.5f, -11.5f},
			new float[] {534.0f, 796.0f,	163.0f, 94.0f,    70.5f, -20.0f},

			new float[] {375.0f, 930.0f,	155.0f, 85.0f,    75.5f, -29.5f},
			new float[] {843.0f, 611.0f,	152.0f, 88.0f,    78.0f, -28.0f},
			new float[] {865.0f, 818.0f,	152.0f, 81.0f,    78.0f, -31.5f}
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Start()
	{
		// Init must fill the tables before the object is handed to c.
		Init();

		c.setPlaneMesh( this.gameObject );
		// This gives the object its own material instance, kept with the transform for reuse.
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
		c.SP_StartMon(this);
		c.SP_Start(this);
	}

	void Update()
	{
		// When Update_base returns true, the idle sound check below is skipped for this call.
		if(Update_base()) return;

		// Only the idle state gets extra work; any other ani_state leaves the switch with nothing
		// done.
		switch(ani_state)
		{
		// _ani_stop_1 is the state that the first ani_no row's comment names, the 16-entry idle
		// row.
		case _ani_stop_1:
			// The frame timer is 0 only on the frame the idle loop comes back to its first frame, so
			// the sound plays once per cycle rather than on every update of that frame.
			if(ani_i == 0 && ani_time_f == 0.0f)
			{
				Sound_effect_set(C_SND_WALK);
			}
			break;
		}
	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

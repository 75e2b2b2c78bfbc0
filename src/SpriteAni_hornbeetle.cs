using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
/// <summary>
/// Horn beetle (our type 6, char_7): strikes from afar with lightning, also at flying units.
/// </summary>
public class SpriteAni_hornbeetle : SpriteAni_mon
{
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		faraway_b = true;
		farway_at_distance_x = 400.0f;
		enable_at_fly_unit_b = true;

		SpriteScale_x = 1.30f;  
		SpriteScale_y = 1.30f;	
		char_hy = 42.0f;	
		speed_f = 26.0f; 
		FrameDelayTime = 0.10f;	 

		ani_at_i = 3;

		// Hit-effect spawn offset, on the side it faces.
		at_hit_prefap_hp.x = 55f;
		at_hit_prefap_hp.y = 55f;

		hp_width_f = 70f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 85f;

		// Rows: walk, attack (hits on ani_at_i), hit, die (ends on the lying frame 0).
		ani_no = new int[][] 
			{ 
			new int[] {  1,  2,  3,  4 },			//	_ani_stop_1
			new int[] {  5,  6,  7,  8,  9 },		//	_ani_right_2
			new int[] { 10, 11 },					//	_ani_at_hit_3
			new int[] { 12, 13, 14, 0 }			//	_ani_dead_3
			};

		// Placeholder sheet: 64x64 cells in a 4x4 grid.
		sp_img_width  = 256;
		sp_img_height = 256;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {  0,   0, 64, 64, 0, 0 },
			new float[] { 64,   0, 64, 64, 0, 0 },
			new float[] {128,   0, 64, 64, 0, 0 },
			new float[] {192,   0, 64, 64, 0, 0 },
			new float[] {  0,  64, 64, 64, 0, 0 },
			new float[] { 64,  64, 64, 64, 0, 0 },
			new float[] {128,  64, 64, 64, 0, 0 },
			new float[] {192,  64, 64, 64, 0, 0 },
			new float[] {  0, 128, 64, 64, 0, 0 },
			new float[] { 64, 128, 64, 64, 0, 0 },
			new float[] {128, 128, 64, 64, 0, 0 },
			new float[] {192, 128, 64, 64, 0, 0 },
			new float[] {  0, 192, 64, 64, 0, 0 },
			new float[] { 64, 192, 64, 64, 0, 0 },
			new float[] {128, 192, 64, 64, 0, 0 }
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Start()
	{
		Init();

		c.setPlaneMesh( this.gameObject );
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
		c.SP_StartMon(this);
		c.SP_Start(this);
	}

	void Update()
	{
		if(Update_base()) return;
	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

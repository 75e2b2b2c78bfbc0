using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
/// <summary>
/// Dung beetle (our type 5, char_6): throws dung balls from afar (bullet 5).
/// </summary>
public class SpriteAni_dungbeetle : SpriteAni_mon
{
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		faraway_b = true;
		farway_at_distance_x = 300.0f;

		SpriteScale_x = 1.20f;  
		SpriteScale_y = 1.20f;	
		char_hy = 40.0f;	
		speed_f = 28.0f; 
		FrameDelayTime = 0.10f;	 

		ani_at_i = 3;

		// Hit-effect spawn offset, on the side it faces.
		at_hit_prefap_hp.x = 50f;
		at_hit_prefap_hp.y = 50f;

		hp_width_f = 60f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 80f;

		// Rows: walk, attack (hits on ani_at_i), hit, die; blank placeholder frames.
		Frames_placeholder();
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

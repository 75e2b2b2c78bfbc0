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

using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
/// <summary>
/// Mantis monster (mon_9): fast and fights close.
/// </summary>
public class SpriteAni_mantis : SpriteAni_mon
{
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		reverse_f		 = -1.0f;
		org_reverse_f	 = -1.0f;
		enemy_b = true;

		SpriteScale_x = 1.40f;  
		SpriteScale_y = 1.40f;	
		char_hy = 45.0f;	
		speed_f = 40.0f; 
		FrameDelayTime = 0.08f;	 

		ani_at_i = 3;

		// Hit-effect spawn offset, on the side it faces.
		at_hit_prefap_hp.x = -60f;
		at_hit_prefap_hp.y = 60f;

		hp_width_f = 80f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 100f;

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

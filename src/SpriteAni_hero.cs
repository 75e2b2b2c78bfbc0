using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
/// <summary>
/// The hero (our type 3, char_4). Main_Game sets its speed_f and FrameDelayTime from the hero's levels when it is made, so Init leaves both alone.
/// </summary>
public class SpriteAni_hero : SpriteAni_mon
{
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		SpriteScale_x = 1.40f;  
		SpriteScale_y = 1.40f;	
		char_hy = 45.0f;	

		ani_at_i = 3;

		// Hit-effect spawn offset, on the side it faces.
		at_hit_prefap_hp.x = 60f;
		at_hit_prefap_hp.y = 60f;

		hp_width_f = 80f;
		hp_hotspot_x = 0.0f;
		hp_hotspot_y = 90f;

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

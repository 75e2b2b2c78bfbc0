/*
 * Sets up a static single-frame sprite scaled by 60 on each axis and fixed at y 400. Awake runs
 * Init and caches the material and transform. Start sizes the sheet from the one frame entry and
 * calls c.SP_Start_menu. Update passes each frame to c.SP_Update_menu.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_box : SpriteAni
{	
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = false;
		
		// A factor of 60 on both axes is far above the monsters' 1.2 to 2.0, and it applies to a
		// frame only 16 across.
		SpriteScale_x = 60.0f;  
		SpriteScale_y = 60.0f;	
		
		move_scroll_but_no_set_yz = true; // y = 400
		// The flag above is set before ResetToY places the sprite at 400.
		ResetToY(400.0f); 
		
		ani_no = new int[][] 
			{ 
			new int[] { 0},
			};
		
		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {	  0,  0,  16,  16,  0,   0  },
			};
	}

//---------------------------------------------------
// ObjectManager
//---------------------------------------------------	
	void Awake()
	{
		Init();
		
		c.setPlaneMesh( this.gameObject );
		_spriteMaterial = gameObject.renderer.material;
		
		_trans = transform;	
	}

	void Start()
	{		
		// Only row 0 exists, so ani_state must stay 0 for this lookup, which gives a sheet of one
		// 16×16 frame.
		sp_img_width  = (int)sp_frame[ ani_state][ _f_sp_w];
		sp_img_height = (int)sp_frame[ ani_state][ _f_sp_h];
		
		c.SP_Start_menu(this);
	}

	void Update()
	{
		c.SP_Update_menu(this);
	}
}
/*=======================================================================//
//	MAIN SCRIPT END  
//=======================================================================*/

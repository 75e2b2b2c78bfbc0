/*
 * Shows one of two menu popup images, chosen by ani_state: 0 for the row marked Option, 1 for
 * Pause. Awake runs Init, so the positions and tables exist as soon as the object is created.
 * Start runs later in Unity's order, which gives ani_state time to be set. It then positions the
 * popup, sizes the sheet from that state's frame and calls c.SP_Start_menu. Update passes every
 * frame to c.SP_Update_menu.
 */
using UnityEngine;

/*=======================================================================//
//	MAIN SCRIPT START  
//=======================================================================*/
public class SpriteAni_bg_pause_option : SpriteAni
{
	/// <summary>
	/// These are the target positions for the two popups; Start reads one of them according to
	/// ani_state.
	/// </summary>
	POSITION popup_pause_p	= new POSITION();
	POSITION popup_option_p	= new POSITION();
	
//---------------------------------------------------
// ObjectInit
//---------------------------------------------------	
	void Init()
	{
		popup_pause_p.x		= 0.0f;
		popup_pause_p.y		= 318.0f;

		popup_option_p.x	= 0.0f;
		popup_option_p.y	= 339.0f;

		repeatSW = false;
		move_scroll_b = false;
		
		ani_no = new int[][] 
			{ 
			new int[] { 0}, 		// Option
			new int[] { 1}, 		// Pause
			};
		
		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {	  0,  0,  538,  414,  0,   0  }, 
			new float[] {	  0,  0,  401,  478,  0,   0  }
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

	/// <summary>
	/// Any ani_state other than 0 or 1 skips positioning here, and sp_frame has rows only for those
	/// two values.
	/// </summary>
	void Start()
	{
		switch(ani_state)
		{
		case 0:
			ResetToXY( popup_option_p.x, popup_option_p.y);
			break;
		case 1:
			ResetToXY( popup_pause_p.x, popup_pause_p.y);
			break;
		}
		
		// The sheet size comes from the chosen row itself, so each popup image is treated as a
		// single frame that starts at 0,0.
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

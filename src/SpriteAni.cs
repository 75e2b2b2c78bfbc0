using UnityEngine;

/*=======================================================================//
//	SpriteAni : base of every sprite script
//	A sprite is one plane showing one rectangle (frame) of its texture sheet.
//	ani_no[ani_state] is the row played, its entries are indexes into sp_frame
//	({x, y, w, h, cx, cy} in pixels of the sp_img_width x sp_img_height sheet);
//	a negative entry is no frame (nothing drawn).
//	distance_x/y is where the sprite stands; c.SP_Update* turns it into a
//	world position, distance_to_x/y is where it moves to.
//=======================================================================*/
public class SpriteAni : MonoBehaviour
{
	// sp_frame columns
	public const int _f_sp_x = 0;
	public const int _f_sp_y = 1;
	public const int _f_sp_w = 2;
	public const int _f_sp_h = 3;
	public const int _f_sp_cx = 4;
	public const int _f_sp_cy = 5;

	public Material _spriteMaterial;
	public Transform _trans;

	// frames
	public int[][] ani_no;
	public float[][] sp_frame;
	public int sp_img_width = 1;
	public int sp_img_height = 1;

	// animation
	public int ani_state;
	public int ani_i;
	public int ani_no_cnt;
	public float FrameDelayTime = 0.1f;
	public bool repeatSW = true;		// row loops; else stops after its last frame
	public bool increase_aniSW = true;	// frames advance by time; else ani_i is set from outside
	public bool ani_move_b = true;		// moves toward distance_to_x/y at speed_f
	public float ani_time_f;			// time shown on the current frame
	public bool ani_end_b;				// the row reached its end (this frame when looping)

	// position
	public float distance_x;
	public float distance_y;
	public float distance_to_x;
	public float distance_to_y;
	public float speed_f;
	public float char_hy;				// height of the pivot above the feet
	public bool move_scroll_b = true;	// follows the background scroll
	public bool move_scroll_but_no_set_yz = false;	// only x is set, y and z are left as they are

	// look
	public float SpriteScale_x = 1.0f;
	public float SpriteScale_y = 1.0f;
	public bool view_b = true;			// drawn (see SetZ_Is)

	// touch
	public Rect hit_r;
	public int hit_r_bojung_h;			// added to the hit height
	public int hit_r_bojung_y;			// added to the hit bottom

	//---------------------------------------------------
	// position
	//---------------------------------------------------
	public void ResetToX(float x)
	{
		distance_x = distance_to_x = x;
	}
	public void ResetToY(float y)
	{
		distance_y = distance_to_y = y;
	}
	public void ResetToXY(float x, float y)
	{
		ResetToX(x);
		ResetToY(y);
	}

	//---------------------------------------------------
	// animation
	//---------------------------------------------------
	/// <summary>
	/// True once a row that does not loop has played its last frame.
	/// </summary>
	public bool IsLastAniFrame2()
	{
		return ani_i >= ani_no_cnt;
	}

	//---------------------------------------------------
	// show / hide
	// SetZ_Is(b): the object is active and drawn, or inactive and not drawn.
	// SetZ_Is_without_active(b): only drawn or not (renderer on/off); the object keeps
	// running, keeps its place and its hit area.
	//---------------------------------------------------
	public void SetZ_Is(bool b)
	{
		gameObject.active = b;
		SetZ_Is_without_active(b);
	}

	public void SetZ_Is_without_active(bool b)
	{
		view_b = b;
		if (gameObject.renderer != null)
			gameObject.renderer.enabled = b;
	}

	public void SetZ_view()
	{
		SetZ_Is_without_active(true);
	}

	public void SetZ_hide()
	{
		SetZ_Is_without_active(false);
	}
}

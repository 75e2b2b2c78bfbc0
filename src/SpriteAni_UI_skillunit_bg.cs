using UnityEngine;

/// <summary>
/// Background of the skill/unit board; ani_i picks the unit (0) or skill (1) board. It slides in
/// and out sideways like the board's parts (SpriteAni_UI_skillunit).
/// </summary>
public class SpriteAni_UI_skillunit_bg : SpriteAni {
	public float org_dsx;

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		// The board is set from outside.
		increase_aniSW = false;

		ani_no = new int[][] {
			new int[]{0,1},               //0 unit, skill board
		};

		sp_img_width = 1024;
		sp_img_height = 1024;

		sp_frame = new float[][] {
			new float[] {  0,  0, 900,500, 0, 0},    //0 unit board
			new float[] {  0,502, 900,500, 0, 0},    //1 skill board
		};
	}

	/// <summary>
	/// Resting in view, the slide done.
	/// </summary>
	public bool IsArrived()
	{
		return distance_x == distance_to_x && distance_to_x == org_dsx;
	}

	/// <summary>
	/// Sliding out or gone: the last slide was an exit.
	/// </summary>
	public bool IsHideCross()
	{
		return distance_to_x != org_dsx;
	}

	/// <summary>
	/// A horizontal slide of 960 at speed 2000 toward org_dsx (enter, b) or away from it (exit);
	/// left_b picks the side. With the quick move flag the slide is done at once.
	/// </summary>
	void Set_CrossEffect_dsx(bool b, bool left_b)
	{
		const int distance_limit = 960;

		speed_f = 2000.0f;

		int plus_dsx = left_b == true ? -distance_limit : distance_limit;
		if( b ) {// enter
			distance_to_x = org_dsx;
			distance_x = org_dsx+plus_dsx;
		}
		else {// exit
			distance_to_x = org_dsx+plus_dsx;
			distance_x = org_dsx;
		}

		if( c.skillunit_bg_quick_move_on_start_b ) {
			distance_x = distance_to_x;
		}
	}

	public void Post_active_sp(bool b, bool left_b)
	{
		SetZ_Is(true);

		Set_CrossEffect_dsx(b, left_b);
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}

	void Start () {
		// In view, under the board's parts.
		org_dsx = 0;
		ResetToXY(org_dsx, 300);
		c.SP_Start_menu(this);
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);
	}
}

using UnityEngine;

/// <summary>
/// World map parts from one 1024x1024 sheet; ani_state picks the part:
/// 0 board panel (top bar), 1 coin beside the gold count, 2..4 skill, unit and menu button
/// highlights, 5 castle guide popup (name, upgrade fee, tax), 6..8 its battle and upgrade
/// highlights and close button, 9 castle, 10 downgrade notice board, 11 downgraded flag,
/// 12 build flag, 13 guide gauge, 14 castle name (the guide popup's name_sp).
/// Map parts (9, 11, 12) scroll with the map; the others are placed on the screen.
/// </summary>
public class SpriteAni_UI_map : SpriteAni {
	const int C_BOARD_PAN_I = 0;
	const int C_COIN_I = 1;
	const int C_SKILL_ON_I = 2;
	const int C_UNIT_ON_I = 3;
	const int C_MENU_ON_I = 4;
	const int C_GUIDE_POPUP_I = 5;
	const int C_GUIDE_TXT_BATTLE_I = 6;
	const int C_GUIDE_TXT_UPGRADE_I = 7;
	const int C_GUIDE_CLOSE_I = 8;
	const int C_CASTLE_I = 9;
	const int C_NOTICE_I = 10;
	const int C_FLAG_DOWNGRADED_I = 11;
	const int C_FLAG_ENABLE_BUILD_I = 12;
	const int C_GAUGE_I = 13;
	const int C_CASTLE_NAME_I = 14;

	const int C_CASTLE_CNT = 40;
	/// <summary>
	/// Castle frames: levels 1..6, then the same six pressed (move_scrollmap adds 6).
	/// </summary>
	const int C_IMG_CASTLE_I = 15;
	const int C_IMG_CASTLE_EA = 12;
	const int C_IMG_NAME_I = C_IMG_CASTLE_I+C_IMG_CASTLE_EA;

	const int C_TXT_MAX = 3;

	// board panel: at the top, slides down from C_BOARD_SLIDE_H higher.
	const float C_BOARD_Y = 595.0f;
	const float C_BOARD_SLIDE_H = 90.0f;
	/// <summary>
	/// Where Main_WorldMap puts its gold count (world x, y of the first of its 8 digits, digit
	/// width); the coin stands one digit left of the count's first digit.
	/// </summary>
	const float C_GOLD_NUM_X = 236.0f;
	const float C_GOLD_NUM_Y = 600.0f;
	const int C_GOLD_NUM_W = 27;

	// notice board: slides down into view and back up.
	const float C_NOTICE_Y = 520.0f;
	const float C_NOTICE_HIDE_Y = 760.0f;

	/// <summary>
	/// Guide popup parts as offsets from the popup's centre (5, 6, 7, 8, 13).
	/// </summary>
	int[][] guide_pos = new int[][] {
		new int[]{   0,    0},     //5 popup
		new int[]{ -80, -100},     //6 battle
		new int[]{  80, -100},     //7 upgrade
		new int[]{ 170,  120},     //8 close
		new int[]{   0,  -20},     //13 gauge
	};

	public cnum gold_build_num;
	public cnum gold_tax_num;
	public SpriteAni name_sp;
	public bool rendered_b;

	GameObject name_obj;
	GameObject[] txt_obj = new GameObject[C_TXT_MAX];
	TextMesh[] txt_sp = new TextMesh[C_TXT_MAX];
	string[] line_s = new string[C_TXT_MAX];

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = false;
		speed_f = 400.0f;

		ani_no = new int[][] {
			new int[]{ 0},                //0 board panel
			new int[]{ 1},                //1 coin
			new int[]{ 2},                //2 skill ON
			new int[]{ 3},                //3 unit ON
			new int[]{ 4},                //4 menu ON
			new int[]{ 5},                //5 guide popup
			new int[]{ 6},                //6 battle ON
			new int[]{ 7},                //7 upgrade ON
			new int[]{ 8},                //8 close
			new int[C_IMG_CASTLE_EA],     //9 castle, filled below
			new int[]{10},                //10 notice board
			new int[]{11,12},             //11 downgraded flag
			new int[]{13,14},             //12 build flag
			new int[]{ 9},                //13 gauge
			new int[C_CASTLE_CNT],        //14 castle name, filled below
		};
		for(int i = 0; i < C_IMG_CASTLE_EA; i++ ) ani_no[C_CASTLE_I][i] = C_IMG_CASTLE_I+i;
		for(int i = 0; i < C_CASTLE_CNT; i++ ) ani_no[C_CASTLE_NAME_I][i] = C_IMG_NAME_I+i;

		sp_img_width = 1024;
		sp_img_height = 1024;

		float[][] part_frame = new float[][] {
			new float[] {  0,  0, 960, 90, 0, 0},    //0 board panel
			new float[] {  0, 92,  40, 40, 0, 0},    //1 coin
			new float[] { 42, 92, 100, 70, 0, 0},    //2 skill ON
			new float[] {144, 92, 100, 70, 0, 0},    //3 unit ON
			new float[] {246, 92, 100, 70, 0, 0},    //4 menu ON
			new float[] {  0,164, 400,300, 0, 0},    //5 guide popup
			new float[] {402,164, 150, 60, 0, 0},    //6 battle ON
			new float[] {402,226, 150, 60, 0, 0},    //7 upgrade ON
			new float[] {402,288,  60, 60, 0, 0},    //8 close
			new float[] {402,350, 300, 24, 0, 0},    //9 gauge
			new float[] {  0,466, 560,180, 0, 0},    //10 notice board
			new float[] {562,466,  40, 60, 0, 0},    //11 downgraded flag
			new float[] {604,466,  40, 60, 0, 0},    //12 
			new float[] {646,466,  40, 60, 0, 0},    //13 build flag
			new float[] {688,466,  40, 60, 0, 0},    //14 
		};

		// Castles in two rows of six 96x96 frames, names in ten rows of four 250x18 frames.
		sp_frame = new float[C_IMG_NAME_I+C_CASTLE_CNT][];
		for(int i = 0; i < part_frame.Length; i++ ) sp_frame[i] = part_frame[i];
		for(int i = 0; i < C_IMG_CASTLE_EA; i++ ) {
			sp_frame[C_IMG_CASTLE_I+i] = new float[] {(i%6)*98, 648+(i/6)*98, 96, 96, 0, 0};
		}
		for(int i = 0; i < C_CASTLE_CNT; i++ ) {
			sp_frame[C_IMG_NAME_I+i] = new float[] {(i%4)*256, 844+(i/4)*18, 250, 18, 0, 0};
		}
	}

	//---------------------------------------------------
	// screen places
	//---------------------------------------------------
	/// <summary>
	/// A world x, y as a menu place (x from the screen's centre, y from its bottom).
	/// </summary>
	float Menu_x(float world_x)
	{
		return world_x - c.bg_start_x;
	}

	float Menu_y(float world_y)
	{
		return world_y - c.bg_start_y + c.C_SCREEN_H/2;
	}

	public bool IsArrived()
	{
		return distance_x == distance_to_x && distance_y == distance_to_y;
	}

	//---------------------------------------------------
	// board panel and coin
	//---------------------------------------------------
	/// <summary>
	/// The board starts above its place and slides down into it.
	/// </summary>
	public void Set_Board_Pan()
	{
		ResetToXY(0, C_BOARD_Y+C_BOARD_SLIDE_H);
		distance_to_y = C_BOARD_Y;
	}

	/// <summary>
	/// The coin starts beside a one digit count, above its place, and slides down with the board.
	/// </summary>
	public void Set_Coin()
	{
		Set_Coin_to_dsx(C_GOLD_NUM_W*7);
		distance_y = Menu_y(C_GOLD_NUM_Y)+C_BOARD_SLIDE_H;
		distance_to_y = Menu_y(C_GOLD_NUM_Y);
	}

	/// <summary>
	/// dsx is how far the count's first digit is from the count's start (cnum.GetLenX).
	/// </summary>
	public void Set_Coin_to_dsx(int dsx)
	{
		distance_x = distance_to_x = Menu_x(C_GOLD_NUM_X+dsx-C_GOLD_NUM_W);
	}

	//---------------------------------------------------
	// castle guide popup
	//---------------------------------------------------
	/// <summary>
	/// Puts the guide popup part on the right (right_b) or the left half of the screen.
	/// </summary>
	public void MapRePos(bool right_b)
	{
		int i = ani_state == C_GAUGE_I ? 4 : ani_state-C_GUIDE_POPUP_I;
		float x = (right_b ? 220 : -220) + guide_pos[i][0];
		float y = 330 + guide_pos[i][1];

		ResetToXY(x, y);

		if( ani_state == C_GUIDE_POPUP_I ) {
			name_sp.ResetToXY(x, y+110);
		}
	}

	/// <summary>
	/// A counter made from the map score digits at 0.6 size.
	/// </summary>
	cnum Num_create()
	{
		cnum num = gameObject.AddComponent<cnum>();
		num.create(transform, "Objects/_num/num_map_score",
					  27, 99999999,
					  _trans.position.x, _trans.position.y, _trans.position.z-2,
					  5, 2,
					  160, 92,
					  0.6f);
		return num;
	}

	//---------------------------------------------------
	// notice board
	//---------------------------------------------------
	/// <summary>
	/// Back above the screen, sliding down into view once shown.
	/// </summary>
	public void Set_NoticeBoard_Pan_pos()
	{
		ResetToXY(0, C_NOTICE_HIDE_Y);
		distance_to_y = C_NOTICE_Y;
	}

	/// <summary>
	/// Fully slid into view.
	/// </summary>
	public bool Set_NoticeBoard_Pan_IsView()
	{
		return distance_y == C_NOTICE_Y;
	}

	public void Set_NoticeBoard_Pan_SetHide()
	{
		distance_to_y = C_NOTICE_HIDE_Y;
	}

	/// <summary>
	/// Only stores the line; Update_NoticeBoard_Pan shows it.
	/// </summary>
	public void Set_NoticeBoard_Pan_set_txt(int line_i, string s)
	{
		line_s[line_i] = s;
	}

	public void Update_NoticeBoard_Pan()
	{
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i].active = true;
			txt_sp[i].text = line_s[i];
		}
	}

	public void TXT_active(bool active_b)
	{
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i].active = active_b;
		}
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}

	void Start () {
		// A frame the caller set before the first Start (castle level, castle name) is kept.
		int ani_i_will = ani_i;

		switch(ani_state) {
			case C_BOARD_PAN_I: {
				ResetToXY(0, C_BOARD_Y);
			}
			break;

			case C_COIN_I: {
				Set_Coin_to_dsx(C_GOLD_NUM_W*7);
				ResetToY(Menu_y(C_GOLD_NUM_Y));
			}
			break;

			case C_SKILL_ON_I:
			case C_UNIT_ON_I:
			case C_MENU_ON_I: {
				// Highlights on the board's right end, 90 apart; drawn only while pressed.
				ResetToXY(240+(ani_state-C_SKILL_ON_I)*90, C_BOARD_Y);
				SetZ_hide();
			}
			break;

			case C_GUIDE_POPUP_I: {
				name_obj = Instantiate(Resources.Load ("Objects/_menu/menu_ui"), c.SetVector3_z(transform.position, transform.position.z-2), transform.rotation) as GameObject;
				name_obj.AddComponent<SpriteAni_UI_map>();
				name_sp = name_obj.GetComponent<SpriteAni_UI_map>();
				name_sp.ani_state = C_CASTLE_NAME_I;

				MapRePos(true);

				gold_build_num = Num_create();
				gold_tax_num = Num_create();

				// Hidden until a castle is picked; the name and digits stay active so their own
				// Start runs now and not over the first castle's values.
				SetZ_Is(false);
				name_sp.SetZ_hide();
				gold_build_num.SetZ_hide();
				gold_tax_num.SetZ_hide();
			}
			break;

			case C_GUIDE_TXT_BATTLE_I:
			case C_GUIDE_TXT_UPGRADE_I:
			case C_GUIDE_CLOSE_I:
			case C_GAUGE_I: {
				MapRePos(true);
				SetZ_hide();
			}
			break;

			case C_CASTLE_I:
			case C_FLAG_DOWNGRADED_I:
			case C_FLAG_ENABLE_BUILD_I: {
				// Places on the map, set by move_scrollmap.
				move_scroll_b = true;
				if( ani_state != C_CASTLE_I ) {
					// The flags wave.
					increase_aniSW = true;
					repeatSW = true;
					FrameDelayTime = 0.3f;
				}
			}
			break;

			case C_NOTICE_I: {
				for(int i = 0; i < C_TXT_MAX; i++ ) {
					txt_obj[i] = Instantiate(Resources.Load ("Objects/_menu/txt_post_kor"), transform.position, transform.rotation) as GameObject;
					txt_sp[i] = txt_obj[i].GetComponent<TextMesh>();
					txt_obj[i].active = false;
				}

				Set_NoticeBoard_Pan_pos();
				SetZ_Is(false);
			}
			break;
		}
		c.SP_Start_menu(this);

		ani_i = ani_i_will;
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);

		switch(ani_state) {
			case C_GUIDE_POPUP_I: {
				// Upgrade fee above the tax, right of the popup's centre.
				gold_build_num.RePos(27, _trans.position.x-20, _trans.position.y+40, _trans.position.z-2, 0.6f);
				gold_tax_num.RePos(27, _trans.position.x-20, _trans.position.y, _trans.position.z-2, 0.6f);
			}
			break;

			case C_NOTICE_I: {
				for(int i = 0; i < C_TXT_MAX; i++ ) {
					txt_obj[i].transform.position = c.SetVector3(txt_obj[i].transform.position,
																   _trans.position.x,
																   _trans.position.y - i*46+46,
																   _trans.position.z-2);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Set once the sprite has been drawn; Main_WorldMap waits for the board panel's first draw.
	/// </summary>
	void OnWillRenderObject()
	{
		rendered_b = true;
	}
}

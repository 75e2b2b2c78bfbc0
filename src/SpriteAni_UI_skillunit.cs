using UnityEngine;

/// <summary>
/// Parts of the skill/unit board (Menu_SkillUnit) from one 1024x2048 sheet; ani_state picks the
/// part, icon_i the slot and mode the view (0 units, 1 skills):
/// 0 info panel (name, next stats or skill values), 1 slot backdrop (max level), 2..7 unit icons,
/// 8 selection, 9 level badge, 10 skill icons (icon_i 10: the icon by the skill text),
/// 12 passive/active label, 13 upgrade and 14 confirm/cancel backgrounds, 15..17 upgrade, cancel
/// and confirm highlights (their hit_r is the button), 18 unit picture background, 19 unit
/// picture, 20 stats board, 21 level board (upgrade cost), 24 skill text, 27..29 HP, AP and DP
/// rows, 30 press focus. In skill mode state 6 is a locked skill.
/// Parts slide in and out sideways like SpriteAni_UI6 (Post_active_sp).
/// </summary>
public class SpriteAni_UI_skillunit : SpriteAni {
	const int C_STATE_INFO_I = 0;
	const int C_STATE_MASTER_I = 1;
	const int C_STATE_UNIT_ICON_I = 2;		// 2..7
	const int C_STATE_SELECTED_I = 8;
	const int C_STATE_LV_I = 9;
	const int C_STATE_SKILL_ICON_I = 10;
	const int C_STATE_UNIT_LOCKED_I = 11;
	const int C_STATE_LEVEL_BOARD_I = 21;
	const int C_STATE_SKILL_LOCKED_I = 22;
	const int C_STATE_SKILL_TXT_I = 24;
	const int C_STATE_FOCUSED_I = 30;

	const int C_UNIT_CNT = 6;
	const int C_SKILL_TXT_ICON_I = 10;
	const int C_TXT_MAX = 3;
	const int C_VAL_NUM_MAX = 3;

	/// <summary>
	/// Home place of each ani_state (x from the screen's centre, y from its bottom); slot parts
	/// (1..10, 22, 30) are placed by Slot_x/Slot_y instead.
	/// </summary>
	int[][] pos = new int[][] {
		new int[]{ 240, 330},     //0 info panel
		new int[]{   0,   0},     //1 
		new int[]{   0,   0},     //2 
		new int[]{   0,   0},     //3 
		new int[]{   0,   0},     //4 
		new int[]{   0,   0},     //5 
		new int[]{   0,   0},     //6 
		new int[]{   0,   0},     //7 
		new int[]{   0,   0},     //8 
		new int[]{   0,   0},     //9 
		new int[]{-330, 250},     //10 skill text icon
		new int[]{   0,   0},     //11 
		new int[]{-330, 180},     //12 passive/active
		new int[]{ 240,  80},     //13 upgrade bg
		new int[]{-160,  80},     //14 confirm/cancel bg
		new int[]{ 240,  80},     //15 upgrade ON
		new int[]{-245,  80},     //16 cancel ON
		new int[]{ -75,  80},     //17 confirm ON
		new int[]{-300, 240},     //18 unit picture bg
		new int[]{-300, 240},     //19 unit picture
		new int[]{ -80, 240},     //20 stats board
		new int[]{ 240, 160},     //21 level board
		new int[]{   0,   0},     //22 
		new int[]{   0,   0},     //23 
		new int[]{-100, 240},     //24 skill text
		new int[]{   0,   0},     //25 
		new int[]{   0,   0},     //26 
		new int[]{ 160, 370},     //27 HP
		new int[]{ 160, 330},     //28 AP
		new int[]{ 160, 290},     //29 DP
		new int[]{   0,   0},     //30 
	};

	// Names by unit slot (c.res_i) and by skill, for the info panel.
	string[] unit_name_kor_s = new string[] { "개미", "무당벌레", "꿀벌", "달팽이", "쇠똥구리", "장수풍뎅이" };
	string[] unit_name_eng_s = new string[] { "Ant", "Ladybug", "Bee", "Snail", "Dung Beetle", "Horn Beetle" };
	string[] skill_name_kor_s = new string[] { "매직미사일", "이동 속도", "부활", "푸파구슬", "스킬 집중", "불의 숨결", "물의 축복", "바람의 정령", "대지의 분노" };
	string[] skill_name_eng_s = new string[] { "Magic Missile", "Move Speed", "Revival", "Pupa Marble", "Skill Focus", "Fire Breath", "Water Bless", "Wind Spirit", "Earth Anger" };

	public int ani_i_will;
	public int mode;
	public int icon_i;
	public bool hide_b;

	// level badge
	public int icon_lv_n;
	public cnum icon_lv_num;

	// info panel
	public uint unit_hp_num_n;
	public uint unit_ap_num_n;
	public uint unit_dp_num_n;
	public int skill_cur_val_num_n;
	public int skill_next_val_num_n;
	cnum[] val_num = new cnum[C_VAL_NUM_MAX];
	GameObject name_obj;
	TextMesh name_txt;
	bool name_b;
	string[] name_kor_s;	// the name table of the view shown, by language
	string[] name_eng_s;
	string name_lv_s;
	int name_n;

	// level board
	cnum need_gold_num;

	// skill text
	GameObject[] txt_obj = new GameObject[C_TXT_MAX];
	TextMesh[] txt_sp = new TextMesh[C_TXT_MAX];
	string[] line_s = new string[C_TXT_MAX];

	public float org_dsx;
	public float org_dsy;

	bool unit_img_b;

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		// Frames are set from outside, but for the unit icons (Start).
		increase_aniSW = false;
		FrameDelayTime = 0.1f;

		ani_no = new int[][] {
			new int[]{ 0, 1},             //0 info panel unit, skill
			new int[]{ 2},                //1 slot backdrop
			new int[]{ 4, 3},             //2 unit 0 pose, normal
			new int[]{ 6, 5},             //3 unit 1
			new int[]{ 8, 7},             //4 unit 2
			new int[]{10, 9},             //5 unit 3
			new int[]{12,11},             //6 unit 4
			new int[]{14,13},             //7 unit 5
			new int[]{15},                //8 selection
			new int[]{16,17},             //9 LV, MAX
			new int[]{18,19,20,21,22,23,24,25,26}, //10 skills
			new int[]{27},                //11 unit locked
			new int[]{28,29},             //12 passive, active
			new int[]{30},                //13 upgrade bg
			new int[]{31},                //14 confirm/cancel bg
			new int[]{32},                //15 upgrade ON
			new int[]{33},                //16 cancel ON
			new int[]{34},                //17 confirm ON
			new int[]{35},                //18 unit picture bg
			new int[]{36,37,38,39,40,41}, //19 unit pictures
			new int[]{42},                //20 stats board
			new int[]{43},                //21 level board
			new int[]{44},                //22 skill locked
			new int[]{-1},                //23 
			new int[]{45},                //24 skill text
			new int[]{-1},                //25 
			new int[]{-1},                //26 
			new int[]{46},                //27 HP
			new int[]{47},                //28 AP
			new int[]{48},                //29 DP
			new int[]{49},                //30 press focus
		};

		sp_img_width = 1024;
		sp_img_height = 2048;

		sp_frame = new float[][] {
			new float[] {   0,   0, 360,260, 0, 0},    //0 info board unit
			new float[] { 362,   0, 360,260, 0, 0},    //1 info board skill
			new float[] { 724,   0,  96, 96, 0, 0},    //2 master
			new float[] { 822,   0,  90, 90, 0, 0},    //3 unit 0
			new float[] { 914,   0,  90, 90, 0, 0},    //4 unit 0 pose
			new float[] {   0, 262,  90, 90, 0, 0},    //5 unit 1
			new float[] {  92, 262,  90, 90, 0, 0},    //6 unit 1 pose
			new float[] { 184, 262,  90, 90, 0, 0},    //7 unit 2
			new float[] { 276, 262,  90, 90, 0, 0},    //8 unit 2 pose
			new float[] { 368, 262,  90, 90, 0, 0},    //9 unit 3
			new float[] { 460, 262,  90, 90, 0, 0},    //10 unit 3 pose
			new float[] { 552, 262,  90, 90, 0, 0},    //11 unit 4
			new float[] { 644, 262,  90, 90, 0, 0},    //12 unit 4 pose
			new float[] { 736, 262,  90, 90, 0, 0},    //13 unit 5
			new float[] { 828, 262,  90, 90, 0, 0},    //14 unit 5 pose
			new float[] { 920, 262,  96, 96, 0, 0},    //15 selected
			new float[] {   0, 360,  50, 24, 0, 0},    //16 LV
			new float[] {  52, 360,  50, 24, 0, 0},    //17 MAX
			new float[] { 104, 360,  90, 90, 0, 0},    //18 skill 0
			new float[] { 196, 360,  90, 90, 0, 0},    //19 skill 1
			new float[] { 288, 360,  90, 90, 0, 0},    //20 skill 2
			new float[] { 380, 360,  90, 90, 0, 0},    //21 skill 3
			new float[] { 472, 360,  90, 90, 0, 0},    //22 skill 4
			new float[] { 564, 360,  90, 90, 0, 0},    //23 skill 5
			new float[] { 656, 360,  90, 90, 0, 0},    //24 skill 6
			new float[] { 748, 360,  90, 90, 0, 0},    //25 skill 7
			new float[] { 840, 360,  90, 90, 0, 0},    //26 skill 8
			new float[] { 932, 360,  90, 90, 0, 0},    //27 unit locked
			new float[] {   0, 452, 100, 30, 0, 0},    //28 passive
			new float[] { 102, 452, 100, 30, 0, 0},    //29 active
			new float[] { 204, 452, 180, 70, 0, 0},    //30 upgrade bg
			new float[] { 386, 452, 360, 70, 0, 0},    //31 confirm bg
			new float[] { 748, 452, 170, 64, 0, 0},    //32 upgrade ON
			new float[] {   0, 524, 170, 64, 0, 0},    //33 cancel ON
			new float[] { 172, 524, 170, 64, 0, 0},    //34 confirm ON
			new float[] { 344, 524, 200,160, 0, 0},    //35 unit bg
			new float[] { 546, 524, 160,140, 0, 0},    //36 unit 0
			new float[] { 708, 524, 160,140, 0, 0},    //37 unit 1
			new float[] {   0, 686, 160,140, 0, 0},    //38 unit 2
			new float[] { 162, 686, 160,140, 0, 0},    //39 unit 3
			new float[] { 324, 686, 160,140, 0, 0},    //40 unit 4
			new float[] { 486, 686, 160,140, 0, 0},    //41 unit 5
			new float[] { 648, 686, 200,160, 0, 0},    //42 stats board
			new float[] {   0, 848, 200, 60, 0, 0},    //43 level board
			new float[] { 202, 848,  90, 90, 0, 0},    //44 skill locked
			new float[] { 294, 848, 480,160, 0, 0},    //45 skill text bg
			new float[] { 776, 848, 120, 30, 0, 0},    //46 HP
			new float[] { 898, 848, 120, 30, 0, 0},    //47 AP
			new float[] {   0,1010, 120, 30, 0, 0},    //48 DP
			new float[] { 122,1010,  90, 90, 0, 0},    //49 focused
		};
	}

	//---------------------------------------------------
	// places
	//---------------------------------------------------
	/// <summary>
	/// Slot i: units in one row of six, skills in rows of five; slots are 100 apart.
	/// </summary>
	float Slot_x(int i, int mode_n)
	{
		return -360 + (mode_n == 0 ? i : i%5)*100;
	}

	float Slot_y(int i, int mode_n)
	{
		return 470 - (mode_n == 0 ? 0 : i/5)*100;
	}

	/// <summary>
	/// Keeps the place so the slide effect can return to it.
	/// </summary>
	void ResetToXY2(float x, float y)
	{
		org_dsx = x;
		org_dsy = y;

		ResetToXY(x,y);
	}

	void Set_Home()
	{
		switch(ani_state) {
			case C_STATE_MASTER_I:
			case C_STATE_SELECTED_I:
			case C_STATE_FOCUSED_I: {
				ResetToXY2(Slot_x(icon_i, mode), Slot_y(icon_i, mode));
			}
			break;

			case 2: case 3: case 4: case 5: case 6: case 7:
			case C_STATE_UNIT_LOCKED_I:
			case C_STATE_SKILL_LOCKED_I: {
				ResetToXY2(Slot_x(icon_i, mode), Slot_y(icon_i, mode));
			}
			break;

			case C_STATE_LV_I: {
				// Badge at the slot's lower right.
				ResetToXY2(Slot_x(icon_i, mode)+30, Slot_y(icon_i, mode)-35);
			}
			break;

			case C_STATE_SKILL_ICON_I: {
				if( icon_i == C_SKILL_TXT_ICON_I ) {
					ResetToXY2(pos[ani_state][0], pos[ani_state][1]);
				}
				else {
					ResetToXY2(Slot_x(icon_i, 1), Slot_y(icon_i, 1));
				}
			}
			break;

			default: {
				ResetToXY2(pos[ani_state][0], pos[ani_state][1]);
			}
			break;
		}
	}

	/// <summary>
	/// Sets up a horizontal slide of 960 at speed 2000 toward org_dsx (enter) or away from it
	/// (exit); left_b picks the side. With the quick move flag the slide is done at once.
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

	public void Post_active_sp_if(bool condition_b, bool b, bool left_b)
	{
		// Shown only when condition_b holds; then it slides like Post_active_sp.
		SetZ_Is(condition_b);

		if( condition_b ) {
			Set_CrossEffect_dsx(b, left_b);
		}
	}

	/// <summary>
	/// Moves the selection to slot n of the current mode.
	/// </summary>
	public void Update_IconSelectedPos_by_user(int n)
	{
		icon_i = n;
		ResetToXY2(Slot_x(icon_i, mode), Slot_y(icon_i, mode));
	}

	/// <summary>
	/// Moves the press focus to slot n of mode_n (0 units, 1 skills).
	/// </summary>
	public void Update_IconFocusedPos_by_user(int n, int mode_n)
	{
		icon_i = n;
		ResetToXY(Slot_x(icon_i, mode_n), Slot_y(icon_i, mode_n));
	}

	/// <summary>
	/// The unit icon of an open slot shows unit n instead of the locked look.
	/// </summary>
	public void Set_Unit_Img(int n)
	{
		unit_img_b = true;
		ani_state = C_STATE_UNIT_ICON_I+n;
	}

	//---------------------------------------------------
	// info panel
	//---------------------------------------------------
	/// <summary>
	/// Name of unit slot n with its level lv ("MAX" at the last level). The panel shows it once it
	/// has landed (hide_b false), so not_arrived_b needs nothing more.
	/// </summary>
	public void Unit_name_view(bool not_arrived_b, int lv, bool max_b, int n)
	{
		Name_set(unit_name_kor_s, unit_name_eng_s, n, lv, max_b);
	}

	public void Skill_name_view(bool not_arrived_b, int lv, bool max_b, int n)
	{
		Name_set(skill_name_kor_s, skill_name_eng_s, n, lv, max_b);
	}

	/// <summary>
	/// Update writes the text in the language of the moment, so an options switch shows at once.
	/// </summary>
	void Name_set(string[] kor_s, string[] eng_s, int n, int lv, bool max_b)
	{
		name_kor_s = kor_s;
		name_eng_s = eng_s;
		name_n = n;
		name_lv_s = max_b ? " MAX" : " Lv." + lv;
		name_b = true;
	}

	public void Unit_name_hide()
	{
		name_b = false;
		name_obj.active = false;
	}

	public void Skill_name_hide()
	{
		name_b = false;
		name_obj.active = false;
	}

	//---------------------------------------------------
	// level board
	//---------------------------------------------------
	public void Num_need_gold_set(uint gold)
	{
		need_gold_num.active_all();
		need_gold_num.score_set(gold);
	}

	public void Num_need_gold_hide()
	{
		need_gold_num.deactive_all();
	}

	//---------------------------------------------------
	// skill text
	//---------------------------------------------------
	public void TXT_active(bool active_b)
	{
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i].active = active_b;
		}
	}

	/// <summary>
	/// Only stores the line; TXT_Update_by_user shows it.
	/// </summary>
	public void TXT_set_line_txt(int line_i, string s)
	{
		line_s[line_i] = s;
	}

	public void TXT_Update_by_user()
	{
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i].active = true;
			txt_sp[i].text = line_s[i];
		}
	}

	/// <summary>
	/// A counter from the digits prefab at scale_f, hidden until set.
	/// </summary>
	cnum Num_create(string path_s, int width, float scale_f)
	{
		cnum num = gameObject.AddComponent<cnum>();
		num.create(transform, path_s,
					  width, 99999999,
					  _trans.position.x, _trans.position.y, _trans.position.z-2,
					  5, 2,
					  path_s == "Objects/_num/num_map_level" ? 250 : 160,
					  path_s == "Objects/_num/num_map_level" ? 140 : 92,
					  scale_f);
		num.deactive_all();
		return num;
	}

	GameObject Txt_create()
	{
		GameObject obj = Instantiate(Resources.Load ("Objects/_menu/txt_post_kor"), transform.position, transform.rotation) as GameObject;
		obj.active = false;
		return obj;
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}

	void Start () {
		// In skill mode state 6 (a unit icon's row) is a locked skill; a unit slot never opened
		// by Set_Unit_Img looks locked.
		if( mode == 1 && ani_state == 6 ) {
			ani_state = C_STATE_SKILL_LOCKED_I;
		}
		else if( mode == 0 && ani_state >= C_STATE_UNIT_ICON_I && ani_state < C_STATE_UNIT_ICON_I+C_UNIT_CNT && !unit_img_b ) {
			ani_state = C_STATE_UNIT_LOCKED_I;
		}

		Set_Home();

		switch(ani_state) {
			case C_STATE_INFO_I: {
				for(int i = 0; i < C_VAL_NUM_MAX; i++ ) {
					val_num[i] = Num_create("Objects/_num/num_map_score", 27, 0.6f);
				}
				name_obj = Txt_create();
				name_txt = name_obj.GetComponent<TextMesh>();
			}
			break;

			case 2: case 3: case 4: case 5: case 6: case 7: {
				// A press sets ani_i 0: the pose, then the normal look.
				increase_aniSW = true;
			}
			break;

			case C_STATE_LV_I: {
				icon_lv_num = Num_create("Objects/_num/num_map_level", 40, 0.4f);
			}
			break;

			case C_STATE_LEVEL_BOARD_I: {
				need_gold_num = Num_create("Objects/_num/num_map_score", 27, 0.6f);
			}
			break;

			case C_STATE_SKILL_TXT_I: {
				for(int i = 0; i < C_TXT_MAX; i++ ) {
					txt_obj[i] = Txt_create();
					txt_sp[i] = txt_obj[i].GetComponent<TextMesh>();
				}
			}
			break;
		}

		// A frame the caller set before the first Start is kept; the skill icons take theirs
		// from ani_i_will.
		int ani_i_keep = (ani_state == C_STATE_SKILL_ICON_I && icon_i != C_SKILL_TXT_ICON_I) ? ani_i_will : ani_i;
		c.SP_Start_menu(this);
		ani_i = ani_i_keep;
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);

		Vector3 v = _trans.position;

		switch(ani_state) {
			case C_STATE_INFO_I: {
				// Unit mode: next HP, AP and DP; skill mode: the value now and at the next level.
				uint[] val_n = mode == 0 ?
					new uint[] { unit_hp_num_n, unit_ap_num_n, unit_dp_num_n } :
					new uint[] { (uint)skill_cur_val_num_n, (uint)skill_next_val_num_n };
				for(int i = 0; i < C_VAL_NUM_MAX; i++ ) {
					if( hide_b || i >= val_n.Length ) {
						val_num[i].deactive_all();
						continue;
					}
					val_num[i].active_all();
					val_num[i].score_set(val_n[i]);
					val_num[i].RePos(27, v.x-40, v.y+40-i*40, v.z-2, 0.6f);
				}

				name_obj.active = name_b && !hide_b;
				if( name_b ) name_txt.text = (c.Lang_IsKorean() ? name_kor_s[name_n] : name_eng_s[name_n]) + name_lv_s;
				name_obj.transform.position = c.SetVector3(name_obj.transform.position, v.x, v.y+100, v.z-2);
			}
			break;

			case C_STATE_LV_I: {
				// -1 (max level) or a hidden badge shows no number.
				if( hide_b || icon_lv_n < 0 ) {
					icon_lv_num.SetZ_hide();
				}
				else {
					icon_lv_num.SetZ_Is(true);
					icon_lv_num.score_set_left(icon_lv_n);
					icon_lv_num.RePos(40, v.x+20, v.y, v.z-2, 0.4f);
				}
			}
			break;

			case C_STATE_LEVEL_BOARD_I: {
				need_gold_num.RePos(27, v.x-40, v.y, v.z-2, 0.6f);
			}
			break;

			case C_STATE_SKILL_TXT_I: {
				for(int i = 0; i < C_TXT_MAX; i++ ) {
					txt_obj[i].transform.position = c.SetVector3(txt_obj[i].transform.position,
																   v.x + 40,
																   v.y - i*40+40,
																   v.z-2);
				}
			}
			break;
		}
	}
}

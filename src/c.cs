using UnityEngine;

/// <summary>
/// Shared game state and rules, reached as c.X from every scene and sprite: platform, language and
/// saves; sprites, camera, background scroll and positions; the castles, gold, score and levels of
/// the world map; and the battle's waves, creator points, tower HP, mana and timers.
/// </summary>
public class c
{
	//------------------------------------------------------------------------------
	// Platform / language / save
	//------------------------------------------------------------------------------
	const int C_PLATFORM_WEB_I = 0;
	const int C_PLATFORM_MOBILE_I = 1;
	static int platform_n = C_PLATFORM_MOBILE_I;
	public static int savetype_i = 1;	//1:local, 0:network
	public static int lang_mode_n = 0;	//0:korean, 1:english

	public static string user_id = string.Empty;
	public static string AppBundleVersion = "1.0";
	public static string LastBundleVersion = string.Empty;
	public static int bundleVersion = 0;
	public static AssetBundle assetBundle;
	public static WWW www;
	static string assetbundle_url_s = "http://www.example.com/bundle/assets.unity3d";

	public static string android_full_download_url_s = "market://details?id=" + belvito_release.appid_s;
	public static string help_btn_go_url_kor_s = "http://www.example.com/help_kor.html";
	public static string help_btn_go_url_eng_s = "http://www.example.com/help_eng.html";

	// Login popup texts, indexed by cn.popup_msg_i.
	public static string[] popup_msg_kor_s = new string[]
	{
		"서버에 접속 중입니다",
		"서버에 접속했습니다",
		"서버에 접속할 수 없습니다",
		"로그인에 실패했습니다",
		"게임 정보를 요청합니다",
		"게임 정보를 받았습니다",
		"게임 정보가 올바르지 않습니다",
		"이미 접속 중인 계정입니다",
		"리소스를 내려받는 중입니다 ",
	};
	public static string[] popup_msg_eng_s = new string[]
	{
		"Connecting to the server",
		"Connected to the server",
		"Cannot connect to the server",
		"Login failed",
		"Requesting game data",
		"Game data received",
		"Game data is invalid",
		"This account is already logged in",
		"Downloading resources ",
	};
	public static string[] popup_wait_s = new string[] { ".", "..", "..." };

	/// <summary>
	/// A web player plays online with saves on the server; a phone (or the editor) plays with
	/// local saves.
	/// </summary>
	public static void Platform_set()
	{
		bool web_b = (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer);
		platform_n = web_b ? C_PLATFORM_WEB_I : C_PLATFORM_MOBILE_I;
		savetype_i = (web_b && !belvito_debug.UseSaveLocal()) ? 0 : 1;
		if (belvito_release.Release_EnglishModeOnStart())
		{
			lang_mode_n = 1;
		}
	}
	public static bool Platform_IsWeb() { return platform_n == C_PLATFORM_WEB_I; }
	public static bool Platform_IsMobile() { return platform_n == C_PLATFORM_MOBILE_I; }
	public static bool Platform_IsSaveTypeLocal() { return savetype_i == 1; }
	public static bool Lang_IsKorean() { return lang_mode_n == 0; }
	public static bool Lang_IsEnglish() { return lang_mode_n == 1; }

	/// <summary>
	/// From the downloaded asset bundle when there is one, else from Resources.
	/// </summary>
	public static Object AssetBundle_Load(string folder_s, string name_s)
	{
		if (assetBundle != null)
		{
			return assetBundle.Load(name_s);
		}
		return Resources.Load(folder_s + name_s);
	}
	/// <summary>
	/// Starts the download; ProcWebContent waits on www and keeps its bundle.
	/// </summary>
	public static void ReadAssetBundle()
	{
		www = WWW.LoadFromCacheOrDownload(assetbundle_url_s, bundleVersion);
	}

	/// <summary>
	/// Local play reads the settings and the saved game (cs makes a new one when nothing is saved);
	/// network play takes the game the server sent at login, once per login.
	/// </summary>
	public static void Load_UserFile()
	{
		if (Platform_IsSaveTypeLocal())
		{
			if (belvito_debug.DeleteSaveData())
			{
				cs.DeleteData_and_Env();
			}
			cs.LoadEnv2();
			cs.LoadData();
			return;
		}
		if (cn.game_data_b && !belvito_debug.NoCopyGameData())
		{
			cn.CopyGameData();
			cn.game_data_b = false;
		}
	}
	/// <summary>
	/// Saves the whole game; the server gets the base info and each castle changed since the last save.
	/// </summary>
	public static void Save_UserFile()
	{
		if (Platform_IsSaveTypeLocal())
		{
			cs.SaveData();
			return;
		}
		cn.Send_CLT_UPDATEGAMEINFO();
		for (int i = 0; i < C_CASTLE_CNT; i++)
		{
			if (castle_changed_b[i])
			{
				cn.Send_CLT_UPDATECASTLEINFO(i);
				castle_changed_b[i] = false;
			}
		}
	}
	/// <summary>
	/// Saves gold and levels (no castle changed).
	/// </summary>
	public static void Save_SkillUnit()
	{
		if (Platform_IsSaveTypeLocal())
		{
			cs.SaveData();
			return;
		}
		cn.Send_CLT_UPDATEGAMEINFO();
	}

	//------------------------------------------------------------------------------
	// Castles / world map
	//------------------------------------------------------------------------------
	public const int C_CASTLE_CNT = 40;
	public const int C_CASTLE_LEVEL_MAX = 6;
	// Reaching this level (three builds after level 1) brings the next castle onto the map.
	const int C_CASTLE_LEVEL_NEXT_OPEN = 4;

	// A new game: only the first castle is on the map (level 1), ready to be fought for.
	public static int[] castle_build_level_n = Castle_new_game();
	public static bool[] castle_enable_build_b = new bool[C_CASTLE_CNT];		// won, may be built (blue flag)
	public static bool[] castle_downgraded_flag_b = new bool[C_CASTLE_CNT];	// lost a level (red flag)
	public static uint[] castle_hi_score = new uint[C_CASTLE_CNT];
	public static sbyte castle_downgrade_flag_i = -1;		// castle a lost battle downgraded, -1 none
	public static sbyte castle_winner_flag_i = -1;			// castle of the last win, -1 none
	public static bool menu_downgrade_popup_notice_b = false;	// a downgrade notice is pending
	public static bool last_menu_downgrade_popup_notice_b = false;	// it was applied and shown once
	static bool[] castle_changed_b = new bool[C_CASTLE_CNT];

	// Build fee by the castle's current level (0 at max); scaled up every ten castles.
	public static uint[] c_castle_build_cost = new uint[C_CASTLE_LEVEL_MAX + 1] { 0, 100, 400, 600, 1000, 1500, 0 };
	static uint[] c_castle_tax = new uint[C_CASTLE_LEVEL_MAX + 1] { 0, 0, 50, 100, 150, 220, 300 };
	public static int last_tax_n;

	public static int stage = 0;
	public static int last_win_i = 0;	//1:win, 2:lose
	public static uint win_cnt = 0;
	public static bool last_guide_pos_right_b = true;
	public static int woldmap_menu_state_log = -1;
	public static int menu_state_reserved2 = -1;	// the state the next scene starts in, -1 fresh start

	static int[] Castle_new_game()
	{
		int[] n = new int[C_CASTLE_CNT];
		n[0] = 1;
		return n;
	}
	/// <summary>
	/// Castles lie in four rows of ten on the map (2880 x 1280), back and forth: 0-9 left to
	/// right at the bottom, 10-19 right to left above them, and so on.
	/// </summary>
	public static float Castle_get_x(int castle_i)
	{
		int col = castle_i % 10;
		if ((castle_i / 10) % 2 == 1)
		{
			col = 9 - col;
		}
		return 240f + col * 270f;
	}
	public static float Castle_get_y(int castle_i)
	{
		return 160f + (castle_i / 10) * 300f;
	}
	/// <summary>
	/// Pans the map to the castle as a tap on it does (move_scrollmap.MoveMap_m).
	/// </summary>
	public static void Castle_move_pos(int castle_i)
	{
		bool right_b = ((castle_i / 10) % 2 == 0) ? true : false;
		bg_distance_to_x = bg_start_x + Castle_get_x(castle_i) - (right_b ? 300 : 680);
		bg_distance_to_y = bg_start_y + Castle_get_y(castle_i) - 320f;
		BgScroll_dsx_ea(10);
	}
	public static bool Castle_IsFullupgraded(int castle_i)
	{
		return castle_build_level_n[castle_i] >= C_CASTLE_LEVEL_MAX;
	}
	public static uint Castle_Upgrade_fee(int castle_i)
	{
		return c_castle_build_cost[castle_build_level_n[castle_i]] * (uint)(1 + castle_i / 10);
	}
	public static bool Castle_IsUpgrade_fee(int castle_i)
	{
		return gold >= Castle_Upgrade_fee(castle_i);
	}
	public static uint Castle_get_tax(int castle_i)
	{
		return c_castle_tax[castle_build_level_n[castle_i]] * (uint)(1 + castle_i / 10);
	}
	/// <summary>
	/// The tax of all castles, paid on the ok of the tax notice (Main_WorldMap.Run_SendTax).
	/// </summary>
	public static void Castle_Calc_tax()
	{
		uint tax = 0;
		for (int i = 0; i < C_CASTLE_CNT; i++)
		{
			tax += Castle_get_tax(i);
		}
		last_tax_n = (int)tax;
	}
	/// <summary>
	/// Spends the fee and raises the level. The castle must be won again before the next build;
	/// at C_CASTLE_LEVEL_NEXT_OPEN the next castle appears.
	/// </summary>
	public static void Castle_build_levelup(int castle_i)
	{
		gold -= Castle_Upgrade_fee(castle_i);
		castle_build_level_n[castle_i]++;
		castle_enable_build_b[castle_i] = false;
		castle_downgraded_flag_b[castle_i] = false;
		castle_changed_b[castle_i] = true;
		if (castle_build_level_n[castle_i] >= C_CASTLE_LEVEL_NEXT_OPEN && castle_i + 1 < C_CASTLE_CNT && castle_build_level_n[castle_i + 1] == 0)
		{
			castle_build_level_n[castle_i + 1] = 1;
			castle_changed_b[castle_i + 1] = true;
		}
		Save_UserFile();
	}
	/// <summary>
	/// A win makes the castle buildable and takes back its red flag.
	/// </summary>
	public static void Castle_add_by_win()
	{
		castle_enable_build_b[stage] = true;
		castle_downgraded_flag_b[stage] = false;
		castle_winner_flag_i = (sbyte)stage;
		castle_changed_b[stage] = true;
		win_cnt++;
	}
	/// <summary>
	/// A lost battle at a built castle marks it for a downgrade, applied on the map by Castle_event.
	/// </summary>
	public static void Castle_add_by_lose()
	{
		if (castle_build_level_n[stage] <= 1)
		{
			return;
		}
		castle_downgrade_flag_i = (sbyte)stage;
		menu_downgrade_popup_notice_b = true;
		last_menu_downgrade_popup_notice_b = false;
	}
	/// <summary>
	/// Runs on each arrival at the map. A marked downgrade is applied (one level less, red flag)
	/// and its notice stays up for this visit; on the next visit the notice is cleared.
	/// </summary>
	public static void Castle_event()
	{
		if (!menu_downgrade_popup_notice_b)
		{
			return;
		}
		if (last_menu_downgrade_popup_notice_b)
		{
			menu_downgrade_popup_notice_b = false;
			last_menu_downgrade_popup_notice_b = false;
			castle_downgrade_flag_i = -1;
			return;
		}
		int i = castle_downgrade_flag_i;
		castle_build_level_n[i]--;
		castle_enable_build_b[i] = false;
		castle_downgraded_flag_b[i] = true;
		castle_changed_b[i] = true;
		last_menu_downgrade_popup_notice_b = true;
		Save_UserFile();
	}

	//------------------------------------------------------------------------------
	// Game state shared by the scenes
	//------------------------------------------------------------------------------
	public static bool pauseSW = false;
	public static bool unit_pauseSW = false;
	public static bool gaming_b = false;
	public static int pop_result_n = 0;	// board upgrade result: >= 0 new level, -1 no gold, -2 max
	public static int last_skill_icon_i = 0;
	public static int last_unit_icon_i = 0;
	public static bool skillunit_bg_quick_move_on_start_b = false;
	public static bool touch_pressed_display_cursor_reserved_b = false;
	public static float snd_volume_bgm = 1.0f;
	public static float snd_volume_sfx = 1.0f;

	//------------------------------------------------------------------------------
	// Gold / score / hero experience
	//------------------------------------------------------------------------------
	public const int C_SURVIVAL_I = 0;		// the hero never died
	public const int C_TIMEATTACK_I = 1;	// a new hi score at this castle
	public static bool[] new_record_b = new bool[2];

	public static uint gold = 0;
	public static uint score = 0;
	public static uint cur_hero_exp = 0;	// total experience; the hero level follows it
	static uint score_start_stage;
	static uint exp_start_stage;
	static uint gold_start_stage;

	/// <summary>
	/// Keeps score, experience and gold as they are now, to give back on a give-up or a board cancel.
	/// </summary>
	public static void ScoreExpGold_Record_at_start_stage()
	{
		score_start_stage = score;
		exp_start_stage = cur_hero_exp;
		gold_start_stage = gold;
	}
	public static void ScoreExpGold_Reset_at_start_stage()
	{
		score = score_start_stage;
		cur_hero_exp = exp_start_stage;
		gold = gold_start_stage;
		Hero_Level_set_by_exp();
	}

	public static void Score_add_by_mon(int mon_type_n) { score += (uint)(10 + mon_type_n * 5); }
	public static void Score_add_by_ef_awesome() { score += 50; }
	public static void Score_add_by_ef_good() { score += 20; }
	public static void Score_add_by_use_skill() { score += 30; }
	public static void Score_add_by_win() { score += (uint)(1000 + stage * 100); }
	public static void Score_add_by_lose() { score += (uint)(100 + stage * 10); }
	public static void Score_add_result_10pro_bonus() { score += (score - score_start_stage) / 10; }
	/// <summary>
	/// The stage's score against the castle's hi score.
	/// </summary>
	public static void Score_stage_check()
	{
		uint stage_score = score - score_start_stage;
		new_record_b[C_TIMEATTACK_I] = (stage_score > castle_hi_score[stage]) ? true : false;
		if (new_record_b[C_TIMEATTACK_I])
		{
			castle_hi_score[stage] = stage_score;
			castle_changed_b[stage] = true;
		}
	}

	public static void Gold_add_by_mon(int mon_type_n) { gold += (uint)(2 + mon_type_n); }
	public static void Gold_add_m(uint m) { gold += m; }
	public static void Gold_add_result_10pro_bonus() { gold += (gold - gold_start_stage) / 10; }
	public static void Hero_Level_Gold_calc_WIN() { gold += (uint)(50 + stage * 10); }
	public static void Hero_Level_Gold_calc_LOSE() { gold += (uint)(10 + stage * 2); }

	public static void Hero_Level_Exp_add_by_mon(int mon_type_n) { Hero_Exp_add((uint)(3 + mon_type_n)); }
	public static void Hero_Level_Exp_calc_WIN() { Hero_Exp_add((uint)(50 + stage * 10)); }
	public static void Hero_Level_Exp_calc_LOSE() { Hero_Exp_add((uint)(10 + stage * 2)); }
	public static void Hero_Level_Exp_add_result_10pro_bonus() { Hero_Exp_add((cur_hero_exp - exp_start_stage) / 10); }
	static void Hero_Exp_add(uint exp)
	{
		cur_hero_exp += exp;
		Hero_Level_set_by_exp();
	}
	/// <summary>
	/// Total experience a hero level needs: 100, 300, 600, ... (50 * lv * (lv + 1)).
	/// </summary>
	static uint Hero_Exp_need(int lv)
	{
		return (uint)(50 * lv * (lv + 1));
	}
	static void Hero_Level_set_by_exp()
	{
		int lv = 0;
		while (lv < C_OUR_LEVEL_HERO_MAX - 1 && cur_hero_exp >= Hero_Exp_need(lv + 1))
		{
			lv++;
		}
		our_level[C_OUR_HERO_I] = lv;
	}

	//------------------------------------------------------------------------------
	// Units and hero skills on the skill/unit board
	//------------------------------------------------------------------------------
	public const int C_OUR_LEVEL_EA_CNT = 7;	// our unit types (char_1..char_7), 3 = hero
	public const int C_OUR_HERO_I = 3;
	public const int C_OUR_LEVEL_UNIT_MAX = 20;
	public const int C_OUR_LEVEL_HERO_MAX = 100;
	public const int C_CP_LIST_MAX = 6;			// unit slots on the board and in battle
	public const int C_HERO_SKILL_CNT = 9;		// 5 basic (passive) skills, then 4 active ones
	const int C_HERO_SKILL_BASIC_CNT = 5;
	public const int C_HERO_SKILL_LEVEL_MAX = 20;

	public static int[] our_level = new int[C_OUR_LEVEL_EA_CNT];
	public static int[] hero_skill_level = new int[C_HERO_SKILL_CNT];
	static int[] our_level_backup = new int[C_OUR_LEVEL_EA_CNT];
	static int[] hero_skill_level_backup = new int[C_HERO_SKILL_CNT];

	// Shown value of a skill: base + step * level.
	static int[] c_hero_skill_display_base = new int[C_HERO_SKILL_CNT] { 8, 100, 30, 100, 5, 8, 20, 8, 20 };
	static int[] c_hero_skill_display_step = new int[C_HERO_SKILL_CNT] { 2, 2, -1, 20, 1, 5, 4, 2, 6 };

	public static int Hero_Level() { return our_level[C_OUR_HERO_I]; }
	/// <summary>
	/// Unit slots open with the hero level: one at first, one more every two levels, up to 6.
	/// </summary>
	public static int Our_unit_creater_cnt(int hero_lv)
	{
		return System.Math.Min(C_CP_LIST_MAX, 1 + hero_lv / 2);
	}
	/// <summary>
	/// Active skills open with the hero level: one at first, one more every four levels, up to 4.
	/// </summary>
	public static int Hero_skill_cnt_by_lv(int hero_lv)
	{
		return System.Math.Min(C_HERO_SKILL_CNT - C_HERO_SKILL_BASIC_CNT, 1 + hero_lv / 4);
	}

	// Board slot 0..5 -> our unit type through res_i (the hero has no slot).
	public static int Our_Level(int unit_icon_i) { return our_level[res_i[unit_icon_i]]; }
	public static bool Our_Is_Unit_LevelMax(int unit_icon_i) { return Our_Level(unit_icon_i) >= C_OUR_LEVEL_UNIT_MAX - 1; }
	public static uint Our_Lv_Cost(int unit_icon_i)
	{
		return (uint)((Our_Level(unit_icon_i) + 1) * 50 * (unit_icon_i + 2));
	}
	/// <summary>
	/// Buys a unit level: the new level, -1 without the gold, -2 at max. Saved on the board's
	/// confirm, given back on its cancel.
	/// </summary>
	public static int Unit_Lv_up_charge(int unit_icon_i)
	{
		if (Our_Is_Unit_LevelMax(unit_icon_i))
		{
			return -2;
		}
		uint cost = Our_Lv_Cost(unit_icon_i);
		if (gold < cost)
		{
			return -1;
		}
		gold -= cost;
		return ++our_level[res_i[unit_icon_i]];
	}

	public static bool Hero_Skill_Is_LevelMax(int skill_i) { return hero_skill_level[skill_i] >= C_HERO_SKILL_LEVEL_MAX - 1; }
	public static int Hero_Skill_Lv_Cost(int skill_i)
	{
		return (hero_skill_level[skill_i] + 1) * ((skill_i < C_HERO_SKILL_BASIC_CNT) ? 80 : 150);
	}
	/// <summary>
	/// Buys a skill level: the new level, -1 without the gold, -2 at max.
	/// </summary>
	public static int Hero_Skill_Lv_up_charge(int skill_icon_i)
	{
		if (Hero_Skill_Is_LevelMax(skill_icon_i))
		{
			return -2;
		}
		uint cost = (uint)Hero_Skill_Lv_Cost(skill_icon_i);
		if (gold < cost)
		{
			return -1;
		}
		gold -= cost;
		return ++hero_skill_level[skill_icon_i];
	}
	public static int Hero_Skill_display_value(int skill_icon_i, int lv)
	{
		return c_hero_skill_display_base[skill_icon_i] + c_hero_skill_display_step[skill_icon_i] * lv;
	}
	/// <summary>
	/// 0 passive (the basic skills), 1 active.
	/// </summary>
	public static int Hero_Skill_Attr(int skill_i)
	{
		return (skill_i < C_HERO_SKILL_BASIC_CNT) ? 0 : 1;
	}

	public static void backup_skill_unit()
	{
		our_level.CopyTo(our_level_backup, 0);
		hero_skill_level.CopyTo(hero_skill_level_backup, 0);
	}
	public static void restore_skill_unit()
	{
		our_level_backup.CopyTo(our_level, 0);
		hero_skill_level_backup.CopyTo(hero_skill_level, 0);
	}

	//------------------------------------------------------------------------------
	// Sprites, camera, background scroll and positions
	// The camera stays (but for its shake); the background and what stands on it move under
	// it. One world unit is one screen pixel, the screen 960 x 640 around bg_start_x/y (the
	// camera's place). bg_distance_x/y is the scroll, running toward bg_distance_to_x/y within
	// the bounds of the scroll mode. A sprite that scrolls (move_scroll_b) has distance_x from
	// the screen's left edge at scroll 0; in the battle distance_y is the lane depth.
	//------------------------------------------------------------------------------
	public const float C_SCREEN_W = 960.0f;
	public const float C_SCREEN_H = 640.0f;

	// scroll modes
	public const int C_BACK_STATE_GAME_I = 0;
	public const int C_BACK_STATE_MAP_I = 1;
	const float C_MAP_W = 2880.0f;
	const float C_MAP_H = 1280.0f;
	/// <summary>
	/// A scroll target given without a speed is reached at this speed at least.
	/// </summary>
	const float C_BG_SCROLL_MIN_EA = 200.0f;

	// battle lane
	public static float our_distance_x_min = 250.0f;
	public static float our_distance_x_max = 2000.0f;
	public static int our_distance_y_max = 80;
	const float C_LANE_TOP_Y = 0.0f;		// lane depth 0, from the screen's centre
	const float C_LANE_Z = 30.0f;			// z of lane depth 0; deeper in the lane is nearer

	public static float bg_start_x;
	public static float bg_start_y;
	public static float bg_gamepan_z = 0.0f;
	public static float bg_pausepan_z = 0.0f;

	public static int bg_state_i = C_BACK_STATE_GAME_I;
	public static float bg_distance_x;
	public static float bg_distance_y;
	public static float bg_distance_to_x;
	public static float bg_distance_to_y;
	public static float bg_distance_x_ea;
	public static float bg_distance_y_ea;
	static float bg_org_x, bg_org_y;
	static float bg_x_min, bg_x_max, bg_y_min, bg_y_max;
	static float bg_last_time_f = -1.0f;

	static Camera camera_c;
	static Vector3 camera_org_v;
	static float camera_vib_time_f;
	static float camera_vib_power_f;

	//---------------------------------------------------
	// camera
	//---------------------------------------------------
	public static void Camera_set(Camera cam)
	{
		camera_c = cam;
		camera_org_v = cam.transform.position;
		bg_start_x = camera_org_v.x;
		bg_start_y = camera_org_v.y;
		BgScroll_SetInfo(C_BACK_STATE_GAME_I);
	}

	public static void Camera_vib_reset()
	{
		camera_vib_time_f = 0.0f;
		if (camera_c != null)
			camera_c.transform.position = camera_org_v;
	}

	/// <summary>
	/// Shakes the camera for time_f seconds, power_f units each way.
	/// </summary>
	public static void Camera_vib_set(float time_f, float power_f)
	{
		camera_vib_time_f = time_f;
		camera_vib_power_f = power_f;
	}

	public static void Camera_vib_update()
	{
		BgScroll_update();
		if (camera_vib_time_f <= 0.0f)
			return;
		camera_vib_time_f -= Time.deltaTime;
		if (camera_vib_time_f <= 0.0f) {
			Camera_vib_reset();
			return;
		}
		float f = Mathf.Sin(camera_vib_time_f * 60.0f) * camera_vib_power_f;
		camera_c.transform.position = new Vector3(camera_org_v.x + f, camera_org_v.y - f, camera_org_v.z);
	}

	//---------------------------------------------------
	// background scroll
	//---------------------------------------------------
	public static void BgScroll_SetInfo(int back_state_i)
	{
		bg_state_i = back_state_i;
		switch (back_state_i) {
		case C_BACK_STATE_GAME_I:
			// the lane from 0 to 300 past the enemy tower
			bg_org_x = 0.0f;
			bg_org_y = 0.0f;
			bg_x_min = 0.0f;
			bg_x_max = our_distance_x_max + 300.0f - C_SCREEN_W;
			bg_y_min = bg_y_max = 0.0f;
			break;
		default:	// C_BACK_STATE_MAP_I
			bg_org_x = bg_start_x;
			bg_org_y = bg_start_y;
			bg_x_min = bg_org_x;
			bg_x_max = bg_org_x + C_MAP_W - C_SCREEN_W;
			bg_y_min = bg_org_y;
			bg_y_max = bg_org_y + C_MAP_H - C_SCREEN_H;
			break;
		}
		bg_distance_x = bg_distance_to_x = bg_org_x;
		bg_distance_y = bg_distance_to_y = bg_org_y;
		bg_distance_x_ea = bg_distance_y_ea = 0.0f;
	}

	/// <summary>
	/// Scroll x from the mode's origin.
	/// </summary>
	static float BgScroll_x()
	{
		return bg_distance_x - bg_org_x;
	}

	static float BgScroll_y()
	{
		return bg_distance_y - bg_org_y;
	}

	static float BgScroll_step(float f, float to_f, float ea_f)
	{
		float d = Mathf.Max(ea_f, C_BG_SCROLL_MIN_EA) * Time.deltaTime;
		if (Abs(to_f - f) <= d)
			return to_f;
		return f + ((to_f > f) ? d : -d);
	}

	/// <summary>
	/// Moves the scroll toward its target, once a frame.
	/// </summary>
	static void BgScroll_update()
	{
		if (bg_last_time_f == Time.time)
			return;
		bg_last_time_f = Time.time;
		bg_distance_to_x = Mathf.Clamp(bg_distance_to_x, bg_x_min, bg_x_max);
		bg_distance_to_y = Mathf.Clamp(bg_distance_to_y, bg_y_min, bg_y_max);
		bg_distance_x = BgScroll_step(bg_distance_x, bg_distance_to_x, bg_distance_x_ea);
		bg_distance_y = BgScroll_step(bg_distance_y, bg_distance_to_y, bg_distance_y_ea);
	}

	/// <summary>
	/// Speed to reach the targets in about 1/n*3 of a second.
	/// </summary>
	public static void BgScroll_dsx_ea(int n)
	{
		bg_distance_x_ea = Abs(bg_distance_to_x - bg_distance_x) * n * 0.3f;
		bg_distance_y_ea = Abs(bg_distance_to_y - bg_distance_y) * n * 0.3f;
	}

	public static void BgStop()
	{
		bg_distance_to_x = bg_distance_x;
	}

	public static void BgStop_y()
	{
		bg_distance_to_y = bg_distance_y;
	}

	/// <summary>
	/// The lane x is on screen, df in from both edges.
	/// </summary>
	public static bool BgScroll_Isin_camera_pos(float x, float df)
	{
		float sx = x - BgScroll_x();
		return sx >= df && sx <= C_SCREEN_W - df;
	}

	/// <summary>
	/// Scroll at once to our side of the lane.
	/// </summary>
	public static void BgScroll_ResetPos_at_our()
	{
		bg_distance_x = bg_distance_to_x = bg_x_min;
	}

	/// <summary>
	/// The background follows the scroll.
	/// </summary>
	public static void BgScrollTo(Transform t)
	{
		BgScroll_update();
		t.position = new Vector3(bg_start_x - BgScroll_x(), t.position.y, t.position.z);
	}

	public static void BgScrollTo_y(Transform t)
	{
		BgScroll_update();
		t.position = new Vector3(t.position.x, bg_start_y - BgScroll_y(), t.position.z);
	}

	static float Scroll_world_x(float x)
	{
		return bg_start_x - C_SCREEN_W / 2 + x - BgScroll_x();
	}

	static float Map_world_y(float y)
	{
		return bg_start_y - C_SCREEN_H / 2 + y - BgScroll_y();
	}

	static float Lane_world_y(float y)
	{
		return bg_start_y + C_LANE_TOP_Y - y;
	}

	static float Lane_z(float y)
	{
		return C_LANE_Z - y * 0.1f;
	}

	public static void BgScrollPos(Transform t, float x)
	{
		SetPosition_x(t, Scroll_world_x(x));
	}

	public static void BgScrollPos(SpriteAni sp)
	{
		BgScrollPos(sp._trans, sp.distance_x);
	}

	/// <summary>
	/// A place on the map, scrolled in x and y.
	/// </summary>
	public static void BgScrollPos_xy(Transform t, float x, float y)
	{
		t.position = new Vector3(Scroll_world_x(x), Map_world_y(y), t.position.z);
	}

	//---------------------------------------------------
	// lane positions
	//---------------------------------------------------
	public static void CharPos(Transform t, float x, float y)
	{
		t.position = new Vector3(Scroll_world_x(x), Lane_world_y(y), Lane_z(y));
	}

	public static void CharPos(SpriteAni sp)
	{
		SP_Pos(sp, false);
	}

	/// <summary>
	/// Lane x as scroll x; the two are the same axis.
	/// </summary>
	public static float CharPos_bojung_x(float x)
	{
		return x;
	}

	/// <summary>
	/// x from the screen's left edge, whatever the scroll.
	/// </summary>
	public static void CharPos_noscroll(Transform t, float x)
	{
		SetPosition_x(t, bg_start_x - C_SCREEN_W / 2 + x);
	}

	//---------------------------------------------------
	// sprites
	//---------------------------------------------------
	public static void setPlaneMesh(GameObject obj)
	{
		if (obj.renderer == null)
			obj.AddComponent<MeshRenderer>();
	}

	/// <summary>
	/// sp_frame row shown now, or null when the row has no frame there.
	/// </summary>
	static float[] SP_CurFrame(SpriteAni sp)
	{
		if (sp.ani_no == null || sp.sp_frame == null)
			return null;
		int[] row = sp.ani_no[sp.ani_state];
		sp.ani_no_cnt = row.Length;
		if (row.Length == 0)
			return null;
		int n = row[ValidN(sp.ani_i, 0, row.Length - 1)];
		if (n < 0 || n >= sp.sp_frame.Length)
			return null;
		return sp.sp_frame[n];
	}

	static float SP_Reverse(SpriteAni sp)
	{
		SpriteAni_mon m = sp as SpriteAni_mon;
		return (m != null) ? m.reverse_f : 1.0f;
	}

	/// <summary>
	/// Shows the frame: the material's texture window and the plane's size.
	/// </summary>
	static void SP_Frame(SpriteAni sp)
	{
		float[] f = SP_CurFrame(sp);
		if (f == null) {
			sp._trans.localScale = new Vector3(0, 0, 0);
			return;
		}
		float iw = sp.sp_img_width, ih = sp.sp_img_height;
		sp._spriteMaterial.mainTextureScale = new Vector2(f[SpriteAni._f_sp_w] / iw, f[SpriteAni._f_sp_h] / ih);
		sp._spriteMaterial.mainTextureOffset = new Vector2(f[SpriteAni._f_sp_x] / iw, 1.0f - (f[SpriteAni._f_sp_y] + f[SpriteAni._f_sp_h]) / ih);
		sp._trans.localScale = new Vector3(f[SpriteAni._f_sp_w] * sp.SpriteScale_x * SP_Reverse(sp), f[SpriteAni._f_sp_h] * sp.SpriteScale_y, 1.0f);
	}

	/// <summary>
	/// Places the sprite from distance_x/y (see the head of this section).
	/// </summary>
	static void SP_Pos(SpriteAni sp, bool menu_b)
	{
		float[] f = SP_CurFrame(sp);
		float cx = (f != null) ? f[SpriteAni._f_sp_cx] * sp.SpriteScale_x * SP_Reverse(sp) : 0.0f;
		float cy = (f != null) ? f[SpriteAni._f_sp_cy] * sp.SpriteScale_y : 0.0f;
		Vector3 v = sp._trans.position;
		bool set_yz_b = !sp.move_scroll_but_no_set_yz;

		if (sp.move_scroll_b) {
			v.x = Scroll_world_x(sp.distance_x) + cx;
			if (set_yz_b) {
				if (bg_state_i != C_BACK_STATE_GAME_I) {
					v.y = Map_world_y(sp.distance_y) + cy;
				} else {
					v.y = Lane_world_y(sp.distance_y) + sp.char_hy * sp.SpriteScale_y + cy;
					v.z = Lane_z(sp.distance_y);
				}
			}
		} else if (menu_b || sp is SpriteAni_mon) {
			v.x = bg_start_x + sp.distance_x + cx;
			if (set_yz_b)
				v.y = bg_start_y - C_SCREEN_H / 2 + sp.distance_y + cy;
		} else {
			v.x = bg_start_x - C_SCREEN_W / 2 + sp.distance_x + cx;
		}
		sp._trans.position = v;
	}

	/// <summary>
	/// Next frame when its time is up. A looping row starts again (its end counts for that
	/// frame); another row stops past its last frame.
	/// </summary>
	static void SP_AniStep(SpriteAni sp)
	{
		if (sp.ani_no == null)
			return;
		sp.ani_no_cnt = sp.ani_no[sp.ani_state].Length;
		if (sp.repeatSW)
			sp.ani_end_b = false;
		if (!sp.increase_aniSW)
			return;
		sp.ani_time_f += Time.deltaTime;
		if (sp.ani_time_f < sp.FrameDelayTime)
			return;
		sp.ani_time_f = 0.0f;
		if (sp.repeatSW) {
			sp.ani_i++;
			if (sp.ani_i >= sp.ani_no_cnt) {
				sp.ani_i = 0;
				sp.ani_end_b = true;
			}
		} else {
			if (sp.ani_i < sp.ani_no_cnt)
				sp.ani_i++;
			sp.ani_end_b = sp.ani_i >= sp.ani_no_cnt;
		}
	}

	/// <summary>
	/// Moves toward distance_to_x/y at speed_f a second.
	/// </summary>
	static void SP_Move(SpriteAni sp)
	{
		if (!sp.ani_move_b || sp.speed_f <= 0.0f)
			return;
		float d = sp.speed_f * Time.deltaTime;
		if (Abs(sp.distance_to_x - sp.distance_x) <= d)
			sp.distance_x = sp.distance_to_x;
		else
			sp.distance_x += (sp.distance_to_x > sp.distance_x) ? d : -d;
		if (Abs(sp.distance_to_y - sp.distance_y) <= d)
			sp.distance_y = sp.distance_to_y;
		else
			sp.distance_y += (sp.distance_to_y > sp.distance_y) ? d : -d;
	}

	public static void SP_AniState_reset(SpriteAni sp)
	{
		sp.ani_i = 0;
		sp.ani_time_f = 0.0f;
		sp.ani_end_b = false;
		if (sp.ani_no != null)
			sp.ani_no_cnt = sp.ani_no[sp.ani_state].Length;
	}

	static void SP_Start_m(SpriteAni sp, bool menu_b)
	{
		SP_AniState_reset(sp);
		// Off the lane, a sprite made behind the layers in use (z > 0) starts hidden until shown;
		// a unit stands on the lane and is drawn there.
		if (!(sp is SpriteAni_mon) && !(sp.move_scroll_b && bg_state_i == C_BACK_STATE_GAME_I))
			sp.SetZ_Is_without_active(sp._trans.position.z <= 0.0f);
		SP_Pos(sp, menu_b);
		SP_Frame(sp);
		SetHitArea(sp);
	}

	static void SP_Update_m(SpriteAni sp, bool menu_b)
	{
		SP_AniStep(sp);
		SP_Move(sp);
		SP_Pos(sp, menu_b);
		SP_Frame(sp);
		SetHitArea(sp);
	}

	public static void SP_Start(SpriteAni sp)
	{
		SP_Start_m(sp, false);
	}

	public static void SP_Start_menu(SpriteAni sp)
	{
		SP_Start_m(sp, true);
	}

	/// <summary>
	/// Unit setup after its Init: starts at its own end of the lane walking to the other.
	/// </summary>
	public static void SP_StartMon(SpriteAni_mon sp)
	{
		sp.ResetToX(sp.enemy_b ? our_distance_x_max : our_distance_x_min);
		sp.distance_to_x = sp.enemy_b ? our_distance_x_min : our_distance_x_max;
		// At the lane's depth, behind the menus, whichever screen made it.
		SetPosition_z(sp._trans, Lane_z(sp.distance_y));
		sp.speed_org_f = sp.speed_f;
		sp.at_target_mon_n = -1;
		sp.ani_state = SpriteAni_mon._ani_stop_1;
		sp.repeatSW = true;
		sp.ani_move_b = true;
	}

	public static void SP_Update(SpriteAni sp)
	{
		SP_Update_m(sp, false);
	}

	public static void SP_Update_menu(SpriteAni sp)
	{
		SP_Update_m(sp, true);
	}

	/// <summary>
	/// Shows the frame ani_i set from outside, without animating.
	/// </summary>
	public static void SP_Update_m(SpriteAni sp)
	{
		SP_Pos(sp, false);
		SP_Frame(sp);
		SetHitArea(sp);
	}

	public static void SetCurTextureFrame_update(SpriteAni sp)
	{
		SP_Frame(sp);
	}

	/// <summary>
	/// Frame n of a sheet cut in cols x rows cells of a w x h texture, counted from the top left;
	/// n below 0 shows nothing.
	/// </summary>
	public static void SetCurTextureFrame_FixUV(SpriteAni sp, int n, int cols, int rows, int w, int h)
	{
		if (n < 0) {
			sp._trans.localScale = new Vector3(0, 0, 0);
			return;
		}
		sp._spriteMaterial.mainTextureScale = new Vector2(1.0f / cols, 1.0f / rows);
		sp._spriteMaterial.mainTextureOffset = new Vector2((float)(n % cols) / cols, 1.0f - (float)(n / cols + 1) / rows);
		sp._trans.localScale = new Vector3((float)w / cols * sp.SpriteScale_x, (float)h / rows * sp.SpriteScale_y, 1.0f);
	}

	/// <summary>
	/// Moves a material's texture window out of the sheet, so nothing of it shows.
	/// </summary>
	public static void SetCurTextureFrame_ea_hide(Material m)
	{
		m.mainTextureScale = new Vector2(0, 0);
		m.mainTextureOffset = new Vector2(2.0f, 2.0f);
	}

	/// <summary>
	/// hit_r: the shown frame around the sprite's place, its height grown by hit_r_bojung_h and
	/// its bottom moved by hit_r_bojung_y.
	/// </summary>
	public static void SetHitArea(SpriteAni sp)
	{
		float[] f = SP_CurFrame(sp);
		Vector3 v = sp._trans.position;
		if (f == null) {
			sp.hit_r = new Rect(v.x, v.y, 0, 0);
			return;
		}
		float w = f[SpriteAni._f_sp_w] * Abs(sp.SpriteScale_x);
		float h = f[SpriteAni._f_sp_h] * Abs(sp.SpriteScale_y);
		sp.hit_r = new Rect(v.x - w / 2, v.y - h / 2 + sp.hit_r_bojung_y, w, h + sp.hit_r_bojung_h);
	}

	static float Ratio(float value, float value_max)
	{
		return (value_max > 0.0f) ? Mathf.Clamp(value / value_max, 0.0f, 1.0f) : 0.0f;
	}

	/// <summary>
	/// Bar filling across: frame uv_r_i cut to value / value_max of its width, held at its left
	/// end (right end when reverse_b) as placed at start_v.
	/// </summary>
	public static void SetScale_HPBarType(SpriteAni sp, int uv_r_i, float width, Vector3 start_v, float value, float value_max, bool reverse_b)
	{
		float[] f = sp.sp_frame[uv_r_i];
		float r = Ratio(value, value_max);
		float iw = sp.sp_img_width, ih = sp.sp_img_height;
		float cut_f = f[SpriteAni._f_sp_w] * (1.0f - r);
		sp._spriteMaterial.mainTextureScale = new Vector2(f[SpriteAni._f_sp_w] * r / iw, f[SpriteAni._f_sp_h] / ih);
		sp._spriteMaterial.mainTextureOffset = new Vector2((f[SpriteAni._f_sp_x] + (reverse_b ? cut_f : 0.0f)) / iw, 1.0f - (f[SpriteAni._f_sp_y] + f[SpriteAni._f_sp_h]) / ih);
		sp._trans.localScale = new Vector3(width * r * sp.SpriteScale_x, f[SpriteAni._f_sp_h] * sp.SpriteScale_y, 1.0f);
		float dx = width * (1.0f - r) / 2 * sp.SpriteScale_x;
		sp._trans.position = new Vector3(start_v.x + (reverse_b ? dx : -dx), start_v.y, start_v.z);
	}

	/// <summary>
	/// Bar filling upward: frame uv_r_i cut to value / value_max of its height, held at its bottom.
	/// </summary>
	public static void SetScale_TopBarType(SpriteAni sp, int uv_r_i, float height, Vector3 start_v, float value, float value_max)
	{
		float[] f = sp.sp_frame[uv_r_i];
		float r = Ratio(value, value_max);
		float iw = sp.sp_img_width, ih = sp.sp_img_height;
		sp._spriteMaterial.mainTextureScale = new Vector2(f[SpriteAni._f_sp_w] / iw, f[SpriteAni._f_sp_h] * r / ih);
		sp._spriteMaterial.mainTextureOffset = new Vector2(f[SpriteAni._f_sp_x] / iw, 1.0f - (f[SpriteAni._f_sp_y] + f[SpriteAni._f_sp_h]) / ih);
		sp._trans.localScale = new Vector3(f[SpriteAni._f_sp_w] * sp.SpriteScale_x, height * r * sp.SpriteScale_y, 1.0f);
		sp._trans.position = new Vector3(start_v.x, start_v.y - height * (1.0f - r) / 2 * sp.SpriteScale_y, start_v.z);
	}

	public static void SetAlpha(Material m, float alpha)
	{
		Color col = m.color;
		m.color = new Color(col.r, col.g, col.b, alpha);
	}

	/// <summary>
	/// Drawn or not (the object's own active flag is the caller's).
	/// </summary>
	public static void SetZ_Is(bool b, Transform t)
	{
		if (t.gameObject.renderer != null)
			t.gameObject.renderer.enabled = b;
	}

	//---------------------------------------------------
	// positions, vectors
	//---------------------------------------------------
	public static void SetPosition(Transform t, float x, float y, float z)
	{
		t.position = new Vector3(x, y, z);
	}

	public static void SetPosition_x(Transform t, float x)
	{
		t.position = new Vector3(x, t.position.y, t.position.z);
	}

	public static void SetPosition_y(Transform t, float y)
	{
		t.position = new Vector3(t.position.x, y, t.position.z);
	}

	public static void SetPosition_z(Transform t, float z)
	{
		t.position = new Vector3(t.position.x, t.position.y, z);
	}

	public static void SetPosition_yz(Transform t, float y, float z)
	{
		t.position = new Vector3(t.position.x, y, z);
	}

	public static Vector3 SetPosition_yz(Vector3 v, float y, float z)
	{
		return new Vector3(v.x, y, z);
	}

	public static Vector3 SetVector3(Vector3 v, float x, float y, float z)
	{
		return new Vector3(x, y, z);
	}

	public static Vector3 SetVector3_x(Vector3 v, float x)
	{
		return new Vector3(x, v.y, v.z);
	}

	public static Vector3 SetVector3_y(Vector3 v, float y)
	{
		return new Vector3(v.x, y, v.z);
	}

	public static Vector3 SetVector3_z(Vector3 v, float z)
	{
		return new Vector3(v.x, v.y, z);
	}

	public static Vector3 SetVector3_xy(Vector3 v, float x, float y)
	{
		return new Vector3(x, y, v.z);
	}

	/// <summary>
	/// x and y times scale.
	/// </summary>
	public static Vector3 SetVector3_2x(Vector3 v, float scale)
	{
		return new Vector3(v.x * scale, v.y * scale, v.z);
	}

	public static Rect RectCopy(Rect dst, Rect src)
	{
		return new Rect(src.x, src.y, src.width, src.height);
	}

	//---------------------------------------------------
	// tests
	//---------------------------------------------------
	public static bool IsValidPointRect(float x, float y, Rect r)
	{
		return x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
	}

	public static bool IsValidRect2Rect(Rect a, Rect b)
	{
		return a.x <= b.x + b.width && b.x <= a.x + a.width && a.y <= b.y + b.height && b.y <= a.y + a.height;
	}

	/// <summary>
	/// Two lane x close enough for the two hit areas to meet (depth does not count).
	/// </summary>
	public static bool IsValidRect2Rect_in_distance(float x1, float x2, Rect r1, Rect r2)
	{
		return Abs(x1 - x2) * 2 <= r1.width + r2.width;
	}

	/// <summary>
	/// The monster is no further right of our unit than the reach.
	/// </summary>
	public static bool IsValid_distance_flow_left(float our_x, float mon_x, float farway_at_distance_x)
	{
		return mon_x - our_x <= farway_at_distance_x;
	}

	public static bool IsValid(int n, int min, int max)
	{
		return n >= min && n <= max;
	}

	public static bool IsDiffSig(float a, int b)
	{
		return (a > 0 && b < 0) || (a < 0 && b > 0);
	}

	//---------------------------------------------------
	// numbers
	//---------------------------------------------------
	public static float Abs(float f)
	{
		return (f < 0) ? -f : f;
	}

	/// <summary>
	/// a, but not above b.
	/// </summary>
	public static float MaxL(float a, float b)
	{
		return (a > b) ? b : a;
	}

	/// <summary>
	/// a, but not below b.
	/// </summary>
	public static float MinL(float a, float b)
	{
		return (a < b) ? b : a;
	}

	public static int ValidN(int n, int min, int max)
	{
		return (n < min) ? min : ((n > max) ? max : n);
	}

	public static float Decrease(float v)
	{
		return v - 1;
	}

	public static float Decrease(float v, float d)
	{
		return v - d;
	}

	public static float Decrease(float v, float d, float min)
	{
		return MinL(v - d, min);
	}

	public static float Increase(float v, float d, float max)
	{
		return MaxL(v + d, max);
	}

	public static int GetRnd(int n)
	{
		return Random.Range(0, n);
	}

	public static bool GetRndSW()
	{
		return Random.Range(0, 2) == 1;
	}

	/// <summary>
	/// table rows are {value, from level}, levels ascending: the value of the last row reached.
	/// </summary>
	public static float GetAscCnt(int lv, int[][] table)
	{
		float v = table[0][0];
		for (int i = 0; i < table.Length; i++) {
			if (lv >= table[i][1])
				v = table[i][0];
		}
		return v;
	}

	//---------------------------------------------------
	// unit and monster types
	//---------------------------------------------------
	/// <summary>
	/// Unit board slot -> unit type (the hero, type 3, has no slot).
	/// </summary>
	public static int[] res_i = new int[] { 0, 1, 2, 4, 5, 6 };

	// our types: 0 ant, 1 redbug, 2 bee, 3 hero, 4 snail, 5 dungbeetle, 6 hornbeetle
	// stat = base + level * up
	static int[] our_at_base = new int[] { 10, 14, 8, 12, 6, 12, 16 };
	static int[] our_at_up = new int[] { 2, 3, 2, 3, 1, 3, 4 };
	static int[] our_df_base = new int[] { 2, 3, 1, 4, 6, 2, 1 };
	static int[] our_df_up = new int[] { 1, 1, 1, 1, 2, 1, 1 };
	static int[] our_hp_base = new int[] { 60, 80, 40, 200, 150, 60, 50 };
	static int[] our_hp_up = new int[] { 10, 12, 8, 30, 20, 10, 8 };

	// monster types: 0 cameleon, 1 spider, 2 plant, 3 turtle, 4 scolpion, 5 toad, 6 bird,
	// 7 frog, 8 mantis, 9 anteather, 10 crow, 11 penguin
	static int[] mon_at = new int[] { 10, 8, 12, 9, 16, 14, 10, 12, 18, 20, 12, 16 };
	static int[] mon_df = new int[] { 2, 1, 3, 8, 4, 3, 2, 3, 4, 6, 3, 6 };
	static int[] mon_hp = new int[] { 60, 50, 90, 160, 110, 100, 60, 80, 120, 220, 90, 300 };

	static int Our_Level_by_type(int type_n)
	{
		return our_level[type_n];
	}

	static int Our_At(int type_n, int lv)
	{
		return our_at_base[type_n] + lv * our_at_up[type_n];
	}

	static int Our_Df(int type_n, int lv)
	{
		return our_df_base[type_n] + lv * our_df_up[type_n];
	}

	static int Our_Hp(int type_n, int lv)
	{
		return our_hp_base[type_n] + lv * our_hp_up[type_n];
	}

	/// <summary>
	/// Next level's stats of a unit type, for the unit board.
	/// </summary>
	public static int Our_At_next_by_restype(int res_i)
	{
		return Our_At(res_i, Our_Level_by_type(res_i) + 1);
	}

	public static int Our_Df_next_by_restype(int res_i)
	{
		return Our_Df(res_i, Our_Level_by_type(res_i) + 1);
	}

	public static int Our_Hp_next_by_restype(int res_i)
	{
		return Our_Hp(res_i, Our_Level_by_type(res_i) + 1);
	}

	static void Unit_set(SpriteAni_mon sp, int type_n, bool enemy_b, int at, float df, float hp)
	{
		sp.type_n = type_n;
		sp.enemy_b = enemy_b;
		sp.at = sp.at_org = at;
		sp.df = df;
		sp.hp = sp.hp_max = hp;
	}

	/// <summary>
	/// Our unit of type_n on the char_(type_n+1) prefab, with its stats at its level.
	/// </summary>
	public static void Our_AddScrpit(GameObject obj, int type_n)
	{
		SpriteAni_mon sp;
		switch (type_n) {
		case 0: sp = obj.AddComponent<SpriteAni_ant>(); break;
		case 1: sp = obj.AddComponent<SpriteAni_redbug>(); break;
		case 2: sp = obj.AddComponent<SpriteAni_bee>(); break;
		case 3: sp = obj.AddComponent<SpriteAni_hero>(); break;
		case 4: sp = obj.AddComponent<SpriteAni_snail>(); break;
		case 5: sp = obj.AddComponent<SpriteAni_dungbeetle>(); break;
		default: sp = obj.AddComponent<SpriteAni_hornbeetle>(); break;
		}
		int lv = Our_Level_by_type(type_n);
		Unit_set(sp, type_n, false, Our_At(type_n, lv), Our_Df(type_n, lv), Our_Hp(type_n, lv));
		sp.hero_b = type_n == C_OUR_HERO_I;
	}

	/// <summary>
	/// Monster of type_n on the mon_(type_n+1) prefab.
	/// </summary>
	public static void Mon_AddScrpit(GameObject obj, int type_n)
	{
		SpriteAni_mon sp;
		switch (type_n) {
		case 0: sp = obj.AddComponent<SpriteAni_cameleon>(); break;
		case 1: sp = obj.AddComponent<SpriteAni_spider>(); break;
		case 2: sp = obj.AddComponent<SpriteAni_plant>(); break;
		case 3: sp = obj.AddComponent<SpriteAni_turtle>(); break;
		case 4: sp = obj.AddComponent<SpriteAni_scolpion>(); break;
		case 5: sp = obj.AddComponent<SpriteAni_toad>(); break;
		case 6: sp = obj.AddComponent<SpriteAni_bird>(); break;
		case 7: sp = obj.AddComponent<SpriteAni_frog>(); break;
		case 8: sp = obj.AddComponent<SpriteAni_mantis>(); break;
		case 9: sp = obj.AddComponent<SpriteAni_anteather>(); break;
		case 10: sp = obj.AddComponent<SpriteAni_crow>(); break;
		default: sp = obj.AddComponent<SpriteAni_penguin>(); break;
		}
		Unit_set(sp, type_n, true, mon_at[type_n], mon_df[type_n], mon_hp[type_n]);
	}

	//---------------------------------------------------
	// unit sounds: effect ids (Audio/ef/n)
	//---------------------------------------------------
	const int C_SND_OUR_CREATE_I = 11;
	const int C_SND_MON_CREATE_I = 25;
	const int C_SND_OUR_HIT_I = 29;
	const int C_SND_MON_HIT_I = 30;
	static int[] snd_our_at = new int[] { 12, 13, 14, 4, 15, 16, 17 };
	static int[] snd_our_die = new int[] { 0, 1, 45, 2, 3, 10, 18 };
	static int[] snd_mon_at = new int[] { 46, 47, 48, 49, 50, 51, 52, 53, 54, 55, 59, 60 };
	static int[] snd_mon_die = new int[] { 21, 22, 23, 24, 26, 27, 21, 22, 23, 24, 26, 27 };

	public static int Sound_At(SpriteAni_mon sp)
	{
		return sp.enemy_b ? snd_mon_at[sp.type_n] : snd_our_at[sp.type_n];
	}

	public static int Sound_Hit(SpriteAni_mon sp)
	{
		return sp.enemy_b ? C_SND_MON_HIT_I : C_SND_OUR_HIT_I;
	}

	public static int Sound_Die(SpriteAni_mon sp)
	{
		return sp.enemy_b ? snd_mon_die[sp.type_n] : snd_our_die[sp.type_n];
	}

	public static int Sound_Creator(SpriteAni_mon sp)
	{
		return sp.enemy_b ? C_SND_MON_CREATE_I : C_SND_OUR_CREATE_I;
	}

	//=======================================
	// stage groups and monster waves
	//=======================================
	/// <summary>
	/// The 40 stages (castles) fall into 4 groups of 10: stage / 10 picks the word list, the
	/// sentence list and the letter shuffle rate.
	/// </summary>
	public const int C_STAGE_GROUP_STAGE_CNT = 10;

	/// <summary>
	/// Per stage, rows of [delay in seconds before the group, mon_group index]. The table loops
	/// back to its first row until a tower falls.
	/// </summary>
	public static int[][][] stage_table = new int[][][] {
		new int[][]{ new int[]{2, 0}, new int[]{12, 0}, new int[]{12, 1} },	//1
		new int[][]{ new int[]{2, 0}, new int[]{12, 1}, new int[]{10, 0} },
		new int[][]{ new int[]{2, 1}, new int[]{10, 0}, new int[]{10, 2} },
		new int[][]{ new int[]{2, 0}, new int[]{10, 2}, new int[]{10, 1} },
		new int[][]{ new int[]{2, 1}, new int[]{10, 2}, new int[]{9, 3} },
		new int[][]{ new int[]{2, 2}, new int[]{9, 1}, new int[]{9, 3} },
		new int[][]{ new int[]{2, 1}, new int[]{9, 3}, new int[]{9, 2} },
		new int[][]{ new int[]{2, 2}, new int[]{8, 3}, new int[]{8, 1}, new int[]{8, 3} },
		new int[][]{ new int[]{2, 3}, new int[]{8, 2}, new int[]{8, 3} },
		new int[][]{ new int[]{2, 3}, new int[]{8, 3}, new int[]{7, 2}, new int[]{7, 3} },	//10
		new int[][]{ new int[]{2, 2}, new int[]{10, 4}, new int[]{9, 3} },	//11
		new int[][]{ new int[]{2, 3}, new int[]{10, 4}, new int[]{9, 2} },
		new int[][]{ new int[]{2, 4}, new int[]{9, 3}, new int[]{9, 4} },
		new int[][]{ new int[]{2, 3}, new int[]{9, 5}, new int[]{9, 4} },
		new int[][]{ new int[]{2, 4}, new int[]{9, 5}, new int[]{8, 3} },
		new int[][]{ new int[]{2, 4}, new int[]{8, 5}, new int[]{8, 4}, new int[]{8, 5} },
		new int[][]{ new int[]{2, 5}, new int[]{8, 4}, new int[]{8, 6} },
		new int[][]{ new int[]{2, 5}, new int[]{8, 6}, new int[]{8, 4}, new int[]{8, 5} },
		new int[][]{ new int[]{2, 6}, new int[]{8, 5}, new int[]{7, 6} },
		new int[][]{ new int[]{2, 6}, new int[]{7, 5}, new int[]{7, 6}, new int[]{7, 4} },	//20
		new int[][]{ new int[]{2, 5}, new int[]{10, 7}, new int[]{9, 6} },	//21
		new int[][]{ new int[]{2, 6}, new int[]{10, 7}, new int[]{9, 5} },
		new int[][]{ new int[]{2, 7}, new int[]{9, 6}, new int[]{9, 7} },
		new int[][]{ new int[]{2, 6}, new int[]{9, 8}, new int[]{9, 7} },
		new int[][]{ new int[]{2, 7}, new int[]{9, 8}, new int[]{8, 6} },
		new int[][]{ new int[]{2, 7}, new int[]{8, 8}, new int[]{8, 7}, new int[]{8, 8} },
		new int[][]{ new int[]{2, 8}, new int[]{8, 7}, new int[]{8, 9} },
		new int[][]{ new int[]{2, 8}, new int[]{8, 9}, new int[]{8, 7}, new int[]{8, 8} },
		new int[][]{ new int[]{2, 9}, new int[]{8, 8}, new int[]{7, 9} },
		new int[][]{ new int[]{2, 9}, new int[]{7, 8}, new int[]{7, 9}, new int[]{7, 7} },	//30
		new int[][]{ new int[]{2, 8}, new int[]{10, 10}, new int[]{9, 9} },	//31
		new int[][]{ new int[]{2, 9}, new int[]{10, 10}, new int[]{9, 8} },
		new int[][]{ new int[]{2, 10}, new int[]{9, 9}, new int[]{9, 10} },
		new int[][]{ new int[]{2, 9}, new int[]{9, 11}, new int[]{9, 10} },
		new int[][]{ new int[]{2, 10}, new int[]{9, 11}, new int[]{8, 9} },
		new int[][]{ new int[]{2, 10}, new int[]{8, 11}, new int[]{8, 10}, new int[]{8, 11} },
		new int[][]{ new int[]{2, 11}, new int[]{8, 10}, new int[]{8, 11} },
		new int[][]{ new int[]{2, 11}, new int[]{8, 10}, new int[]{7, 11}, new int[]{7, 9} },
		new int[][]{ new int[]{2, 11}, new int[]{7, 11}, new int[]{7, 10} },
		new int[][]{ new int[]{2, 11}, new int[]{7, 10}, new int[]{6, 11}, new int[]{6, 11} },	//40
	};

	/// <summary>
	/// Rows of [interval in seconds, monster type, type, ...]; types 0..11 name mon_1..mon_12.
	/// </summary>
	public static float[][] mon_group = new float[][] {
		new float[]{3f, 0, 0, 0},			//0
		new float[]{3f, 0, 1, 0, 1},		//1
		new float[]{2.5f, 1, 2, 1},			//2
		new float[]{3f, 2, 2, 0, 1},		//3
		new float[]{2.5f, 3, 4, 3},			//4
		new float[]{2.5f, 4, 5, 3, 4},		//5
		new float[]{2f, 5, 3, 5, 4},		//6
		new float[]{2.5f, 6, 7, 6},			//7
		new float[]{2f, 7, 8, 6, 8},		//8
		new float[]{2f, 8, 9, 7, 9},		//9
		new float[]{2f, 9, 10, 11, 10},		//10
		new float[]{1.5f, 10, 11, 9, 11, 10},	//11
	};

	/// <summary>
	/// Chance in percent, per stage group, that the letters of a spell word are shuffled.
	/// </summary>
	public static int[] c_word_random_percent_by_stage_group = new int[]{10, 40, 70, 100};

	//=======================================
	// creator points (units)
	//=======================================
	/// <summary>
	/// Unit type on each creator button: the six army units, char_1..char_7 without the hero (3).
	/// Only the first Our_unit_creater_cnt(hero level) buttons are used.
	/// </summary>
	public static int[] cp_unit_list = new int[]{0, 1, 2, 4, 5, 6};
	// cost and wait after use, by unit type (3, the hero, is never on a button)
	static int[] c_cp_cost_by_type = new int[]{20, 30, 40, 0, 50, 70, 100};
	static float[] c_cp_delay_by_type = new float[]{2f, 3f, 4f, 0f, 5f, 6f, 8f};
	// points added by a word's grade: miss, bad, good, awesome
	static int[] c_cp_add_by_grade = new int[]{0, 10, 20, 30};

	public static float[] cp_delay_f = new float[C_CP_LIST_MAX];
	public static float[] cp_delay_max_f = new float[C_CP_LIST_MAX];
	public static float cur_cp;
	public static float cur_cp_delta_f;	// points per second
	public static float max_cp;

	// Long words feed one new letter pan at most every c_word_insert_delay_f seconds.
	const float c_word_insert_delay_f = 0.2f;
	static float word_insert_delay_f;
	public static bool word_insert_enable_b;

	public static int mon_killed_cnt;
	public static int our_killed_cnt;

	static int CP_Cost(int i)
	{
		return c_cp_cost_by_type [cp_unit_list [i]];
	}

	/// <summary>
	/// Battle start: no button waits, and the kill counters start at 0. cur_cp and max_cp are set
	/// by the battle itself.
	/// </summary>
	public static void CP_Init()
	{
		for (int i=0; i<C_CP_LIST_MAX; i++) {
			cp_delay_f [i] = 0;
			cp_delay_max_f [i] = c_cp_delay_by_type [cp_unit_list [i]];
		}
		mon_killed_cnt = 0;
		our_killed_cnt = 0;
	}

	/// <summary>
	/// The button shows once its unit is affordable; it can be used once its wait is over too.
	/// </summary>
	public static bool CP_IsDisplayable(int i)
	{
		return (cur_cp >= CP_Cost (i));
	}

	public static bool CP_IsEnable(int i)
	{
		return (CP_IsDisplayable (i) && cp_delay_f [i] <= 0);
	}

	public static void CP_Use(int i)
	{
		cur_cp -= CP_Cost (i);
		cp_delay_f [i] = cp_delay_max_f [i];
	}

	/// <summary>
	/// Once a gaming frame: points grow by cur_cp_delta_f a second up to max_cp, button waits run
	/// down, and the letter feed of long words is paced.
	/// </summary>
	public static void Calc_CreatorPoint_bytime()
	{
		float dt = Time.deltaTime;
		cur_cp = Mathf.Min (cur_cp + cur_cp_delta_f * dt, max_cp);
		for (int i=0; i<C_CP_LIST_MAX; i++) {
			cp_delay_f [i] = Mathf.Max (cp_delay_f [i] - dt, 0);
		}

		if (!word_insert_enable_b) {
			word_insert_delay_f += dt;
			if (word_insert_delay_f >= c_word_insert_delay_f) {
				word_insert_delay_f = 0;
				word_insert_enable_b = true;
			}
		}
	}

	/// <summary>
	/// grade: 0 miss, 1 bad, 2 good, 3 awesome.
	/// </summary>
	public static void Calc_CreatorPoint_add(int grade)
	{
		cur_cp = Mathf.Min (cur_cp + c_cp_add_by_grade [grade], max_cp);
	}

	//=======================================
	// tower HP
	//=======================================
	public static float Our_HP;
	public static float Our_HP_max;
	public static float Enemy_HP;
	public static float Enemy_HP_max;

	public static void Reset_Our_HP()
	{
		Our_HP = Our_HP_max;
	}

	public static void Reset_Enemy_HP()
	{
		Enemy_HP = Enemy_HP_max;
	}

	/// <summary>
	/// Tower cell 2 is whole, 1 damaged (2/3 of HP or less), 0 near fallen (1/3 or less).
	/// </summary>
	static int Tower_damage_frame(float hp, float hp_max)
	{
		if (hp * 3 > hp_max * 2) {
			return 2;
		}
		if (hp * 3 > hp_max) {
			return 1;
		}
		return 0;
	}

	public static void Calc_Our_HP(int at, SpriteAni_tower_ally tower)
	{
		Our_HP = Mathf.Max (Our_HP - at, 0);
		tower.ani_state = Tower_damage_frame (Our_HP, Our_HP_max);
	}

	public static void Calc_Enemy_HP(int at, SpriteAni_tower_enemy tower)
	{
		Enemy_HP = Mathf.Max (Enemy_HP - at, 0);
		tower.ani_state = Tower_damage_frame (Enemy_HP, Enemy_HP_max);
	}

	//=======================================
	// hero skills and mana
	//=======================================
	// hero_skill_level indices, in the order of the skill board (0 is the magic ball)
	const int C_HS_MOVE_SPEED_I = 1;
	const int C_HS_WISH_BRESS_I = 2;
	const int C_HS_CP_BALL_I = 3;
	const int C_HS_SKILL_FOCUS_I = 4;
	const int C_HS_FIRE_BREATH_I = 5;
	const int C_HS_WATER_BLESS_I = 6;
	const int C_HS_WIND_SPIRIT_I = 7;
	const int C_HS_GROUND_ANGRY_I = 8;

	public static float cur_skill_mana;
	public static float cur_skill_mana_delta_f;	// mana per second
	public static float max_skill_mana = 200f;
	// mana added by a word's grade: miss, bad, good, awesome
	static int[] c_skill_mana_add_by_grade = new int[]{0, 5, 10, 20};

	/// <summary>
	/// Mana each skill costs now (fire, water, wind, earth); set from the tables below by level
	/// when the hero appears.
	/// </summary>
	public static float[] hero_skill_mana_need = new float[]{100f, 120f, 110f, 140f};
	public static float[] hero_skill_mana_need_1_fire = new float[20]{
		100, 98, 96, 94, 92, 90, 88, 86, 84, 82, 80, 78, 76, 74, 72, 70, 67, 64, 62, 60
	};
	public static float[] hero_skill_mana_need_2_water = new float[20]{
		120, 118, 116, 113, 110, 108, 106, 103, 100, 98, 96, 93, 90, 88, 86, 83, 80, 77, 74, 70
	};
	public static float[] hero_skill_mana_need_3_wind = new float[20]{
		110, 108, 106, 104, 102, 100, 97, 94, 92, 90, 88, 85, 82, 80, 77, 74, 71, 68, 66, 65
	};
	public static float[] hero_skill_mana_need_4_ground = new float[20]{
		140, 137, 134, 131, 128, 125, 122, 119, 116, 113, 110, 106, 102, 98, 94, 90, 87, 84, 82, 80
	};

	/// <summary>
	/// Hit area of each skill effect while it is live (fire, water, wind, earth). The effects
	/// write the rects in place and raise the flags.
	/// </summary>
	public static Rect[] skill_check_hit_r = new Rect[4];
	public static bool[] skill_check_hit_r_b = new bool[4];

	public static int hero_display_respawn_time_n;

	public static void Calc_SkillManaPoint_bytime()
	{
		cur_skill_mana = Mathf.Min (cur_skill_mana + cur_skill_mana_delta_f * Time.deltaTime, max_skill_mana);
	}

	public static void Calc_SkillManaPoint_add(int grade)
	{
		cur_skill_mana = Mathf.Min (cur_skill_mana + c_skill_mana_add_by_grade [grade], max_skill_mana);
	}

	public static bool Skill_IsEnable_Use(int i)
	{
		return (cur_skill_mana >= hero_skill_mana_need [i]);
	}

	public static void Skill_Use_Point(int i)
	{
		cur_skill_mana = Mathf.Max (cur_skill_mana - hero_skill_mana_need [i], 0);
	}

	// levels 0..19
	public static int Hero_Skill_Lv_move_speed()	{ return hero_skill_level [C_HS_MOVE_SPEED_I]; }
	public static int Hero_Skill_Lv_wish_bress()	{ return hero_skill_level [C_HS_WISH_BRESS_I]; }
	public static int Hero_Skill_Lv_cp_ball()		{ return hero_skill_level [C_HS_CP_BALL_I]; }
	public static int Hero_Skill_Lv_skill_focus()	{ return hero_skill_level [C_HS_SKILL_FOCUS_I]; }
	public static int Hero_Skill_Lv_fire_breath()	{ return hero_skill_level [C_HS_FIRE_BREATH_I]; }
	public static int Hero_Skill_Lv_water_bless()	{ return hero_skill_level [C_HS_WATER_BLESS_I]; }
	public static int Hero_Skill_Lv_wind_spirit()	{ return hero_skill_level [C_HS_WIND_SPIRIT_I]; }
	public static int Hero_Skill_Lv_ground_angry()	{ return hero_skill_level [C_HS_GROUND_ANGRY_I]; }

	//=======================================
	// word and sentence timers (counted down by the battle)
	//=======================================
	/// <summary>
	/// Seconds for a spell word. 18 or more left is awesome, 12 or more good, less bad, 0 a miss.
	/// </summary>
	public static int height_counter;
	public static float height_counter_max = 24f;
	/// <summary>
	/// Ticks (2 s each, or wrong number keys) for a skill sentence.
	/// </summary>
	public static int height_skill_counter;
	public static float height_skill_counter_max = 12f;

	public static void Reset_WordSpell_Timer()
	{
		height_counter = (int)height_counter_max;
		word_insert_enable_b = false;
		word_insert_delay_f = 0;
	}

	public static void Reset_WordSentence_Timer()
	{
		height_skill_counter = (int)height_skill_counter_max;
	}
}

/*
 * Runs one battle stage. Each frame, Update hands control to the handler for game_state (ready,
 * gaming, pause, result, option or popup). When a handler has asked for another state through
 * game_state_r, ResourceManagement swaps the menus and game_state catches up. During play,
 * Update_game turns touches, and web key presses converted into fake touches, into button,
 * spelling-pan and skill-pan actions. It then runs the pairwise ally-versus-monster AI, inserts
 * queued units and scheduled monsters, moves pooled particles and ticks the typing timers. Units
 * live in fixed 50-slot arrays where a null entry marks a free slot, and ally slot 0 is kept for
 * the hero.
 */
using UnityEngine;


public class Main_Game : Main_Base {
	/// <summary>
	/// Stage index copied from c.stage in Awake; it selects the c_enemy_HP entry and the
	/// c.stage_table rows, and the debug line shows it as stage+1.
	/// </summary>
	int stage;
	/// <summary>
	/// Group of stages this stage falls in (stage / c.C_STAGE_GROUP_STAGE_CNT); WordPan_set_ready
	/// uses it to pick the letter-shuffle chance.
	/// </summary>
	int stage_group_i;
	
	/// <summary>
	/// Two ready-screen sprites: the panel at index 0 and the ready animation at index 1.
	/// ResourceManagement destroys both when the game leaves the reset state.
	/// </summary>
	const int C_GAME_MENU_MAX = 2;
	const int C_GM_READY_PAN_I = 0;
	const int C_GM_READY_I = 1;
	GameObject[] menu_obj = new GameObject[C_GAME_MENU_MAX];
	SpriteAni_UI_result[] menu_sp = new SpriteAni_UI_result[C_GAME_MENU_MAX];
	/// <summary>
	/// -1 matches none of the state constants, so on the first Update it differs from game_state_r
	/// (0, reset) and the change branch runs once before the ready screen takes over.
	/// </summary>
	int game_state = -1;
	/// <summary>
	/// Set when the hero dies or the player gives up; it turns off new_record_b[0] and withholds
	/// the ten-percent bonuses in SetState_StageClear.
	/// </summary>
	bool hero_was_died_b;
	/// <summary>
	/// Latch set by SetState_Result, so only the first of SetState_GameOver or SetState_StageClear
	/// in a stage has any effect.
	/// </summary>
	bool aleady_state_result_b;
	/// <summary>
	/// State requested by handlers; Update applies it only after the current state's handler has
	/// run for this frame.
	/// </summary>
	int game_state_r; //0:reset, 1:gaming, 2:pause, 3:result
	const int GAME_STATE_RESET = 0;
	const int GAME_STATE_GAMING = 1;
	const int GAME_STATE_PAUSE = 2;
	const int GAME_STATE_RESULT = 3;
	const int GAME_STATE_OPTION = 4;
	const int GAME_STATE_POPUP = 5;
	/// <summary>
	/// Touch codes match the values stored in multi_touch_n; ProcessTouch acts only on down (1) and
	/// up (2).
	/// </summary>
	const int TOUCH_CH0_I = 0;
	const int TOUCH_CODE_DOWN = 1;
	const int TOUCH_CODE_UP = 2;
	/// <summary>
	/// Set only by Run_GiveUp, so that SetState_GameOver skips the lose-time exp, score, gold and
	/// castle updates.
	/// </summary>
	bool giveup_use_b;
	
	Menu_Option option_menu;
	Menu_Pause	pause_menu;
	Menu_Result	result_menu;
	Menu_Tutorial tutorial_menu;
	/// <summary>
	/// True for a player with no castle wins; it blocks unit creation and monster spawning and
	/// gates several touch handlers on the tutorial scene.
	/// </summary>
	bool		tutorial_b;

	const int C_TOWER_MAX = 2; //our + mon
	GameObject[] tower_obj = new GameObject[C_TOWER_MAX];
	SpriteAni_tower_ally tower_our_sp;
	SpriteAni_tower_enemy tower_enemy_sp;
	
	/// <summary>
	/// Bullet pool of 40 slots; a null entry in bullets_obj is a free slot.
	/// </summary>
	const int C_BULLETS_MAX = 40;
	GameObject[] bullets_obj = new GameObject[C_BULLETS_MAX];
	SpriteAni_ef_bullets[] bullets_sp = new SpriteAni_ef_bullets[C_BULLETS_MAX];
	/// <summary>
	/// Highest slot that may hold a live bullet, so the hit and arrival loops scan only
	/// 0..bullets_end_i instead of the whole pool.
	/// </summary>
	int	bullets_end_i;
	
	//hero
	int 		hero_magicball_cnt = 1;
	/// <summary>
	/// Four magic balls are pooled, but only the first hero_magicball_cnt (1 as set here) are shot,
	/// counted down and scanned for hits.
	/// </summary>
	const int	C_HERO_MAGICBALL_MAX = 4;
	/// <summary>
	/// A ground monster is in magic-ball range when its x lies from 250 to 480 units ahead of the
	/// hero's x (see Our_AI_vs_walk_stand_hero_IsEye).
	/// </summary>
	int			hero_magicball_eye_range_dsx = 480;
	int			hero_magicball_eye_range_dsx_min = 250;
	bool		Our_hero_wake_up_b;
	GameObject	hero_book_obj;
	SpriteAni_skill_book hero_book_sp;
	GameObject[] hero_magicball_obj = new GameObject[C_HERO_MAGICBALL_MAX];
	SpriteAni_ef_magicball[] hero_magicball_sp = new SpriteAni_ef_magicball[C_HERO_MAGICBALL_MAX];
	Rect[]		hero_magicball_damage_r = new Rect[C_HERO_MAGICBALL_MAX];
	/// <summary>
	/// Per-ball one-shot arming. Our_Hero_update_magicball_fly sets it on a damage frame, and
	/// Mon_AI_stand_everyframe clears it after the pass in which that ball hit.
	/// </summary>
	bool[]		hero_magicball_damage_r_enable_oneshot_b  = new bool[C_HERO_MAGICBALL_MAX];
	bool[]		hero_magicball_damage_hit_b = new bool[C_HERO_MAGICBALL_MAX];
	/// <summary>
	/// Time left in each ball's damage window. It is loaded with the ball's FrameDelayTime and
	/// lowered by cur_deltatime every frame, so a hit needs a value above 0.
	/// </summary>
	float[]		hero_magicball_damage_f = new float[C_HERO_MAGICBALL_MAX];
	/// <summary>
	/// Base attack of a ball; Mon_AI_stand_everyframe_ea hands 3 × 8 − df to c.MinL with 1, e.g. 24
	/// − 10 = 14 against df 10.
	/// </summary>
	float		hero_magicball_damage_at = 8f;
	/// <summary>
	/// Row i belongs to ball i and holds {distance_cnt, power}, which
	/// Our_Hero_update_magicball_shoot copies into the ball when it is fired.
	/// </summary>
	int[][]		c_hero_magicball_distance_cnt_power = new int[][]{
		new int[]{20, 50},
		new int[]{20, 100},
		new int[]{15, 100},
		new int[]{10, 100}
	};
	const int C_SKILL_N = 4;
	/// <summary>
	/// Current strength of the four skills. Our_insert refills it from the four tables below, using
	/// the hero's skill levels, each time the hero enters.
	/// </summary>
	int[] skill_damage_at = new int[C_SKILL_N]{1, 1, 1, 1};
	/// <summary>
	/// Fire damage per overlapping frame, indexed by c.Hero_Skill_Lv_fire_breath(); 20 entries, so
	/// valid levels are 0–19.
	/// </summary>
	int[] c_skill_damage_at_1_fire = new int[20]{
		8, 10, 12, 14, 16, 18, 20, 22, 24, 26, 28, 30, 32, 34, 38, 40, 50, 60, 80, 110
	};
	/// <summary>
	/// Heal per second for the water skill, indexed by c.Hero_Skill_Lv_water_bless(). When
	/// c.Hero_Skill_Is_LevelMax(6) is true, Our_AI_stand_everyframe_ea_heal sets HP straight to
	/// hp_max instead.
	/// </summary>
	int[] c_skill_damage_at_2_water = new int[20]{
		20, 22, 24, 26, 28, 31, 34, 37, 40, 43, 48, 52, 56, 60, 64, 70, 80, 90, 100, 0
	};
	/// <summary>
	/// Attack bonus added to at_org for allies standing inside the wind skill area, indexed by
	/// c.Hero_Skill_Lv_wind_spirit().
	/// </summary>
	int[] c_skill_damage_at_3_wind = new int[20]{
		8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 20, 22, 24, 26, 28, 32, 36, 40, 44
	};
	/// <summary>
	/// Earth damage, multiplied by cur_deltatime so it acts per second, indexed by
	/// c.Hero_Skill_Lv_ground_angry(); the same area also slows monsters to a third of their speed.
	/// </summary>
	int[] c_skill_damage_at_4_earth = new int[20]{
		20, 22, 24, 26, 28, 30, 34, 38, 42, 46, 50, 58, 66, 74, 82, 90, 100, 110, 120, 150
	};
	/// <summary>
	/// Three spawn effects reused in turn: regen_prefab_i advances 0, 1, 2, 0 with each insert.
	/// </summary>
	const int C_REGEN_MAX = 3;
	GameObject[] regen_obj = new GameObject[C_REGEN_MAX];
	GameObject[] regen_pan_obj = new GameObject[C_REGEN_MAX];
	SpriteAni_ef_reload_pan[] regen_pan_sp = new SpriteAni_ef_reload_pan[C_REGEN_MAX];
	SpriteAni_ef_reload[] regen_sp = new SpriteAni_ef_reload[C_REGEN_MAX];
	int		regen_prefab_i;
	
	/// <summary>
	/// Ring of 10 hit particles. hit_prefab_i is the next slot to take, and last_particle_x/y hold
	/// the first particle's last position so Particle_Hit_IsCycled can detect when the emitter
	/// restarts.
	/// </summary>
	const int C_PARTICLE_HIT_MAX = 10;
	GameObject[] hit_prefab = new GameObject[C_PARTICLE_HIT_MAX];
	float[] hit_prefab_distnace_x = new float[C_PARTICLE_HIT_MAX];
	float[] hit_prefab_distnace_y = new float[C_PARTICLE_HIT_MAX];
	float[] last_particle_x = new float[C_PARTICLE_HIT_MAX];
	float[] last_particle_y = new float[C_PARTICLE_HIT_MAX];
	int		hit_prefab_i;
	
	/// <summary>
	/// Ring of 20 heal particles. A healed ally keeps the slot it first took, and
	/// heal_particle_time_f keeps the particle visible for one second after the last refresh.
	/// </summary>
	const int C_PARTICLE_HEAL_MAX = 20;
	GameObject[] heal_prefab = new GameObject[C_PARTICLE_HEAL_MAX];
	float[] heal_particle_time_f = new float[C_PARTICLE_HEAL_MAX];
	int		heal_prefab_i;
	
	/// <summary>
	/// Ring of 20 wind particles, kept alive like the heal ring; wind_particle_sp_i records the
	/// ally slot each one was inserted for.
	/// </summary>
	const int C_PARTICLE_WIND_MAX = 20;
	GameObject[] wind_prefab = new GameObject[C_PARTICLE_WIND_MAX];
	float[] wind_particle_time_f = new float[C_PARTICLE_WIND_MAX];
	int[] wind_particle_sp_i = new int[C_PARTICLE_WIND_MAX];
	int		wind_prefab_i;
	
	/// <summary>
	/// Map-drag state. dx is this frame's mouse x change, dx_max the velocity that keeps scrolling
	/// after release, dx_ea the per-frame decay and dx_lastflow_n the last non-zero dx, used to
	/// spot a change of direction.
	/// </summary>
	Vector3 last_Touch_drag_pos;
	float dx_max;
	float dx;
	float dx_ea;
	int dx_lastflow_n;
	

	//table view
	int stage_table_i;
	/// <summary>
	/// mon_group_i is the position inside the current monster group. mon_group_inserting_b chooses
	/// between waiting out a stage-table row and spawning its group; the two delays time those
	/// phases.
	/// </summary>
	int mon_group_i;
	bool mon_group_inserting_b;
	float stage_table_delay_f;
	float mon_group_inserting_delay_f;
	
	/// <summary>
	/// Enemy castle HP by stage index; 40 entries, so stage must be 0–39.
	/// </summary>
	int[] c_enemy_HP = new int[40]{
		100, 110, 120, 130, 140, 150, 160, 170, 180, 190,
		200, 220, 240, 260, 280, 300, 320, 340, 360, 380,
		400, 430, 460, 490, 520, 550, 580, 610, 640, 670,
		700, 800, 900, 1000, 1100, 1300, 1500, 1800, 2400, 3000
	};

	//our mon
	const int C_OUR_OBJ_MAX = 50;
	/// <summary>
	/// Both sides use 50 slots. Each unit slot also owns a pooled map point, HP bar background and
	/// HP bar, created once in Our_resets and Mon_resets.
	/// </summary>
	const int C_MON_OBJ_MAX = 50;
	GameObject[] our_obj = new GameObject[C_OUR_OBJ_MAX];
	GameObject[] mon_obj = new GameObject[C_MON_OBJ_MAX];
	GameObject[] our_map_point_obj = new GameObject[C_OUR_OBJ_MAX];
	GameObject[] mon_map_point_obj = new GameObject[C_MON_OBJ_MAX];
	GameObject[] our_hp_bg_obj = new GameObject[C_OUR_OBJ_MAX];
	GameObject[] mon_hp_bg_obj = new GameObject[C_MON_OBJ_MAX];
	GameObject[] our_hp_obj = new GameObject[C_OUR_OBJ_MAX];
	GameObject[] mon_hp_obj = new GameObject[C_MON_OBJ_MAX];
	/// <summary>
	/// Upper bounds of the unit loops, set to the array sizes and not changed anywhere in this
	/// class.
	/// </summary>
	int		our_cnt_max = C_OUR_OBJ_MAX;
	int		mon_cnt_max = C_MON_OBJ_MAX;
	
	int[][]	c_our_cnt_max_by_hero_lv = new int[][]{
		new int[]{15, 0},
		new int[]{20, 6},
		new int[]{30, 18},
		new int[]{40, 38},
		new int[]{50, 48}
	};
	int[][]	c_mon_cnt_max_by_hero_lv = new int[][]{
		new int[]{20, 0},
		new int[]{20, 2}
	};

	/// <summary>
	/// Liveness flags parallel to our_sp and mon_sp. The target checks read them before indexing
	/// the sprite array, and the destroy methods clear them together with the slot.
	/// </summary>
	bool	[] our_sp_b = new bool[C_OUR_OBJ_MAX];
	bool 	[] mon_sp_b = new bool[C_MON_OBJ_MAX];
	SpriteAni_mon[] our_sp = new SpriteAni_mon[C_OUR_OBJ_MAX];
	SpriteAni_mon[] mon_sp = new SpriteAni_mon[C_MON_OBJ_MAX];
	SpriteAni_UI_point[] our_map_point_sp = new SpriteAni_UI_point[C_OUR_OBJ_MAX];
	SpriteAni_UI_point[] mon_map_point_sp = new SpriteAni_UI_point[C_MON_OBJ_MAX];
	SpriteAni_hp_bar_bg[] our_hp_bg_sp = new SpriteAni_hp_bar_bg[C_OUR_OBJ_MAX];
	SpriteAni_hp_bar_bg[] mon_hp_bg_sp = new SpriteAni_hp_bar_bg[C_MON_OBJ_MAX];
	SpriteAni_hp_bar_our[] our_hp_sp = new SpriteAni_hp_bar_our[C_OUR_OBJ_MAX];
	SpriteAni_hp_bar_mon[] mon_hp_sp = new SpriteAni_hp_bar_mon[C_MON_OBJ_MAX];
	
	/// <summary>
	/// The ally and monster being evaluated by Our_AI_vs. Their slot numbers are kept in cur_our_i
	/// and cur_mon_i, because cur_our can be swapped temporarily during a monster hit.
	/// </summary>
	SpriteAni_mon cur_our;
	SpriteAni_mon cur_mon;
	/// <summary>
	/// Signed HP change from the latest hit or heal (negative for damage); HitEffect_view_hp passes
	/// it to the HP bar background.
	/// </summary>
	int last_damage;
	float damage_f;
	int cur_our_i;
	int cur_mon_i;
	int mon_insert_type_n;
	int our_insert_type_n;
	int our_cnt;
	/// <summary>
	/// Set by a creator button or by the hero wake-up, and consumed in Update_game after the AI
	/// pass, so at most one insert happens per frame.
	/// </summary>
	bool Our_insert_ready_b;
	/// <summary>
	/// Creator button that queued the pending unit, so Our_insert can flash that button if the
	/// insert fails.
	/// </summary>
	int last_cpbtn_click_i;
	int mon_cnt;

	//=======================================
	//user setting
	//=======================================	

	int user_unit_creater_cnt = 1; //max 6.
	/// <summary>
	/// Both counts come from the hero level in User_create; the creator-button loops and the
	/// skill-card loops cover only this many entries.
	/// </summary>
	int hero_skill_cnt = 1; //max 4.  
	//=======================================

	int[] c_user_init_creator_point = new int[20]{
		100, 120, 140, 160, 180, 200, 220, 240, 260, 280,
		300, 320, 340, 360, 380, 400, 420, 440, 460, 500
	};
	/// <summary>
	/// Copied to c.cur_cp_delta_f by cp_ball level when the hero enters; 0.1 at level 0 up to 3.0
	/// at level 19.
	/// </summary>
	float[] c_cur_cp_delta = new float[20]{
		0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1.0f,
		1.2f, 1.4f, 1.6f, 1.8f, 2.0f, 2.2f, 2.4f, 2.6f, 2.8f, 3.0f
	};	
	/// <summary>
	/// Ally castle HP by hero level (indices 0–99); User_create writes the entry to c.Our_HP_max.
	/// E.g. level 55 gives 700.
	/// </summary>
	int[] c_user_HP = new int[100]{
		100, 110, 120, 130, 140, 150, 160, 170, 180, 190,
		200, 210, 220, 230, 240, 250, 260, 270, 280, 290,
		300, 310, 320, 330, 340, 350, 360, 370, 380, 390,
		400, 410, 420, 430, 440, 450, 460, 470, 480, 490,
		500, 510, 520, 530, 540, 550, 560, 570, 580, 590,
		600, 620, 640, 660, 680, 700, 720, 740, 760, 780,
		800, 820, 840, 860, 880, 900, 920, 940, 960, 980,
		1000, 1010, 1020, 1030, 1040, 1050, 1060, 1070, 1080, 1090,
		1100, 1110, 1120, 1130, 1140, 1150, 1160, 1170, 1180, 1190,
		1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200, 1200
	};
	/// <summary>
	/// Passed with the hero's move-speed level to c.GetAscCnt; the result becomes the hero's
	/// speed_f in Our_insert.
	/// </summary>
	int[][] c_user_speed_by_hero_lv = new int[][]{
		new int[]{100, 0},
		new int[]{110, 3},
		new int[]{136, 9}		
	};
	/// <summary>
	/// Seconds a dead hero waits before returning, by wish_bress level: 30 at level 0 and 10 at
	/// level 19.
	/// </summary>
	int[] c_user_regen_time = new int[20]{
		30, 29, 28, 27, 26, 25, 24, 23, 22, 21,
		20, 19, 18, 17, 16, 15, 14, 13, 12, 10
	};
	
	//hero
	const int	c_user_exp_level_max = 10;
	/// <summary>
	/// Frame delays in seconds. The hero's walk delay shrinks by 0.0015 per move-speed level, e.g.
	/// level 10 gives 0.06 − 0.015 = 0.045.
	/// </summary>
	const float	c_hero_stand_framedelaytime_f = 0.2f;
	const float	c_walk_framedelaytime_slow_f = 0.06f;
	const float	c_walk_framedelaytime_fast_f = 0.03f;
	/// <summary>
	/// Unit type 3 is the hero and loads prefab char_4. The hero always occupies ally slot 0, which
	/// Our_getNull_i never hands out.
	/// </summary>
	const int	C_UNIT_HERO_I = 3;
	const int	C_OUR_OBJ_SP_HERO_I = 0;
	/// <summary>
	/// Respawn wait in seconds; 28 until the first insert replaces it with the c_user_regen_time
	/// entry.
	/// </summary>
	float	hero_restart_wake_f = 28f;
	/// <summary>
	/// Seconds the hero has been missing. Our_Hero_die_reset clears it and Our_Hero_update adds
	/// cur_deltatime while ally slot 0 is empty.
	/// </summary>
	float	hero_restart_f;
	float	last_hero_faryattack_dsx;
	float	last_hero_faryattack_dsy;
	/// <summary>
	/// True for the current hero attack when it is a magic-ball shot; last_hero_faryattack_dsx/dsy
	/// hold the target position taken at that moment.
	/// </summary>
	bool	hero_at_farway_magicball_b;
	/// <summary>
	/// HP per second the living hero regains, by wish_bress level; it is stored in
	/// hero_recharge_hp_f.
	/// </summary>
	float[] c_hero_recharge_hp = new float[20]{
		1.0f, 1.2f, 1.4f, 1.6f, 1.8f, 2.0f, 2.2f, 2.4f, 2.6f, 2.8f,
		3.0f, 3.2f, 3.4f, 3.6f, 3.8f, 4.0f, 4.4f, 4.8f, 5.4f, 6.0f
	};

	//hero skill
	float	hero_recharge_hp_f = 2f;
	/// <summary>
	/// Copied to c.cur_skill_mana_delta_f by skill_focus level when the hero enters.
	/// </summary>
	int[] c_cur_skill_mana_delta = new int[20]{
		5, 6, 7, 8, 9, 10, 11, 12, 13, 14,
		15, 16, 17, 18, 20, 22, 24, 26, 28, 30
	};
	
	//ui
	const int	C_CP_NUM_MAX = 3;
	/// <summary>
	/// Three digit sprites for the creator points, hundreds first; UI_SetCP_Num sets them.
	/// </summary>
	GameObject[] ui_num_cp = new GameObject[C_CP_NUM_MAX];
	SpriteAni_Pan_num[] ui_num_cp_sp = new SpriteAni_Pan_num[C_CP_NUM_MAX];
	POSITION ui_num_cp_p = default(POSITION);
	
	//ui word
	const int C_BALLON_TEXT_MAX = 19;
	/// <summary>
	/// Letter sprites for the speech balloon; UI_Set_BallonTxt uses one per letter of word_s, by
	/// position.
	/// </summary>
	GameObject[] ui_ballon_txt_obj = new GameObject[C_BALLON_TEXT_MAX];
	SpriteAni_Pan_ballon_txt[] ui_ballon_txt_sp = new SpriteAni_Pan_ballon_txt[C_BALLON_TEXT_MAX];
	POSITION ui_ballon_txt_p = default(POSITION);
	GameObject ui_ballon_txt_kor_obj;
	TextMesh ui_ballon_txt_kor_tm;
	/// <summary>
	/// Letter spacing and scale by word length: up to 9 letters use 40 at 1.25, up to 12 use 30 at
	/// 1, longer words use 20 at 0.5.
	/// </summary>
	int[] word_width = new int[3]{40, 30, 20};
	float[] scale_f = new float[3]{1.25f, 1f, 0.5f };
	
	//grade
	const int 	C_UI_GRADE_OBJ_MAX = 5;
	/// <summary>
	/// Grade sprites are indexed by C_UI_GRADE_MISS_I + n, where n is the grade from
	/// WordPan_ResultEffect (1 to 3) or 0 for a miss. Index 4 is the extra particle shown with
	/// grades 2 and 3.
	/// </summary>
	const int 	C_UI_GRADE_MISS_I = 0;
	const int 	C_UI_GRADE_BAD_I = 1;
	const int 	C_UI_GRADE_GOOD_I = 2;
	const int 	C_UI_GRADE_AWESOME_I = 3;
	const int 	C_UI_GRADE_AWESOME_GOOD_EF_I = 4;

	GameObject[] ui_grade_obj = new GameObject[C_UI_GRADE_OBJ_MAX];
	SpriteAni[] ui_grade_sp = new SpriteAni[C_UI_GRADE_OBJ_MAX];
	/// <summary>
	/// word_typing_b is true while a spelling challenge is open. word_effecting_b stays true until
	/// the grade animation last_word_effect_n finishes, and ballon_display_b gates the balloon
	/// layout.
	/// </summary>
	bool word_typing_b;
	bool word_effecting_b;
	int last_word_effect_n;
	bool ballon_display_b;
		
	/// <summary>
	/// Slots of ui_obj. Creator buttons occupy 8–13, their shadows 14–19 and their idle markers
	/// 28–33, one of each per creator.
	/// </summary>
	const int C_UI_OBJ_MAX = 35;
	const int C_UI_ARROW_LEFT_I = 5;
	const int C_UI_ARROW_RIGHT_I = 6;
	const int C_UI_PAUSE_BTN_I = 7;
	const int C_UI_OUR_CREATOR_BTN_1_I = 8;
	const int C_UI_OUR_CREATOR_BTN_SHADOW_1_I = 14;
	const int C_UI_OUR_CREATOR_BTN_STAY_1_I = 28;
	const int C_UI_TXTBOX_I = 20;
	const int C_UI_MAGICBOX_I = 21;
	const int C_UI_RESPAWN_I = 34;

	GameObject[] ui_obj = new GameObject[C_UI_OBJ_MAX];
	SpriteAni_UI[] ui_sp = new SpriteAni_UI[C_UI_OBJ_MAX];

	/// <summary>
	/// Skill-pan sprites: three background pieces (0–2), the card-click highlight (3), the question
	/// box (4) and four cards starting at 5.
	/// </summary>
	const int C_UI2_OBJ_MAX = 9;
	const int C_CARD_OBJ_MAX = C_SKILL_N;
	const int C_UI2_PAN_LEFT_I = 0;
	const int C_UI2_PAN_RIGHT_I = 1;
	const int C_UI2_PAN_MEDIUM_I = 2;
	const int C_UI2_CARD_CLICK_I = 3;
	const int C_UI2_ASKBOX_I = 4;
	const int C_UI2_CARD_FRONT_I = 5;
	GameObject[] ui2_obj = new GameObject[C_UI2_OBJ_MAX];
	SpriteAni_UI2[] ui2_sp = new SpriteAni_UI2[C_UI2_OBJ_MAX];

	//skill
	const float c_hero_skill_pan_width = 544f;
	/// <summary>
	/// skill_effect_n is the last skill cast. view_skill_pan_b is true while the skill pan is open,
	/// which also blocks map scrolling and arrow and book presses.
	/// </summary>
	int skill_effect_n;
	bool view_skill_pan_b;
	float hero_skill_pan_width;
	bool last_skill_typing_shortkey_b; //using 1,2,3,4 shortkey to typing skill.(not card_text clicked)
	
	const int C_SKILL_1_FIRE  = 0;
	const int C_SKILL_2_WATER = 1;
	const int C_SKILL_3_WIND  = 2;
	const int C_SKILL_4_EARTH = 3;

	const int 	C_SKILL_TXT_MAX = 2;
	/// <summary>
	/// Number of lines (1 or 2) the Korean and English sentence texts were split into; the
	/// positioning loops in Skill_set use them.
	/// </summary>
	int skill_txt_kor_cur_cnt = 1;
	int skill_txt_eng_cur_cnt = 1;
	GameObject[] skill_txt_kor_obj = new GameObject[C_SKILL_TXT_MAX];
	GameObject[] skill_txt_eng_obj = new GameObject[C_SKILL_TXT_MAX];
	GameObject[] skill_txt_eng_typed_obj = new GameObject[C_SKILL_TXT_MAX];
	TextMesh[] skill_txt_eng_tm = new TextMesh[C_SKILL_TXT_MAX];
	TextMesh[] skill_txt_eng_typed_tm = new TextMesh[C_SKILL_TXT_MAX];
	TextMesh[] skill_txt_kor_tm = new TextMesh[C_SKILL_TXT_MAX];
	/// <summary>
	/// True once every word of the sentence is typed and the cards have been turned; only then are
	/// card taps and card keys accepted.
	/// </summary>
	bool skill_select_card_ready_b;

	const int C_PAN_SKILL_OBJ_MAX = 4;
	/// <summary>
	/// Four bottom word pans of the skill pan. Pan i shows the sentence word
	/// word_skill.word_que[i], and pans are refilled or hidden as words are typed.
	/// </summary>
	GameObject[] pan_skill_obj  = new GameObject[C_PAN_SKILL_OBJ_MAX];
	GameObject[] pan_skill_guage_obj = new GameObject[C_PAN_SKILL_OBJ_MAX];
	GameObject[] pan_skill_txt_obj = new GameObject[C_PAN_SKILL_OBJ_MAX];
	SpriteAni_UI2[] pan_skill_sp = new SpriteAni_UI2[C_PAN_SKILL_OBJ_MAX];
	SpriteAni_UI2[] pan_skill_guage_sp = new SpriteAni_UI2[C_PAN_SKILL_OBJ_MAX];
	TextMesh[] pan_skill_txt_tm = new TextMesh[C_PAN_SKILL_OBJ_MAX];
	Word word = new Word();
	Word_sentence word_skill = new Word_sentence();
	
	const int C_PAN_OBJ_MAX = 8;
	/// <summary>
	/// Up to 8 letter pans are shown at once. English sentences longer than 36 characters are split
	/// at the last space within the first 36.
	/// </summary>
	const int C_ENG_SEPERATE_MAXLEN = 36;
	/// <summary>
	/// pan_word_cnt is the word's length, pan_word_display_cnt the number of pans used (at most 8)
	/// and pan_left_cnt the letters still waiting for a pan.
	/// </summary>
	int pan_word_display_cnt;
	int pan_word_cnt;
	int pan_left_cnt;
	GameObject[] pan_obj  = new GameObject[C_PAN_OBJ_MAX];
	GameObject[] pan_guage_obj = new GameObject[C_PAN_OBJ_MAX];
	GameObject[] pan_txt_obj = new GameObject[C_PAN_OBJ_MAX];
	SpriteAni_UI[] pan_sp = new SpriteAni_UI[C_PAN_OBJ_MAX];
	SpriteAni_UI[] pan_guage_sp = new SpriteAni_UI[C_PAN_OBJ_MAX];
	SpriteAni_Pan_text[] pan_txt_sp = new SpriteAni_Pan_text[C_PAN_OBJ_MAX];
	string word_s;
	string word_sentense_s;
	/// <summary>
	/// Chance-based flag set in WordPan_set_ready; when true, and outside the tutorial, the
	/// displayed letters are swapped into random pans.
	/// </summary>
	bool word_shuffle_b = true;
	//=======================================================================================




	//=======================================
	void ProcessTouch_ScrollMap_m ()
	{
		// A first touch below y 232 never scrolls the map, and the drag state is left untouched
		// for that frame.
		if (multi_last_mp [0].y < 232f) {
			return;
		}

		Vector3 mp = Input.mousePosition;

		// dx_ea is the coast decay, 100 units per second of frame time, e.g. 1.6 at a
		// cur_deltatime of 0.016.
		dx = mp.x - last_Touch_drag_pos.x;
		dx_ea = cur_deltatime * 100f;

		// With no movement the stored velocity coasts down. Above 5 it loses dx_ea each frame;
		// otherwise it halves until it falls under 1 and snaps to 0 (3 → 1.5 → 0.75 → 0).
		if (dx == 0f) {
			if (Mathf.Abs (dx_max) > 5f) {
				dx_max += (dx_max > 0) ? -dx_ea : dx_ea;
			} else {
				dx_max /= 2f;
				if (Mathf.Abs (dx_max) < 1f) {
					dx_max = 0f;
				}
			}
		}

		// A faster drag replaces the stored velocity, so the scroll keeps the quickest recent
		// movement.
		if (Mathf.Abs (dx) > Mathf.Abs (dx_max)) {
			dx_max = dx;
		}
		// Scroll easing grows with the velocity; a velocity of 10 gives an easing speed of 200.
		c.bg_distance_x_ea = Mathf.Abs (dx_max) * 20f;

		// The background target moves opposite to the drag, so the map follows the finger.
		c.bg_distance_to_x -= dx_max;
		// A drag that reverses direction stops the background. If the touch is also moving, the
		// velocity is dropped so the new direction starts from zero.
		if (dx != 0) {
			if (c.IsDiffSig (dx, dx_lastflow_n)) {
				c.BgStop ();
				if (Touch_Is_Move (0)) {
					dx_max = 0f;
				}
			}
			// Only the sign of this stored value matters, in the c.IsDiffSig test on the next
			// moving frame.
			dx_lastflow_n = (int)dx;
		}
		
		// Becomes the reference point for next frame's dx.
		last_Touch_drag_pos = mp;
	}
	
	
	
	
	/// <summary>
	/// Scrolling continues while the first touch is down or while any coasting velocity is left.
	/// </summary>
	bool ProcessTouch_ScrollMap_IsScrolling ()
	{
		if (Touch_Is_Dn (0) || dx_max != 0f) {
			return true;
		} else {
			return false;
		}
	}
	
	
	/// <summary>
	/// Zeroing the velocity ends coasting once the touch is up; arrow presses and the book use it
	/// so the camera move they start is not overridden.
	/// </summary>
	void ProcessTouch_ScrollMap_IsScrolling_reset ()
	{
		dx_max = 0f;
	
	}
	
	void ProcessTouch_ScrollMap ()
	{
		// Map scrolling is skipped while a word or the skill pan is open or an arrow is held,
		// because those own the touch.
		if (word_typing_b || view_skill_pan_b || ProcessTouch_Arrow_IsPress()) {
			return;
		}
		
		// A new press clears the old velocity and direction, anchors the drag at the press point
		// and halts the background.
		if (Input.GetMouseButtonDown (0)) {
			dx_max = 0f;
			dx_lastflow_n = 0;
			last_Touch_drag_pos = Input.mousePosition;
			c.BgStop ();
		}
		
		if (ProcessTouch_ScrollMap_IsScrolling ()) {
			ProcessTouch_ScrollMap_m ();
		}
	}
	
	/// <summary>
	/// An arrow counts as held while its sprite is on frame 0, the frame ProcessTouch_Arrow_dn
	/// sets. Held arrows also suspend the hero's automatic walking in the AI.
	/// </summary>
	bool ProcessTouch_Arrow_IsPress ()
	{
		return (ProcessTouch_Arrow_IsPress_Right () || ProcessTouch_Arrow_IsPress_Left ());
	}
	bool ProcessTouch_Arrow_IsPress_Right ()
	{
		return (ui_sp [C_UI_ARROW_RIGHT_I].ani_i == 0);
	}
	
	bool ProcessTouch_Arrow_IsPress_Left ()
	{
		return (ui_sp [C_UI_ARROW_LEFT_I].ani_i == 0);
	}
	
	/// <summary>
	/// Brings the hero into view before a manual walk. If the hero is off screen, the camera target
	/// jumps to 300 units left of the hero. The pan speed is then 100 or 600 when the hero passes
	/// the c.BgScroll_Isin_camera_pos test with margin -df or -df-50 (the first test that passes
	/// picks it), and 2000 otherwise.
	/// </summary>
	void ProcessTouch_Arrow_camera (int df)
	{
		float our_hero_dsx = our_sp [0].distance_to_x;
		bool in_screen_b = Our_Hero_Isin_Screen ();

		if (!in_screen_b) {
			// 480 − 180 puts the camera target 300 units left of the hero's target x.
			c.bg_distance_to_x = our_hero_dsx - (480f - 180f);
		}
		
		bool df_scren_b = Our_Hero_Isin_Screen (-df);
		bool df_scren_320_b = Our_Hero_Isin_Screen (-df - 50);
		if (df_scren_320_b) {
			c.bg_distance_x_ea = df_scren_b ? 100 : 600;
		} else {
			c.bg_distance_x_ea = 2000;
		}
	}


	bool ProcessTouch_Arrow_dn (Vector3 last_mp)
	{
		// Clears the magic-ball-sight marker left by IsInEyeArea before the hero is steered by
		// hand.
		IsInEyeArea_last_valid_check_method = 0;

		// Arrows do nothing while the hero is missing or out of HP.
		if (!Our_Hero_IsAlive ()) {
			return false;
		}

		bool b = c.IsValidPointRect (last_mp.x, last_mp.y, ui_sp [C_UI_ARROW_LEFT_I].hit_r);
		if (b) {
			// Frame 0 marks the arrow as held. Clearing the coast keeps a drag from fighting the
			// camera, and the slow walk frame rate is set before the walk starts.
			ui_sp [C_UI_ARROW_LEFT_I].ani_i = 0;
			ProcessTouch_Arrow_camera (0);
			ProcessTouch_ScrollMap_IsScrolling_reset ();
			Our_Hero_Set_basic_frame ();
			our_sp [0].SetAni_walk_left ();
			if(tutorial_b) tutorial_menu.check_require_use_arrow_scene();
			return true;
		}
		
		b = c.IsValidPointRect (last_mp.x, last_mp.y, ui_sp [C_UI_ARROW_RIGHT_I].hit_r);
		if (b) {
			ui_sp [C_UI_ARROW_RIGHT_I].ani_i = 0;
			// The right arrow passes 128, so the on-screen tests use a margin 128 units different
			// from the left arrow's.
			ProcessTouch_Arrow_camera (128);
	
			ProcessTouch_ScrollMap_IsScrolling_reset ();
			Our_Hero_Set_basic_frame ();
			our_sp [0].SetAni_walk_right ();
			if(tutorial_b) tutorial_menu.check_require_use_arrow_scene();
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Shows the pressed pause button; the switch to the pause state waits for the release in
	/// ProcessTouch_PauseBtn_up.
	/// </summary>
	bool ProcessTouch_PauseBtn_dn (Vector3 last_mp)
	{
		bool b = c.IsValidPointRect (last_mp.x, last_mp.y, ui_sp [C_UI_PAUSE_BTN_I].hit_r);
		if (b) {
			ui_sp [C_UI_PAUSE_BTN_I].Update_PauseBtn_by_manual (1);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Hit-tests only the active buttons among the first user_unit_creater_cnt. If a unit is
	/// already queued this frame, or no slot is free (always the case in the tutorial), the button
	/// flashes the refusal effect and no points are spent.
	/// </summary>
	bool ProcessTouch_CPBtn_up (Vector3 last_mp)
	{
		int ui_n = 0;
		for (int i=0; i<user_unit_creater_cnt; i++) {
			ui_n = C_UI_OUR_CREATOR_BTN_1_I + i;
			if (!ui_obj [ui_n].active) {
				continue;
			}
			if (!c.IsValidPointRect (last_mp.x, last_mp.y, ui_sp [ui_n].hit_r)) {
				continue;
			}
			
			if (Our_insert_ready_b || Our_Is_NoSlot()) {
				cp_effect_max_so_cant_create (i);
				return false;
			} else {
				return ProcessTouch_CPBtn_click (i);
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Release on the pause button only requests the pause state; Update switches and shows the
	/// pause menu at the end of the frame.
	/// </summary>
	bool ProcessTouch_PauseBtn_up (Vector3 last_mp)
	{
		bool b = c.IsValidPointRect (last_mp.x, last_mp.y, ui_sp [C_UI_PAUSE_BTN_I].hit_r);
		if (b) {
			ui_sp [C_UI_PAUSE_BTN_I].Update_PauseBtn_by_manual (1);
			game_state_r = GAME_STATE_PAUSE;
			
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Tapping the hero opens the skill pan only when no pan is open, the hero is alive, skill 0
	/// passes Skill_IsEnable_View, the map is not scrolling and the tutorial scene allows it.
	/// </summary>
	bool ProcessTouch_HeroSkill_up (Vector3 last_mp)
	{
		if (view_skill_pan_b || word_typing_b || !Our_Hero_IsAlive () || 
		    !Skill_IsEnable_View () || ProcessTouch_ScrollMap_IsScrolling () ||
		    (tutorial_b && tutorial_menu.Is_disable_skillbook_scene ()))
		{
			return false;
		}

		bool b = c.IsValidPointRect (last_mp.x, last_mp.y, our_sp [0].click_r);
		if (b) {
			Skill_set();
			// The tutorial check runs again after Skill_set, and the tutorial moves to its next
			// scene only if the scene still allows the skill book.
			if(tutorial_b && !tutorial_menu.Is_disable_skillbook_scene ()) tutorial_menu.Scene_Next_reserved ();
			return true;
		}
		return false;
	}


	/// <summary>
	/// Spends the button's points through c.CP_Use only if c.CP_IsEnable allows it, then queues
	/// c.cp_unit_list[i]; Update_game inserts it after the AI pass.
	/// </summary>
	bool ProcessTouch_CPBtn_click (int i)
	{
		if (c.CP_IsEnable (i)) {
			c.CP_Use (i);
			our_insert_type_n = c.cp_unit_list [i];
			Our_insert_ready_b = true;
			last_cpbtn_click_i = i;
			return true;
		}
		return false;
	}
	
	bool ProcessTouch_SkillCard_IsValid (int i, Vector3 last_mp)
	{
		//card 클릭 대기상태이고 click if 내일때 
		return (Skill_HasTurn_Card (i) && 
			c.IsValidPointRect (last_mp.x, last_mp.y, ui2_sp[C_UI2_CARD_FRONT_I + i].hit_r)
		);
	}
	/// <summary>
	/// Does nothing until the cards have been turned. A press on a usable card moves the click
	/// highlight onto it, 2 units lower in z than before.
	/// </summary>
	bool ProcessTouch_SkillCard_dn (Vector3 mp)
	{
		if (!skill_select_card_ready_b) {
			return false;
		}
		
		for (int i = 0; i < C_CARD_OBJ_MAX; i ++) {
			if (ProcessTouch_SkillCard_IsValid (i, mp)) {
				ui2_obj [C_UI2_CARD_CLICK_I].active = true;
				ui2_sp [C_UI2_CARD_CLICK_I].transform.position = ui2_obj [C_UI2_CARD_FRONT_I + i].transform.position;
				c.SetPosition_z (ui2_sp [C_UI2_CARD_CLICK_I].transform, 
					ui2_sp [C_UI2_CARD_CLICK_I].transform.position.z-2);
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Releasing on a usable card casts that skill, adds score and plays sound 6 + i (6–9 for the
	/// four cards). In tutorial scene 6 it also moves the tutorial on.
	/// </summary>
	bool ProcessTouch_SkillCard_up (Vector3 mp)
	{
		if (!skill_select_card_ready_b) {
			return false;
		}
		
		for (int i = 0; i < C_CARD_OBJ_MAX; i ++) {
			if (ProcessTouch_SkillCard_IsValid (i, mp)) {
				Skill_SetEffect (i);
				c.Score_add_by_use_skill ();
				Sound_effect_set (6 + i);
				if(tutorial_b && tutorial_menu.scene_i==6) tutorial_menu.Scene_Next_reserved ();
				return true;
			}
		}
		
		return false;
	}

	
	/// <summary>
	/// A press on the magic box marks it pressed. If the hero is alive but off screen, the coast is
	/// cleared and the camera is brought back to the hero.
	/// </summary>
	bool ProcessTouch_Book_dn (Vector3 last_mp)
	{
		if(word_typing_b || 
			!c.IsValidPointRect(last_mp.x, last_mp.y, ui_sp[C_UI_MAGICBOX_I].hit_r) ||
			!Our_Hero_IsAlive()
			)
			return false;
			
		ui_sp[C_UI_MAGICBOX_I].ani_i = 0;
		
		if (Our_Hero_IsAlive () && !Our_Hero_Isin_Screen ()) {
			ProcessTouch_ScrollMap_IsScrolling_reset ();
			ProcessTouch_Arrow_camera (0);
		}
		
		return true;
	}

	/// <summary>
	/// Releasing on the box opens a spelling challenge: it hides the box, sets word_typing_b,
	/// restarts the spell timer, lays out a new word and shows the balloon. The tutorial gate is
	/// checked only here, so a press still animates the box in a gated scene.
	/// </summary>
	bool ProcessTouch_Book_up (Vector3 last_mp)
	{
		if(word_typing_b || 
			!c.IsValidPointRect(last_mp.x, last_mp.y, ui_sp[C_UI_MAGICBOX_I].hit_r) ||
			!Our_Hero_IsAlive() ||			
			(tutorial_b && tutorial_menu.Is_disable_magicbook_scene())
			)
			return false;
			
		ui_sp[C_UI_MAGICBOX_I].ani_i = 1;
		ui_obj[C_UI_MAGICBOX_I].active = false;
		
		word_typing_b = true;
		c.Reset_WordSpell_Timer ();
		WordPan_set_ready ();
		UI_Set_BallonTxt_On ();
		
		if(tutorial_b && !tutorial_menu.Is_disable_magicbook_scene()) tutorial_menu.Scene_Next_reserved ();
		return true;
	}

	/// <summary>
	/// The pause button is checked first. While the skill pan is open only cards take presses, so
	/// arrows and the book cannot be reached.
	/// </summary>
	bool ProcessTouch_dn (Vector3 mp)
	{
		if (ProcessTouch_PauseBtn_dn (mp)) {
			return true;
		}
		
		if(view_skill_pan_b)
		{
			if(ProcessTouch_SkillCard_dn(mp))
			{
				return true;
			}
			return false;
		}
		
		if (ProcessTouch_Arrow_dn (mp)) {
			return true;
		}
		
		if(ProcessTouch_Book_dn(mp))
		{
			return true;
		}

		return false;
		
	}

	/// <summary>
	/// Release order: pause, hero tap (opens the skill pan), then either the cards alone while the
	/// pan is open, or the magic box followed by the creator buttons.
	/// </summary>
	bool ProcessTouch_up (Vector3 mp)
	{
		if (ProcessTouch_PauseBtn_up (mp)) {
			return true;
		}
		
		if (ProcessTouch_HeroSkill_up (mp)) {
			return true;
		}
		
		if(view_skill_pan_b)
		{
			if(ProcessTouch_SkillCard_up(mp))
			{
				return true;
			}
			
			return false;
		}
		
		if(ProcessTouch_Book_up(mp))
		{
			return true;
		}

		if (ProcessTouch_CPBtn_up (mp)) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Calls Update_PauseBtn_by_manual(0) every frame; the down and up handlers call it again with
	/// 1 when the touch lands on the button.
	/// </summary>
	void ProcessTouch (int touch_i)
	{
		ui_sp [C_UI_PAUSE_BTN_I].Update_PauseBtn_by_manual (0);

		// Only the down and up codes are handled. Any other code, such as the 0 the tutorial
		// branch of Update_game writes, passes through.
		switch (multi_touch_n[touch_i])
		{
		case TOUCH_CODE_DOWN:
			if (ProcessTouch_dn (multi_last_mp [touch_i])) {
				return;
			}
			break;  

		case TOUCH_CODE_UP:
			if (ProcessTouch_up (multi_last_mp [touch_i])) {
				return;
			}
			break;
		}
	}
	
	/// <summary>
	/// Melee reach test: each hit rectangle is placed at its unit's x plus its hotspot x, and the
	/// two placed rectangles are compared.
	/// </summary>
	bool IsValid_near_vs_near (SpriteAni_mon sp1, SpriteAni_mon sp2)
	{
		return c.IsValidRect2Rect_in_distance (sp1.distance_x + sp1.HotSpot_get_x (), sp2.distance_x + sp2.HotSpot_get_x (), sp1.hit_r, sp2.hit_r);
	}

	/// <summary>
	/// Two melee units must touch. If either side is ranged, that unit's farway_at_distance_x goes
	/// to c.IsValid_distance_flow_left with both x positions; when both are ranged, the ally's
	/// range is used.
	/// </summary>
	bool IsInEyeArea_general ()
	{
		if (!cur_our.faraway_b && !cur_mon.faraway_b) {
			return IsValid_near_vs_near (cur_our, cur_mon);
		} else {
			if (cur_our.faraway_b) {
				return c.IsValid_distance_flow_left (cur_our.distance_x, cur_mon.distance_x, cur_our.farway_at_distance_x);
			} else {
				return c.IsValid_distance_flow_left (cur_our.distance_x, cur_mon.distance_x, cur_mon.farway_at_distance_x);
			}
		}
	}
	
	/// <summary>
	/// 0 when the pair passed the general test and 1 when only the hero's magic-ball sight matched.
	/// The hero's hit-frame code returns early on 1, and Our_AI_vs skips the monster's turn.
	/// </summary>
	int IsInEyeArea_last_valid_check_method;
	bool IsInEyeArea ()
	{
		IsInEyeArea_last_valid_check_method = 0;

		// Regular allies use the general reach test only. The hero also counts a monster in view
		// while a magic-ball attack is in progress or a ground monster sits in ball range.
		if (!cur_our.hero_b) {
			return IsInEyeArea_general();
		} else {
			if (IsInEyeArea_general ()) {
				return true;
			} else {
				if (hero_at_farway_magicball_b || Our_AI_vs_walk_stand_hero_IsEye ()) {
					IsInEyeArea_last_valid_check_method = 1;
					return true;
				}
			}
			
			return false;
		}
	}

	//=========================
	// destory character
	//=========================
	void Mon_destory (int n)
	{
		// Clears this monster's debug label (monster labels use slots 50 and up) and plays its
		// death sound. Only the unit object is destroyed; its map point and HP bars are hidden and
		// stay pooled for the next monster in this slot.
		belvito_debug.txt_set (n + 50, "");
		Sound_effect_set (c.Sound_Die(mon_sp [n]));
		UnityEngine.Object.DestroyObject (mon_obj [n]);
		mon_map_point_obj [n].active = false;
		mon_hp_bg_sp [n].display_bg_b = false;
		mon_hp_sp [n].deactive_all ();
		// Nulling both arrays and mon_sp_b frees the slot for Mon_getNull_i, and makes any ally
		// whose at_target_mon_n still points here fail its target checks.
		mon_obj [n] = null;
		mon_sp [n] = null;
		mon_sp_b [n] = false;
		// mon_cnt is lowered through c.Decrease.
		mon_cnt = (int)c.Decrease (mon_cnt);
	}
	
	void Our_destory (int n)
	{
		belvito_debug.txt_set (n, "");
		// Losing the hero starts the respawn countdown, hides both arrows and records the death,
		// which withholds the no-death bonuses at stage clear.
		if (our_sp [n].hero_b) {
			Our_Hero_die_reset ();
			ui_obj [C_UI_ARROW_LEFT_I].active = false;
			ui_obj [C_UI_ARROW_RIGHT_I].active = false;
			hero_was_died_b = true;
		}
		Sound_effect_set (c.Sound_Die(our_sp [n]));
		UnityEngine.Object.DestroyObject (our_obj [n]);
		our_map_point_obj [n].active = false;
		our_hp_bg_sp [n].display_bg_b = false;
		our_hp_sp [n].deactive_all ();
		our_obj [n] = null;
		our_sp [n] = null;
		our_sp_b [n] = false;
		our_cnt = (int)c.Decrease (our_cnt);
	}
	
	/// <summary>
	/// Destroys the current monster and nulls cur_mon; Our_AI_vs returns true right after, which
	/// ends the inner loop for this ally.
	/// </summary>
	void Mon_destory ()
	{
		Mon_destory (cur_mon.obj_i);
		cur_mon = null;
	}
	
	/// <summary>
	/// Destroys the current ally and nulls cur_our; Our_AI's inner loop checks for that null and
	/// moves to the next ally.
	/// </summary>
	void Our_destory ()
	{
		Our_destory (cur_our.obj_i);
		cur_our = null;
	}
	
	void OurMon_destory (bool b, int i)
	{
		// b is the unit's enemy_b flag, so the same call frees a slot on either side.
		if (b) {
			Mon_destory (i);
		} else {
			Our_destory (i);
		}
	}

	/// <summary>
	/// A monster without enable_at_fly_unit_b cannot attack a flying ally; Our_If_FlyTarget_Can
	/// applies the same rule the other way.
	/// </summary>
	bool Mon_If_FlyTarget_Can ()
	{
		if (!cur_mon.enable_at_fly_unit_b && cur_our.IsUnitAttr2_Fly ()) {
			return false;
		} else {
			return true;
		}
	}
	
	bool Our_If_FlyTarget_Can ()
	{
		if (!cur_our.enable_at_fly_unit_b && cur_mon.IsUnitAttr2_Fly ()) {
			return false;
		} else {
			return true;
		}
	}

	/// <summary>
	/// Each target check confirms at_target_mon_n is set (at least 0) and that the slot is still
	/// live before reading the sprite, because targets are destroyed while the attacker's animation
	/// is still playing.
	/// </summary>
	bool Mon_TargetIsAT_Enable_anistate ()
	{
		return (cur_mon.at_target_mon_n >= 0 && our_sp_b [cur_mon.at_target_mon_n] && our_sp [cur_mon.at_target_mon_n].IsAT_Enable_anistate ());
	}
	bool Mon_TargetIsNothingHP ()
	{
		return (cur_mon.at_target_mon_n >= 0 && our_sp_b [cur_mon.at_target_mon_n] && our_sp [cur_mon.at_target_mon_n].IsNothingHP ());	
	}
	bool Our_TargetIsAT_Enable_anistate ()
	{
		return cur_our.at_target_mon_n >= 0 && mon_sp_b [cur_our.at_target_mon_n] && mon_sp [cur_our.at_target_mon_n].IsAT_Enable_anistate ();
	}
	bool Our_TargetIsNothingHP ()
	{
		return cur_our.at_target_mon_n >= 0 && mon_sp_b [cur_our.at_target_mon_n] && mon_sp [cur_our.at_target_mon_n].IsNothingHP ();
	}

	/// <summary>
	/// Until its attack delay has passed, the monster stops moving. If it cannot hit this ally
	/// (flying target, or a melee unit out of reach) it walks on. Otherwise it locks onto
	/// cur_our_i, starts attacking, refills its own delay and calls AT_delay2_calc on the ally.
	/// </summary>
	void Mon_attack ()
	{
		if (!cur_mon.AT_delay2_IsOk ()) {
			cur_mon.ani_move_b = false;
			return;
		}
		//===========================================================================================
		bool ante_condition = Mon_If_FlyTarget_Can ();
		bool faraway_or_neartype_b = (cur_mon.faraway_b || IsValid_near_vs_near (cur_mon, cur_our));
		if (!ante_condition || !faraway_or_neartype_b) {
			cur_mon.SetAni_walk ();
			return;
		}
		//===========================================================================================

		Sound_effect_set (c.Sound_At (cur_mon));
		cur_mon.at_target_mon_n = cur_our_i;
		cur_mon.SetAni_attack ();
		cur_mon.AT_delay2_full ();
		cur_our.AT_delay2_calc ();
	}

	/// <summary>
	/// Returns true, after setting the ally walking, when the ally cannot reach or is not allowed
	/// to hit this monster; Our_attack then skips the attack.
	/// </summary>
	bool Our_attack_near_IsSkip ()
	{
		bool faraway_or_neartype_b = (cur_our.faraway_b || IsValid_near_vs_near (cur_our, cur_mon));
		if (!Our_If_FlyTarget_Can () || (!faraway_or_neartype_b)) {
			cur_our.SetAni_walk ();
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Same flow as Mon_attack for an ally. A magic-ball shot skips the reach and flying checks and
	/// uses sound 5, and the hero's walk frame rate is reset before it attacks.
	/// </summary>
	void Our_attack ()
	{
		if (!cur_our.AT_delay2_IsOk ()) {
			cur_our.ani_move_b = false;
			return;
		}
		//===========================================================================================
		if (!hero_at_farway_magicball_b) {
			if (Our_attack_near_IsSkip ()) {
				return;
			}
		}
		//===========================================================================================

		Sound_effect_set (hero_at_farway_magicball_b ?  5 : c.Sound_At (cur_our));
		if (cur_our.hero_b) {
			Our_Hero_Set_basic_frame ();
		}
		cur_our.at_target_mon_n = cur_mon_i;
		cur_our.SetAni_attack ();
		cur_our.AT_delay2_full ();
		cur_mon.AT_delay2_calc ();
	}
	
	
	/// <summary>
	/// Frees every bullet slot by nulling it.
	/// </summary>
	void Bullets_Init ()
	{
		for (int i=0; i<C_BULLETS_MAX; i++) {
			bullets_obj [i] = null;
			bullets_sp [i] = null;
		}
	}
	
	/// <summary>
	/// Maps the shooter's side and type to a bullet prefab number 1–7. Ally types 5 and 6 keep
	/// their own prefab, all other allies share 1, monster types 1, 6 and 11 use 2, 3 and 7, and
	/// every other monster uses 4.
	/// </summary>
	int Bullets_get_resouce_name_i (bool enemy_b, int type_n)
	{
		if (!enemy_b) {
			switch (type_n) {
			case 5:
				return 5;
			case 6:
				return 6;
			default:
				return 1;
			}
		} else {
			switch (type_n) {
			case 1:
				return 2;
			case 6:
				return 3;
			case 11:
				return 7;
			default :
				return 4;
			}
		}
	}
	
	/// <summary>
	/// With the pool full the shot is dropped without any effect.
	/// </summary>
	void Bullets_create (SpriteAni_mon sp, SpriteAni_mon to_sp)
	{
		int i = Bullets_getNull_i ();
		if (i < 0) {
			return;
		}
		
		int resource_name = Bullets_get_resouce_name_i (sp.enemy_b, sp.type_n);
		
		// Spawns prefab bullet_<n> at the shooter.
		bullets_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/bullet_" + resource_name), sp._trans.position, transform.rotation);
		bullets_obj [i].AddComponent <SpriteAni_ef_bullets> ();
		bullets_sp [i] = bullets_obj [i].GetComponent<SpriteAni_ef_bullets> ();
		// The animation state is the prefab number minus one. It travels with the bullet and
		// decides the hit effect in Bullets_Hited_m; e.g. monster type 11 → bullet_7 → state 6 →
		// Bullets_Hited_Effect_IceBomb.
		bullets_sp [i].ani_state = resource_name - 1;
		
		// The bullet carries the shooter's side, its right to hit fliers and its attack, because
		// the shooter may die before the bullet arrives.
		bullets_sp [i].bullet_type_is_enemy_b = sp.enemy_b;
		bullets_sp [i].bullet_type_is_enable_at_fly_unit_b = sp.enable_at_fly_unit_b;
		bullets_sp[i].at = sp.at;
		
		int bullet_random_x = 0;
		int bullet_random_y = 0;
		switch (resource_name) {
		case 1:
		case 3:
			// Bullet 1 is tilted 20 degrees when aimed at a ground unit. Bullets 1 and 3 fly from
			// the shooter's hit point to the target's mid-x, at feet height for ground targets and
			// at hit-point height for fliers.
			if (resource_name == 1 && to_sp.IsUnitAttr2_Ground ()) {
				bullets_obj [i].transform.Rotate (new Vector3 (0, 0, -20));
			}
			bullets_sp [i].ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x, sp.distance_y - sp.at_hit_prefap_hp.y);
			bullets_sp [i].SetToXY (to_sp.distance_x + to_sp.at_hit_prefap_hp.x / 2, (to_sp.IsUnitAttr2_Fly () ? to_sp.distance_y - to_sp.at_hit_prefap_hp.y : to_sp.distance_y));
			break;
		// Bullets 2 and 5 keep the shooter's height for the whole flight and differ only in their
		// start and end offsets.
		case 2:
			bullets_sp [i].ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x - 20, sp.distance_y - sp.at_hit_prefap_hp.y);
			bullets_sp [i].SetToXY (to_sp.distance_x + to_sp.at_hit_prefap_hp.x / 2, sp.distance_y - sp.at_hit_prefap_hp.y);
			break;
		case 5:
			bullets_sp [i].ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x - 20, sp.distance_y - sp.at_hit_prefap_hp.y + 10);
			bullets_sp [i].SetToXY (to_sp.distance_x + to_sp.at_hit_prefap_hp.x, sp.distance_y - sp.at_hit_prefap_hp.y + 10);
			break;
		// Bullet 4 shifts both ends by the same values from c.GetRnd(200) and c.GetRnd(100), and
		// the end also moves 50 left and 50 higher in y. Bullet 7 does the same with GetRnd(400)
		// and GetRnd(200), and an end shift of 200 and 100.
		case 4:
			bullets_sp [i].bullet_distance_min_x = 20;
			bullets_sp [i].bullet_distance_min_y = 10;
			bullets_obj [i].transform.Rotate (new Vector3 (0, 0, 200));
			bullet_random_x = c.GetRnd (200);
			bullet_random_y = c.GetRnd (100);
			bullets_sp [i].ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x + bullet_random_x, sp.distance_y - sp.at_hit_prefap_hp.y - bullet_random_y);
			bullets_sp [i].SetToXY (to_sp.distance_x + to_sp.at_hit_prefap_hp.x / 2 + bullet_random_x - 50,
				(to_sp.IsUnitAttr2_Fly () ? to_sp.distance_y - to_sp.at_hit_prefap_hp.y : to_sp.distance_y) - bullet_random_y + 50);
			break;
		case 7:
			bullets_obj [i].transform.Rotate (new Vector3 (0, 0, -45));
			bullet_random_x = c.GetRnd (400);
			bullet_random_y = c.GetRnd (200);
			bullets_sp [i].ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x + bullet_random_x, sp.distance_y - sp.at_hit_prefap_hp.y - bullet_random_y);
			bullets_sp [i].SetToXY (to_sp.distance_x + to_sp.at_hit_prefap_hp.x / 2 + bullet_random_x - 200,
				(to_sp.IsUnitAttr2_Fly () ? to_sp.distance_y - to_sp.at_hit_prefap_hp.y : to_sp.distance_y) - bullet_random_y + 100);

			break;
		}
		
		// Raising the end mark lets the scan loops reach the new slot.
		if (i > bullets_end_i) {
			bullets_end_i = i;
		}
	}
	
	int Bullets_getNull_i ()
	{
		for (int i=0; i<C_BULLETS_MAX; i++) {
			if (bullets_obj [i] == null) {
				return i;
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// The end mark drops by one only when the top slot is freed. E.g. with end 5, freeing slot 5
	/// makes it 4 even if slot 4 is already empty, and the loops skip that null.
	/// </summary>
	void Bullets_destory (int i)
	{
		UnityEngine.Object.DestroyObject (bullets_obj [i]);
		bullets_obj [i] = null;
		bullets_sp [i] = null;
		
		if (i != 0 && i == bullets_end_i) {
			bullets_end_i = i - 1;
		}
	}
	
	/// <summary>
	/// Spawns the web impact effect at the hit unit's hit point and plays its hit sound; the effect
	/// object is not tracked after creation.
	/// </summary>
	void Bullets_Hited_Effect_Web (SpriteAni_mon sp)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/bullet_2_ef"), sp._trans.position, transform.rotation);
		obj.AddComponent <SpriteAni_ef_bullets_spider> ();
		SpriteAni_ef_bullets_spider sp2 = obj.GetComponent<SpriteAni_ef_bullets_spider> ();
		
		sp2.ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x / 2, sp.distance_y - sp.at_hit_prefap_hp.y);
		
		Sound_effect_set (c.Sound_Hit (sp));
	}

	void Bullets_Hited_Effect_DungBlast (SpriteAni_mon sp)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/bullet_5_ef"), sp._trans.position, transform.rotation);
		obj.AddComponent <SpriteAni_ef_bullets_dungbeetle> ();
		SpriteAni_ef_bullets_dungbeetle sp2 = obj.GetComponent<SpriteAni_ef_bullets_dungbeetle> ();
		
		sp2.ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x / 2, sp.distance_y - sp.at_hit_prefap_hp.y);

		Sound_effect_set (c.Sound_Hit (sp));
	}
	
	/// <summary>
	/// Same pattern as the other impact effects, placed at feet height for ground units and at
	/// hit-point height for fliers, and it also shakes the camera.
	/// </summary>
	void Bullets_Hited_Effect_IceBomb (SpriteAni_mon sp)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/bullet_7_ef"), sp._trans.position, transform.rotation);
		obj.AddComponent <SpriteAni_ef_bullets_penguin> ();
		SpriteAni_ef_bullets_penguin sp2 = obj.GetComponent<SpriteAni_ef_bullets_penguin> ();
		
		sp2.ResetToXY (sp.distance_x, (sp.IsUnitAttr2_Fly () ? sp.distance_y - sp.at_hit_prefap_hp.y : sp.distance_y));
		Sound_effect_set (c.Sound_Hit (sp));

		c.Camera_vib_set (1f, 10f);
	}
	
	void Bullets_Hited_Effect_WaterBomb (SpriteAni_mon sp)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/bullet_3_ef"), sp._trans.position, transform.rotation);
		obj.AddComponent <SpriteAni_ef_bullets_bird> ();
		SpriteAni_ef_bullets_bird sp2 = obj.GetComponent<SpriteAni_ef_bullets_bird> ();
		
		sp2.ResetToXY (sp.distance_x, (sp.IsUnitAttr2_Fly () ? sp.distance_y - sp.at_hit_prefap_hp.y : sp.distance_y));
		Sound_effect_set (c.Sound_Hit (sp));
	}

	void Bullets_Hited_Effect_Lightning (SpriteAni_mon sp)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/bullet_6_ef"), sp._trans.position, transform.rotation);
		obj.AddComponent <SpriteAni_ef_bullets_hornbeetle> ();
		SpriteAni_ef_bullets_hornbeetle sp2 = obj.GetComponent<SpriteAni_ef_bullets_hornbeetle> ();
		
		int ef_y = -86;
		sp2.ResetToXY (sp.distance_x + sp.at_hit_prefap_hp.x / 2, sp.distance_y - sp.at_hit_prefap_hp.y + ef_y);
		Sound_effect_set (c.Sound_Hit (sp));
	}
	
	
	/// <summary>
	/// Applies a bullet or direct ranged hit. df − at is passed to c.MaxL with -1 and added to hp,
	/// e.g. at 30 against df 10 gives -20. The hit unit then dies or flinches, the effect chosen by
	/// state plays and the HP bar updates.
	/// </summary>
	void Bullets_Hited_m (SpriteAni_mon sp, int at, int state)
	{
		last_damage = (int)c.MaxL (sp.df - at, -1);
		sp.hp += last_damage;

		// The side decides which death handler runs: a dead monster pays out exp, score and gold,
		// while a dead ally only counts as a loss.
		if (sp.enemy_b) {
			Our_AI_vs_our_attack_by_at_i_mon_ani_after_hit (sp);
		} else {
			Our_AI_vs_mon_attack_by_at_i_our_ani_after_hit (sp);
		}
		
		// State is the bullet's ani_state: 0 and 3 use the generic hit particle (raised for
		// fliers), the others use their own impact effects. Ally type 6 calls this method directly
		// with 5.
		switch (state) {
		case 0:
		case 3:
			HitEffect (sp, c.Sound_Hit (sp), 0, (sp.IsUnitAttr2_Fly () ? -sp.at_hit_prefap_hp.y : 0));
			break;
		case 1:
			Bullets_Hited_Effect_Web (sp);
			break;
		case 2:
			Bullets_Hited_Effect_WaterBomb (sp);
			break;
		case 4:
			Bullets_Hited_Effect_DungBlast (sp);
			break;
		case 5:
			Bullets_Hited_Effect_Lightning (sp);
			break;
		case 6:
			Bullets_Hited_Effect_IceBomb (sp);
			break;
		}
		
		HitEffect_view_hp (sp);
	}
	
	void Bullets_Hited (SpriteAni_mon sp, int bullet_i)
	{
		Bullets_Hited_m (sp, bullets_sp [bullet_i].at, bullets_sp [bullet_i].ani_state);
		
		Bullets_destory (bullet_i);
	}
	
	/// <summary>
	/// Skips empty slots, bullets from the unit's own side, ground-only bullets against fliers and
	/// bullets out of reach. Each hit frees its bullet, so a bullet hits at most once.
	/// </summary>
	void Bullets_Check_Hit (SpriteAni_mon sp)
	{
		for (int i=0; i<=bullets_end_i; i++) {
			if (bullets_obj [i] == null ||
				bullets_sp [i].bullet_type_is_enemy_b == sp.enemy_b ||
				(!bullets_sp [i].bullet_type_is_enable_at_fly_unit_b && sp.IsUnitAttr2_Fly ()) ||
				!c.IsValidRect2Rect_in_distance (bullets_sp [i].distance_x, sp.distance_x, bullets_sp [i].hit_r, sp.hit_r)
			) {
				continue;
			}
			
			Bullets_Hited (sp, i);
		}
	}

	void HitEffect (SpriteAni_mon sp)
	{
		HitEffect (sp, c.Sound_Hit (sp));
	}

	/// <summary>
	/// HP_reset recomputes hp_width_f. The background bar always shows last_damage, and the fill
	/// bar is updated only while HP_IsView_Enable allows it.
	/// </summary>
	void HitEffect_view_hp (SpriteAni_mon sp)
	{
		int n = sp.obj_i;
		
		sp.HP_reset (); // to hp_width_f
		if (sp.enemy_b) {
			mon_hp_bg_sp [n].SetViewCnt (mon_sp [n].hp_width_f, last_damage, sp.enemy_b);
			if (mon_sp [n].HP_IsView_Enable ()) {
				mon_hp_sp [n].SetViewCnt (mon_sp [n].hp_width_f, mon_sp [n].hp, mon_sp [n].hp_max);
			}
		} else {
			our_hp_bg_sp [n].SetViewCnt (our_sp [n].hp_width_f, last_damage, sp.enemy_b);
			if (our_sp [n].HP_IsView_Enable ()) {
				our_hp_sp [n].SetViewCnt (our_sp [n].hp_width_f, our_sp [n].hp, our_sp [n].hp_max);
			}
		}
	}
	
	/// <summary>
	/// Hit particle at the unit's hit point with no sound; castle strikes use it.
	/// </summary>
	void HitEffect_nosound (SpriteAni_mon sp)
	{
		Particle_Hit_insert (sp.distance_x + sp.at_hit_prefap_hp.x, sp.distance_y - sp.at_hit_prefap_hp.y);
	}

	void HitEffect (SpriteAni_mon sp, int snd_n)
	{
		HitEffect (sp, snd_n, sp.at_hit_prefap_hp.x, -sp.at_hit_prefap_hp.y);
	}
	
	/// <summary>
	/// Plays snd_n and places a hit particle at the unit's x and y plus the given offsets.
	/// </summary>
	void HitEffect (SpriteAni_mon sp, int snd_n, float hx, float hy)
	{
		Sound_effect_set (snd_n);
		Particle_Hit_insert (sp.distance_x + hx, sp.distance_y + hy);
	}
	
	/// <summary>
	/// A walking ally attacks if the monster can take hits at the moment, and stands otherwise.
	/// </summary>
	void Our_AI_vs_walk_stand_general ()
	{
		if (cur_mon.IsAT_Enable_anistate ()) {
			Our_attack ();
		} else {
			cur_our.SetAni_stand ();
		}
	}
	
	/// <summary>
	/// True only for a ground monster from 250 to 480 ahead of the hero, e.g. for a hero at x 100,
	/// a monster at x 350 to 580.
	/// </summary>
	bool Our_AI_vs_walk_stand_hero_IsEye ()
	{
		float mon_dsx = cur_mon.distance_x;
		if (cur_mon.IsUnitAttr2_Ground () && mon_dsx >= cur_our.distance_x + hero_magicball_eye_range_dsx_min && mon_dsx <= cur_our.distance_x + hero_magicball_eye_range_dsx) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// A held arrow means the player is steering, so the AI leaves the hero alone. In ball range
	/// the hero fires at once if a ball is free (the delay reset skips the cooldown) and otherwise
	/// stands; out of ball range it fights like any unit.
	/// </summary>
	void Our_AI_vs_walk_stand_hero ()
	{
		if (ProcessTouch_Arrow_IsPress ()) {
			return;
		}
		
		cur_our.SetAni_walk_if_left_turn_right ();
		hero_at_farway_magicball_b = false;

		if (Our_AI_vs_walk_stand_hero_IsEye ()) {
			if (Our_Hero_update_magicball_shoot_is_enable ()) {
				hero_at_farway_magicball_b = true;
				last_hero_faryattack_dsx = cur_mon.distance_x;
				last_hero_faryattack_dsy = cur_mon.distance_y;
				
				cur_our.AT_delay2_reset ();
				Our_attack ();
			} else {
				cur_our.SetAni_stand ();
			}
			return;
		}
		
		if (cur_mon.IsAT_Enable_anistate ()) {
			Our_attack ();
		} else {
			cur_our.SetAni_stand ();
		}
	}

	/// <summary>
	/// Starts the ally's death animation and counts it in c.our_killed_cnt; the slot is freed when
	/// that animation ends.
	/// </summary>
	void Our_Die_and_Cals (SpriteAni_mon m)
	{
		m.SetAni_die ();
		c.our_killed_cnt ++;
	}
	
	/// <summary>
	/// A dead monster pays out by its type_n before its death animation finishes, and it counts
	/// toward c.mon_killed_cnt.
	/// </summary>
	void Mon_Die_and_Get_exps (SpriteAni_mon m)
	{
		m.SetAni_die ();
		c.Hero_Level_Exp_add_by_mon (m.type_n);
		c.Score_add_by_mon (m.type_n);
		c.Gold_add_by_mon (m.type_n);
		c.mon_killed_cnt ++;
	}
	
	/// <summary>
	/// A monster out of HP dies. One still alive flinches, unless it is mid-attack, in which case
	/// the attack animation keeps running.
	/// </summary>
	void Our_AI_vs_our_attack_by_at_i_mon_ani_after_hit (SpriteAni_mon m)
	{
		if (m.IsNothingHP ()) {
			Mon_Die_and_Get_exps (m);
		} 
		else if (!m.IsAni_attack ()) {
			m.SetAni_hit ();
		}
	}

	
	/// <summary>
	/// Melee hit on the hit frame, repeating the reach and flying checks because the monster may
	/// have moved since the attack started. at_i_done marks the frame as handled.
	/// </summary>
	void Our_AI_vs_our_attack_by_at_i_near ()
	{	
		if (!Our_If_FlyTarget_Can () || !IsValid_near_vs_near (cur_our, cur_mon)) {
			return;
		}
		last_damage = (int)c.MaxL (cur_mon.df - cur_our.at, -1);
		cur_mon.hp += last_damage;
		HitEffect (cur_our, c.Sound_At (cur_our));
		HitEffect_view_hp (cur_mon);
		Our_AI_vs_our_attack_by_at_i_mon_ani_after_hit (cur_mon);

		cur_our.at_i_done = true;
	}
	
	/// <summary>
	/// at_i_done is set first so the hit frame fires once. Ally type 6 applies its damage directly
	/// with the lightning effect (state 5); other ranged allies launch a bullet.
	/// </summary>
	void Our_AI_vs_our_attack_by_at_i_faraway ()
	{
		cur_our.at_i_done = true;
		
		if (cur_our.type_n == 6) {
			Bullets_Hited_m (cur_mon, cur_our.at, 5);
		} else {
			Bullets_create (cur_our, cur_mon);
		}
	}
	
	/// <summary>
	/// Returns true when Our_AI_vs should stop for this pair: after a hero magic-ball attempt, for
	/// a sight-only pair, or when the monster cannot take hits. Returns false after a normal melee
	/// or ranged hit.
	/// </summary>
	bool Our_AI_vs_our_attack_by_at_i ()
	{
		if (cur_our.hero_b) {
			cur_our.SetAni_walk_if_left_turn_right ();
			if (hero_at_farway_magicball_b) {
				// If no ball was free, the hit frame is still marked done so the attack is not
				// retried on the same animation.
				if(Our_Hero_update_magicball_shoot()==false)
				{
					cur_our.at_i_done = true;
				}
				return true;
			}
		}
		
		if (IsInEyeArea_last_valid_check_method > 0 
			||	!cur_mon.IsAT_Enable_anistate ()
			) {
			return true;
		}
		
		if (!cur_our.faraway_b) {
		
			Our_AI_vs_our_attack_by_at_i_near();
				
		} else {
			Our_AI_vs_our_attack_by_at_i_faraway ();
		}
		return false;
	}
	
	
	void Our_AI_vs_mon_attack_by_at_i_our_ani_after_hit (SpriteAni_mon sp)
	{
		if (sp.IsNothingHP ()) {
			Our_Die_and_Cals (sp);
		} 
		else if (!sp.IsAni_attack ()) {
			sp.SetAni_hit ();
		}
	}
	
	/// <summary>
	/// Monster types 10 and 11 fire ten bullets per attack and all others fire one, each bullet
	/// taking its own pool slot.
	/// </summary>
	void Our_AI_vs_mon_attack_by_at_i_farway ()
	{		
		int bullet_cnt = 1;
		if(cur_mon.type_n==10 || cur_mon.type_n==11)
		{
			bullet_cnt = 10;
		}
		for (int j=0; j<bullet_cnt; j++) 
		{
			Bullets_create (cur_mon, cur_our);
		}
	}
	
	void Our_AI_vs_mon_attack_by_at_i ()
	{
		// Ranged monsters mark their hit frame done right after firing. Melee monsters do so only
		// after a landed hit, so they retry while out of reach.
		if (cur_mon.faraway_b) {
			Our_AI_vs_mon_attack_by_at_i_farway ();
			cur_mon.at_i_done = true;
		} else {
			if (!Mon_If_FlyTarget_Can () || !IsValid_near_vs_near (cur_mon, cur_our)) {
				return;
			}
			last_damage = (int)c.MaxL (cur_our.df - cur_mon.at, -1);
			cur_our.hp += last_damage;
			
			HitEffect (cur_mon);
			HitEffect_view_hp (cur_our);
			
			Our_AI_vs_mon_attack_by_at_i_our_ani_after_hit (cur_our);
			cur_mon.at_i_done = true;
		}
	}

	
	/// <summary>
	/// One AI step for a single ally–monster pair. c.GetRndSW chooses which side may start an
	/// attack from the walk state, so at most one side starts one per call. Returns true when the
	/// inner loop should stop for this ally, after a destroy or a hero shot.
	/// </summary>
	bool Our_AI_vs ()
	{
		//	0-Walk
		//	1-Attack
		//	2-Die - Stop
		//	3-Die_End - Destroy
		if (!IsInEyeArea ()) {
			return false;
		}

		bool rnd_0_or_1 = c.GetRndSW ();
		switch (cur_our.ani_state) {
		case 0: //walk
			if (rnd_0_or_1) {
				if (cur_our.hero_b) {
					Our_AI_vs_walk_stand_hero ();
				} else if (rnd_0_or_1) {
					Our_AI_vs_walk_stand_general ();
				}
			}
			break;
			
		case 1: //ani + at-(strong) to mon
			// Hit frame: cur_mon is switched to the monster the attack was started against, which
			// need not be this pair's monster.
			if (cur_our.IsAT_HitFrame () && Our_TargetIsAT_Enable_anistate ()) {
				cur_mon = mon_sp [cur_our.at_target_mon_n];
				
				if (Our_AI_vs_our_attack_by_at_i ()) {
					return true;
				}
			} else if (cur_our.IsEndFrame () && !Our_TargetIsNothingHP ()) {
				cur_our.SetAni_stand ();
			}
			break;
			
		case 2: //stop after finished ani
			// State 2 is the hit flinch: at its end the unit dies if out of HP and stands
			// otherwise.
			if (cur_our.IsEndFrame ()) {
				if (cur_our.IsNothingHP ()) {
					Our_Die_and_Cals (cur_our);
				} else {
					cur_our.SetAni_stand ();
				}
			}
			break;
			
		case 3: //destroy
			if (cur_our.IsEndFrame ()) {
				Our_destory ();
				return true;
			}
			break;
			
		}


		// A pair found only through magic-ball sight does not give the monster a turn.
		if (cur_our.hero_b && IsInEyeArea_last_valid_check_method > 0) {
			return true;
		}

		
		switch (cur_mon.ani_state) {
		case 0: //walk
			if(!rnd_0_or_1) {
				if (cur_our.IsAT_Enable_anistate ()) {
					Mon_attack ();
				} else {
					cur_mon.SetAni_stand ();
				}
			}
			break;
			
		case 1: //ani + at-(strong) to our
			// The monster's target may be another ally, so cur_our is swapped to it for the hit.
			if (cur_mon.IsAT_HitFrame () && Mon_TargetIsAT_Enable_anistate ()) {
				cur_our = our_sp [cur_mon.at_target_mon_n];
				Our_AI_vs_mon_attack_by_at_i ();
				// Back to the unit of this pair for the rest of the pass.
				cur_our = our_sp [cur_our_i];
			} else if (cur_mon.IsEndFrame ()) {
				cur_mon.SetAni_stand ();
				
				//if target became die after attack
				if (!Mon_TargetIsNothingHP ()) {
					cur_mon.SetAni_stand ();
				}
			}
			break;
			
		case 2: //stop after finished ani
			if (cur_mon.IsEndFrame ()) {
				if (cur_mon.IsNothingHP ()) {
					Mon_Die_and_Get_exps (cur_mon);
				} else {
					cur_mon.SetAni_stand ();
				}
			}
			break;
			
		case 3: //destroy
			if (cur_mon.IsEndFrame ()) {
				Mon_destory ();
				return true;
			}
			break;
			
		}
		
		return false;
	}
	
	/// <summary>
	/// Per-frame upkeep for one monster: map dot, damage from user magic, bullet hits and HP bar
	/// placement. The map dot sits 640 left of the unit's x.
	/// </summary>
	void Mon_AI_stand_everyframe_ea (int i)
	{
		mon_map_point_sp [i].Set_Distance (mon_sp [i].distance_x - 640);
		
		
		bool attacked_by_user = false;
		// Only monsters able to take hits at the moment are damaged by the magic ball or skills.
		if(mon_sp[i].IsAT_Enable_anistate())
		{
			for(int j=0; j<hero_magicball_cnt; j++)
			{
				// Each ball may damage each overlapping ground monster once per damage window. The
				// one-shot flag is armed in Our_Hero_update_magicball_fly and cleared after the pass
				// over all monsters in which the ball hit (Mon_AI_stand_everyframe).
				if (hero_magicball_damage_f [j] > 0 && hero_magicball_damage_r_enable_oneshot_b [j] && mon_sp[i].IsUnitAttr2_Ground () && c.IsValidRect2Rect (mon_sp[i].hit_r, hero_magicball_damage_r [j])) {
					attacked_by_user = true;
					// The per-hit damage is 24 − df, passed through c.MinL with 1. Clearing the
					// sight marker lets the hero's next AI pass fall back to its regular checks.
					damage_f = c.MinL(hero_magicball_damage_at * 3 - mon_sp [i].df, 1);
					mon_sp [i].hp = c.Decrease (mon_sp [i].hp, damage_f);
					last_damage = (int)-damage_f;
					IsInEyeArea_last_valid_check_method = 0;
					hero_magicball_damage_hit_b [j] = true;
				}
			}
			
			// Fire damage is applied whole on every frame the monster overlaps the area, with no
			// scaling by frame time.
			if(c.skill_check_hit_r_b[C_SKILL_1_FIRE] && c.IsValidRect2Rect (mon_sp[i].hit_r, c.skill_check_hit_r[C_SKILL_1_FIRE]))
			{
					attacked_by_user = true;
					damage_f = c.MinL(skill_damage_at[C_SKILL_1_FIRE] - mon_sp [i].df, 1);
					mon_sp [i].hp = c.Decrease (mon_sp [i].hp, damage_f);
					last_damage = (int)-damage_f;
			}
			
			// Earth damage is scaled by cur_deltatime, and the monster runs at a third of
			// speed_org_f while inside the area. Speed goes back to normal only while the earth
			// area is still active.
			if(c.skill_check_hit_r_b[C_SKILL_4_EARTH])
			{
				if (c.IsValidRect2Rect (mon_sp[i].hit_r, c.skill_check_hit_r[C_SKILL_4_EARTH])) 
				{
					attacked_by_user = true;
					damage_f = c.MinL(skill_damage_at[C_SKILL_4_EARTH] - mon_sp [i].df, 1);
					mon_sp [i].hp = c.Decrease (mon_sp [i].hp, damage_f * cur_deltatime);
					last_damage = (int)-damage_f;
					mon_sp[i].speed_f = mon_sp[i].speed_org_f / 3;
				} else {
					mon_sp [i].speed_f = mon_sp[i].speed_org_f;
				
				}
			}
		}
		
		// All user hits of this frame share one effect, bar update and death check; last_damage
		// holds the last source applied.
		if(attacked_by_user)
		{
			HitEffect (mon_sp [i]);
			HitEffect_view_hp (mon_sp [i]);
			Our_AI_vs_our_attack_by_at_i_mon_ani_after_hit (mon_sp [i]);
		}
		
		Bullets_Check_Hit (mon_sp [i]);
		
		bool b = mon_hp_bg_obj [i].active;
		if (b) {
			if (mon_hp_bg_sp [i].make_sp_b) {
				mon_hp_bg_sp [i].SetPos (mon_sp [i]);
			}
			if (mon_sp [i].HP_IsView_Enable ()) {
				if (mon_hp_sp [i].make_sp_b) {
					// The fill bar is left-aligned on its background: centre x minus half of the
					// unused width (mon_width minus the current x scale), 2 units nearer in z.
					c.SetPosition (mon_hp_sp [i]._trans, mon_hp_bg_sp [i]._trans.position.x - (mon_hp_sp [i].mon_width - mon_hp_sp [i]._trans.localScale.x) / 2, mon_hp_bg_sp [i]._trans.position.y, mon_hp_bg_sp [i]._trans.position.z - 2);
				}
			} else {
				mon_hp_bg_sp [i].display_bg_b = false;
				mon_hp_sp [i].deactive_all ();
			}
		} else {
			mon_hp_obj [i].active = false;
		}
	}
	
	/// <summary>
	/// Water heal for one ally. It either fills HP to the maximum or adds per-second healing
	/// through c.Increase capped at hp_max, then refreshes the bar and the heal particle.
	/// </summary>
	void Our_AI_stand_everyframe_ea_heal (int i)
	{
		if (c.Hero_Skill_Is_LevelMax (6)) {
			last_damage = (int)our_sp [i].hp_max;
			our_sp [i].hp = last_damage;
		} else {
			last_damage = (int)c.MinL(skill_damage_at[C_SKILL_2_WATER], 1);
			
			our_sp [i].hp = c.Increase (our_sp [i].hp, last_damage * cur_deltatime, our_sp [i].hp_max);
		}
		
		HitEffect_view_hp (our_sp [i]);
		
		float dsx = our_sp [i].distance_x;
		float dsy = our_sp [i]._trans.position.y + our_sp [i].hp_hotspot_y + 30;
		
		// The first heal takes the next ring slot and keeps reusing it. Setting the timer to 1 on
		// every healed frame keeps the particle visible until a second after healing stops.
		if (!our_sp [i].heal_particle_b) {
			our_sp [i].heal_particle_i = heal_prefab_i;
			Particle_Heal_insert (dsx, dsy);
			our_sp [i].heal_particle_b = true;
		} else {
			heal_prefab [our_sp [i].heal_particle_i].active = true;
			Particle_Heal_move (our_sp [i].heal_particle_i, dsx, dsy);
		}
		
		heal_particle_time_f [our_sp [i].heal_particle_i] = 1;
	}
	
	/// <summary>
	/// Wind buff: attack becomes at_org plus the wind bonus for this frame, and a particle trails
	/// 10 units right of the unit, kept alive the same way as the heal particle.
	/// </summary>
	void Our_AI_stand_everyframe_ea_wind (int i)
	{
		float dsx = our_sp [i].distance_x + 10;
		float dsy = our_sp [i]._trans.position.y + our_sp [i].hp_hotspot_y + 30;
		
		our_sp [i].at = our_sp [i].at_org + skill_damage_at [C_SKILL_3_WIND];
		
		if (!our_sp [i].wind_particle_b) {
			our_sp [i].wind_particle_i = wind_prefab_i;
			Particle_Wind_insert (dsx, dsy, i);
			our_sp [i].wind_particle_b = true;
		} else {
			wind_prefab [our_sp [i].wind_particle_i].active = true;
			Particle_Wind_move (our_sp [i].wind_particle_i, dsx, dsy);
		}
		
		wind_particle_time_f [our_sp [i].wind_particle_i] = 1;
	}
	
	/// <summary>
	/// Per-frame upkeep for one ally: map dot, skill areas, HP bar, bullet hits, and for the hero
	/// also the book and natural regeneration.
	/// </summary>
	void Our_AI_stand_everyframe_ea (int i)
	{
		our_map_point_sp [i].Set_Distance (our_sp [i].distance_x - 640);

		if (our_sp [i].IsAT_Enable_anistate ()) {
			//active skill
			if (c.skill_check_hit_r_b [C_SKILL_2_WATER] && c.IsValidRect2Rect (our_sp [i].hit_r, c.skill_check_hit_r [C_SKILL_2_WATER])) {
				Our_AI_stand_everyframe_ea_heal (i);
			}

			// Outside the wind area attack drops back to at_org. That reset happens only while the
			// ally can take hits, so a buff can outlast the area during other animations.
			if (c.skill_check_hit_r_b [C_SKILL_3_WIND] && c.IsValidRect2Rect (our_sp [i].hit_r, c.skill_check_hit_r [C_SKILL_3_WIND])) {
				Our_AI_stand_everyframe_ea_wind (i);
			} else {
				our_sp [i].at = our_sp [i].at_org;
			}
			
		}
		
		bool b = our_hp_bg_obj [i].active;
		if (b) {
			if (our_hp_bg_sp [i].make_sp_b) {
				our_hp_bg_sp [i].SetPos (our_sp [i]);
			}
			if (our_sp [i].HP_IsView_Enable ()) {
				if (our_hp_sp [i].make_sp_b) {
					c.SetPosition (our_hp_sp [i]._trans, our_hp_bg_sp [i]._trans.position.x - (our_hp_sp [i].mon_width - our_hp_sp [i]._trans.localScale.x) / 2, our_hp_bg_sp [i]._trans.position.y, our_hp_bg_sp [i]._trans.position.z - 2);
				}
			} else {
				our_hp_bg_sp [i].display_bg_b = false;
				our_hp_sp [i].deactive_all ();
			}
		} else {
			our_hp_obj [i].active = false;
		}
		
		Bullets_Check_Hit (our_sp [i]);
		
		if (our_sp [i].hero_b) {
			// The book hovers 85 units left of the hero, at y -100. Sound 32 plays when the book
			// switches to its active state from another state.
			hero_book_sp.distance_to_x = our_sp[i].distance_x - 85;
			hero_book_sp.distance_to_y = -100;
			if (Skill_IsEnable_View ()) {
				if (hero_book_sp.ani_state != 0) {
					Sound_effect_set (32);
				}
				hero_book_sp.SetAni_Active ();
			} else {
				hero_book_sp.SetAni_Deactive ();
			}
			
			//natural recharge
			our_sp [i].hp = c.Increase (our_sp [i].hp, hero_recharge_hp_f * cur_deltatime, our_sp [i].hp_max);
		}
	}
	
	
	/// <summary>
	/// Handles units whose current animation has just reached its last frame. Dying units free
	/// their slot. The others check that their target still exists and is in reach, then stand or
	/// move on and recompute their attack delay. Our_AI calls it once for allies and once for
	/// monsters, with the arrays swapped.
	/// </summary>
	void Our_AI_stand_endframe (SpriteAni_mon[] dst_obj_sp, SpriteAni_mon[] obj_sp, int cnt_max)
	{
		int next_i;
		bool attack_enable_b;
		for (int i=0; i<cnt_max; i++) {
			if (obj_sp [i] == null) {
				continue;
			}
			if (!obj_sp [i].IsEndFrame ()) {
				continue;
			}
			
			if (obj_sp [i].IsAni_die ()) {
				OurMon_destory (obj_sp [i].enemy_b, i);
			} else {
				attack_enable_b = false;
				next_i = obj_sp [i].at_target_mon_n;
				if (next_i >= 0) {
					// A target whose slot is empty is forgotten, and the unit skips the rest of
					// this frame's end-frame handling.
					if (dst_obj_sp [next_i] == null) {
						obj_sp [i].at_target_mon_n = -1;
						continue;
					}
					if (c.IsValidRect2Rect_in_distance (obj_sp [i].distance_x, dst_obj_sp [next_i].distance_x, obj_sp [i].hit_r, dst_obj_sp [next_i].hit_r)) {
						attack_enable_b = true;
					}
				}
				
				if (obj_sp [i].hero_b) {
					Our_AI_stand_endframe_hero_after_stop (obj_sp, i, attack_enable_b);
				} else {
					Our_AI_stand_endframe_general_after_stop (obj_sp, i, attack_enable_b);
				}
				
				obj_sp [i].AT_delay2_calc ();
			}
		}
	}
	
	void Our_AI_stand_everyframe ()
	{
		for (int i=0; i<our_cnt_max; i++) {
			// Debug labels for allies use slots 0–49. Green marks an ally whose attack differs
			// from at_org, such as one under the wind buff.
			if (belvito_debug.Is (true)) { 
				if (our_obj [i] != null) {
					belvito_debug.txt_set (i, "Oi:" + i + ",A:" + our_sp [i].at + "(" + our_sp [i].at_org + ")"
										+ "/D:" + our_sp [i].df + "/H:" + our_sp [i].hp, our_obj [i].transform.position,
										(our_sp [i].at == our_sp [i].at_org) ? Color.blue : Color.green);
				} else {
					belvito_debug.txt_set (i, "");
				}
			}
			if (our_obj [i] == null) {
				continue;
			}
			Our_AI_stand_everyframe_ea (i);
		}
	}
	
	void Mon_AI_stand_everyframe ()
	{
		for (int i=0; i<mon_cnt_max; i++) {
			if (belvito_debug.Is (true)) {
				if (mon_obj [i] != null) {
					belvito_debug.txt_set (i + 50, "Mi:" + i + ",T:" + mon_sp [i].type_n + ",A:" + mon_sp [i].at + "/D:" + mon_sp [i].df + "/H:" + mon_sp [i].hp,
										mon_obj [i].transform.position,
										(i % 2 == 0) ? Color.red : Color.yellow
										);
				} else {
					belvito_debug.txt_set (i + 50, "");
				}
			}
			if (mon_obj [i] == null) {
				continue;
			}
			Mon_AI_stand_everyframe_ea (i);
		}
		// Disarms each ball that hit during this pass, after every monster has been checked, so
		// one ball can damage all overlapping monsters once per damage frame.
		for (int j=0; j<hero_magicball_cnt; j++) {
			if (hero_magicball_damage_hit_b [j]) {
				hero_magicball_damage_r_enable_oneshot_b [j] = false;
				hero_magicball_damage_hit_b [j] = false;
			}
		}
	}
	
	
	/// <summary>
	/// With an arrow held the hero is left alone. A hero still in reach of its target stands and
	/// faces right; otherwise it stops walking and switches to the slow stand frame rate.
	/// </summary>
	void Our_AI_stand_endframe_hero_after_stop (SpriteAni_mon[] obj_sp, int i, bool stop_vs_other_b)
	{
		if (ProcessTouch_Arrow_IsPress ()) {
			return;
		}

		if (stop_vs_other_b) {
			obj_sp [i].SetAni_stand ();
			
			obj_sp [i].SetAni_walk_if_left_turn_right ();
		} else {
			our_sp [i].SetAni_walk_stop ();
			Our_Hero_Set_stand_frame2 ();
		}
	}
	
	/// <summary>
	/// A blocked unit stands. A free unit walks on and may strike the opposing castle if it has
	/// reached the end of the field.
	/// </summary>
	void Our_AI_stand_endframe_general_after_stop (SpriteAni_mon[] obj_sp, int i, bool stop_b)
	{
		if (stop_b) {
			obj_sp [i].SetAni_stand ();
		} else {
			obj_sp [i].SetAni_walk ();
			Our_AI_stand_endframe_castle (obj_sp, i);
		}
	}
	
	void Our_AI_stand_endframe_castle (SpriteAni_mon[] obj_sp, int i)
	{
		// Enemies strike at c.our_distance_x_min and allies at c.our_distance_x_max. A castle with
		// HP left takes the unit's attack, with sound 44 if the tower sprite changed state and 43
		// otherwise. A castle at 0 HP ends the stage, and the unit target moves 500 units past the
		// end.
		if (obj_sp [i].enemy_b && obj_sp [i].distance_x == c.our_distance_x_min) {
			if (c.Our_HP > 0) {
				obj_sp [i].SetAni_attack ();
				
				int old_tower_our_sp_ani_state = tower_our_sp.ani_state;
				c.Calc_Our_HP (obj_sp [i].at, tower_our_sp);
				
				Sound_effect_set (old_tower_our_sp_ani_state != tower_our_sp.ani_state ? 44 : 43);
				
				HitEffect_nosound (obj_sp [i]);
			} else {
				obj_sp [i].distance_to_x = c.our_distance_x_min - 500;
				Sound_effect_set (44);
				SetState_GameOver ();
			}
		} else if (!obj_sp [i].enemy_b && obj_sp [i].distance_x == c.our_distance_x_max) {
			if (c.Enemy_HP > 0) {
				obj_sp [i].SetAni_attack ();
				
				int tower_enemy_sp_state = tower_enemy_sp.ani_state;
				c.Calc_Enemy_HP (obj_sp [i].at, tower_enemy_sp);
				
				Sound_effect_set (tower_enemy_sp_state != tower_enemy_sp.ani_state ? 44 : 43);
				
				HitEffect_nosound (obj_sp [i]);
			} else {
				obj_sp [i].distance_to_x = c.our_distance_x_max + 500;
				Sound_effect_set (44);
				SetState_StageClear ();
			}
		}
	}
	
	/// <summary>
	/// Frees every bullet that has reached its end point without hitting anything.
	/// </summary>
	void Our_AI_Bullets ()
	{
		for (int i=0; i<=bullets_end_i; i++) {
			if (bullets_obj [i] == null || !bullets_sp [i].IsArrived ()) {
				continue;
			}
			Bullets_destory (i);
		}
	}

	/// <summary>
	/// Every live ally is paired with every live monster, in slot order, so the hero in slot 0 goes
	/// first. A pair returning true, or an ally destroyed on the way, ends that ally's row. After
	/// the pairs, per-frame upkeep and end-frame handling run for allies and then monsters, and
	/// finally bullets.
	/// </summary>
	void Our_AI ()
	{
		
		for (int i=0; i<our_cnt_max; i++) {
			if (our_obj [i] == null) {
				continue;
			}
			cur_our_i = i;
			cur_our = our_sp [i];
			for (int j=0; j<mon_cnt_max; j++) {
				if (mon_obj [j] == null) {
					continue;
				}
				cur_mon_i = j;
				cur_mon = mon_sp [j];
				if (Our_AI_vs () || cur_our == null) {
					break;
				}
			}
		}
		
		Our_AI_stand_everyframe ();
		Our_AI_stand_endframe (mon_sp, our_sp, our_cnt_max);
		
		Mon_AI_stand_everyframe ();
		Our_AI_stand_endframe (our_sp, mon_sp, mon_cnt_max);
		
		Our_AI_Bullets ();
	}
	
	
	
	

	//===============================
	// Hero ..
	//===============================
	bool Our_Hero_IsAlive ()
	{
		// Alive means ally slot 0 holds a unit with HP left; Our_Hero_IsSet2 only checks that the
		// slot is filled, which is also true during the death animation.
		return our_obj [0] != null && !our_sp [0].IsNothingHP () ? true : false;
	}
	bool Our_Hero_IsSet2 ()
	{
		return our_obj [0] != null ? true : false;
	}
	
	void Our_Hero_Set_basic_frame ()
	{
		// Walk frame delay drops by 0.0015 per move-speed level, e.g. 0.06 at level 0 and 0.03 at
		// level 20.
		our_sp [0].FrameDelayTime = c_walk_framedelaytime_slow_f - 0.0015f * c.Hero_Skill_Lv_move_speed ();
	}
	
	void Our_Hero_Set_stand_frame2 ()
	{
		our_sp [0].FrameDelayTime = c_hero_stand_framedelaytime_f;
	}

	/// <summary>
	/// Starts the respawn wait from zero, hides the magic box and the book, and shows the respawn
	/// gauge.
	/// </summary>
	void Our_Hero_die_reset ()
	{
		hero_restart_f = 0;
		ui_obj [C_UI_MAGICBOX_I].active = false;
		hero_book_sp.SetAni_Deactive ();
		hero_book_obj.active = false;
		Hero_respawn_gage_view (true);
	}
	
	/// <summary>
	/// True if any of the first hero_magicball_cnt balls is idle.
	/// </summary>
	bool Our_Hero_update_magicball_shoot_is_enable ()
	{
		for (int i=0; i<hero_magicball_cnt; i++) {
			if (!hero_magicball_sp [i].fly_b) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fires the first idle ball from near the hero. The start is 25 right and 125 in y from the
	/// hero, jittered through c.GetRnd, and the end point is the saved target minus 100 in x and 30
	/// in y. Row i of the table supplies its flight count and power. Returns false when every ball
	/// is in flight.
	/// </summary>
	bool Our_Hero_update_magicball_shoot ()
	{
		for (int i=0; i<hero_magicball_cnt; i++) {
			if (hero_magicball_sp [i].fly_b) {
				continue;
			}
			
			hero_magicball_obj [i].active = true;
			hero_magicball_sp [i].fly_b = true;
			
			hero_magicball_sp [i].ResetToX (our_sp [0].distance_x + 25 + c.GetRnd (60) - 30);
			hero_magicball_sp [i].ResetToY (our_sp [0].distance_y - 125 + c.GetRnd (40) - 20);
			
			hero_magicball_sp [i].distance_to_x = last_hero_faryattack_dsx - 100;
			hero_magicball_sp [i].distance_to_y = last_hero_faryattack_dsy - 30;
			hero_magicball_sp [i].distance_cnt = c_hero_magicball_distance_cnt_power [i][0];
			hero_magicball_sp [i].power = c_hero_magicball_distance_cnt_power [i][1];
			hero_magicball_sp [i].Reset ();
			hero_magicball_sp [i].Update_set_positon ();
			Sound_effect_set (20);

			return true;
		}
		
		return false;
	}

	void Our_Hero_update_magicball_fly ()
	{
		//fire magicball
		for (int i=0; i<hero_magicball_cnt; i++) {
			// Every ball's damage window counts down, even idle ones. A window above 0 together
			// with the one-shot flag is what lets the ball hurt a monster.
			hero_magicball_damage_f [i] = c.Decrease(hero_magicball_damage_f [i], cur_deltatime, 0);
			if (!hero_magicball_sp [i].fly_b) {
				continue;
			}
			
			// On a damage frame the ball copies its hit rectangle and reopens a window of one
			// frame delay.
			if (hero_magicball_sp[i].IsValid_Damage_i()) {
				hero_magicball_damage_f [i] = hero_magicball_sp [i].FrameDelayTime;
				hero_magicball_damage_r [i] = c.RectCopy (hero_magicball_damage_r [i], hero_magicball_sp [i].hit_r);
				hero_magicball_damage_r_enable_oneshot_b [i] = true;
			} 
			// On the last animation frame the ball goes back to the idle pool.
			if (hero_magicball_sp [i].IsValid_LastAniFrame ()) {
				hero_magicball_sp [i].fly_b = false;
				hero_magicball_obj [i].active = false;
			}
		}
	}

	void Our_Hero_update ()
	{
		Our_Hero_update_magicball_fly ();
		
		// While slot 0 is empty the respawn time runs and c.hero_display_respawn_time_n shows the
		// seconds left. The hero returns only when no word is being typed or graded; otherwise
		// skill mana refills by time through c.Calc_SkillManaPoint_bytime.
		if (!Our_Hero_IsSet2 ()) {
			hero_restart_f += cur_deltatime;
			c.hero_display_respawn_time_n = (int)c.MinL (hero_restart_wake_f - hero_restart_f, 0);
			if (hero_restart_f > hero_restart_wake_f && !word_effecting_b && !word_typing_b) {
				Our_Hero_wake_up ();
			}
		} else {
			c.Calc_SkillManaPoint_bytime ();
		}
	}

	bool Our_Hero_Isin_Screen ()
	{
		// Default on-screen margin of 240 for the hero's target x.
		return Our_Hero_Isin_Screen (240);
	}
	bool Our_Hero_Isin_Screen (float df)
	{
		float our_hero_dsx = our_sp [0].distance_to_x;
		return (c.BgScroll_Isin_camera_pos (our_hero_dsx, df));
	}

	void Our_Hero_wake_up ()
	{
		// Shows the arrows and magic box, queues the hero for insertion on the next gaming frame
		// and hides the respawn gauge; the book is reused rather than recreated.
		ui_obj [C_UI_ARROW_LEFT_I].active = true;
		ui_obj [C_UI_ARROW_RIGHT_I].active = true;
		ui_obj [C_UI_MAGICBOX_I].active = true;
		Our_Hero_insert ();
		hero_book_obj.active = true;		
		Hero_respawn_gage_view (false);
	}
	
	void Our_Hero_insert ()
	{
		// The wake flag makes Our_insert use slot 0 and the hero type, whatever unit type is
		// queued.
		Our_hero_wake_up_b = true;
		Our_insert_ready_b = true;
	}



	//============================
	//char move and destory
	//============================
	void Our_resets ()
	{
		// Builds the per-slot pools (map dot, HP background, HP bar) and empties every unit slot.
		// The pools start inactive, and the HP bars are created at z 100.
		for (int i=0; i<C_OUR_OBJ_MAX; i++) {
			our_obj [i] = null;
			our_sp [i] = null;
			
			//map_point_obj
			our_map_point_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui_point"), transform.position, transform.rotation);
			our_map_point_obj [i].AddComponent <SpriteAni_UI_point> ();
			our_map_point_sp [i] = our_map_point_obj [i].GetComponent<SpriteAni_UI_point> ();
			our_map_point_sp [i].ani_state = 0;
			our_map_point_obj [i].active = false;
			
			//hp_bg_obj
			our_hp_bg_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/guage_hp_bg"), transform.position, transform.rotation);
			our_hp_bg_obj [i].AddComponent <SpriteAni_hp_bar_bg> ();
			our_hp_bg_sp [i] = our_hp_bg_obj [i].GetComponent<SpriteAni_hp_bar_bg> ();
			our_hp_bg_obj [i].active = false;
			
			//hp_bar
			our_hp_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/guage_hp_our"), new Vector3 (0, 0, 100), transform.rotation);
			our_hp_obj [i].AddComponent <SpriteAni_hp_bar_our> ();
			our_hp_sp [i] = our_hp_obj [i].GetComponent<SpriteAni_hp_bar_our> ();
			our_hp_obj [i].active = false;
		}
		
		// Queues the hero, so the first gaming frame inserts it.
		Our_Hero_insert ();
	}

	int Our_getNull_i ()
	{
		// Starts at 1, because slot 0 belongs only to the hero; returns -1 when every regular slot
		// is taken.
		for (int i=1; i<our_cnt_max; i++) {
			if (our_obj [i] == null) {
				return i;
			}
		}
		
		return -1;
	}

	bool Our_Is_NoSlot()
	{
		// make char is disable during tutorial.
		return (tutorial_b || Our_getNull_i () < 0);
	}

	void Our_set_y_random (int obj_i, GameObject obj, int type_n, SpriteAni_mon sp)
	{
		// Gives the unit a y from c.GetRnd(c.our_distance_y_max) and records its type and slot
		// index on the sprite; used for monsters too.
		sp.ResetToY (c.GetRnd (c.our_distance_y_max));
		sp.type_n = type_n;
		sp.obj_i = obj_i;
	}
	
	//=======================================
	
	void Hero_respawn_gage_view (bool b)
	{
		// True shows the respawn gauge and false hides it, through SetZ_Is_respawn.
		ui_sp [C_UI_RESPAWN_I].SetZ_Is_respawn (b);
	}
	
	
	//=======================================
	void Our_insert ()
	{
		int i = 0;
		// The hero insert uses slot 0 and does nothing if the slot is still occupied (e.g. during
		// the death animation); the wake flag is cleared only when the hero actually enters.
		if (Our_hero_wake_up_b) {
			if (Our_Hero_IsSet2 ()) {
				return;
			} else {
				i = 0;
				our_insert_type_n = C_UNIT_HERO_I;
				Our_hero_wake_up_b = false;
			}
		} else {
			// A regular unit needs a free slot and our_cnt below our_cnt_max; otherwise the button
			// that queued it flashes the refusal effect.
			i = Our_getNull_i ();
			if (i < 0 || our_cnt >= our_cnt_max) {
				cp_effect_max_so_cant_create (last_cpbtn_click_i);
				return;
			}
		}
		
		// Prefab numbers are type + 1, so the hero (type 3) loads char_4.
		s = "Objects/_game/char_" + (our_insert_type_n + 1);
		our_obj [i] = (GameObject)(UnityEngine.Object.Instantiate (Resources.Load (s), transform.position, transform.rotation));
		
		c.Our_AddScrpit (our_obj [i], our_insert_type_n); //need type_n
		
		our_sp_b [i] = true;
		our_sp [i] = our_obj [i].GetComponent<SpriteAni_mon> ();
		our_map_point_sp [i].gameObject.active = true;
		
		Our_set_y_random (i, our_obj [i], our_insert_type_n, our_sp [i]);
		// The hero's lane y is half of the maximum plus 20. All of its stats, regen rates, skill
		// strengths and mana costs are re-read from the current skill levels on every entry.
		if (our_insert_type_n == C_UNIT_HERO_I) {
			our_sp [i].ResetToY (c.our_distance_y_max / 2 + 20);
			our_sp [i].speed_f = c.GetAscCnt (c.Hero_Skill_Lv_move_speed (), c_user_speed_by_hero_lv);
			Our_Hero_Set_stand_frame2 ();
			// E.g. wish_bress level 0 gives a 30-second respawn and 1.0 HP per second of
			// regeneration.
			hero_restart_wake_f = c_user_regen_time [c.Hero_Skill_Lv_wish_bress ()];
			hero_recharge_hp_f = c_hero_recharge_hp [c.Hero_Skill_Lv_wish_bress ()];
			
			c.cur_cp_delta_f = c_cur_cp_delta [c.Hero_Skill_Lv_cp_ball ()];
			c.cur_skill_mana_delta_f = c_cur_skill_mana_delta [c.Hero_Skill_Lv_skill_focus ()];
			
			skill_damage_at [C_SKILL_1_FIRE] = c_skill_damage_at_1_fire [c.Hero_Skill_Lv_fire_breath ()];
			c.hero_skill_mana_need [C_SKILL_1_FIRE] = c.hero_skill_mana_need_1_fire [c.Hero_Skill_Lv_fire_breath ()];
			
			skill_damage_at [C_SKILL_2_WATER] = c_skill_damage_at_2_water [c.Hero_Skill_Lv_water_bless ()];
			c.hero_skill_mana_need [C_SKILL_2_WATER] = c.hero_skill_mana_need_2_water [c.Hero_Skill_Lv_water_bless ()];
			
			skill_damage_at [C_SKILL_3_WIND] = c_skill_damage_at_3_wind [c.Hero_Skill_Lv_wind_spirit ()];
			c.hero_skill_mana_need [C_SKILL_3_WIND] = c.hero_skill_mana_need_3_wind [c.Hero_Skill_Lv_wind_spirit ()];
			
			skill_damage_at [C_SKILL_4_EARTH] = c_skill_damage_at_4_earth [c.Hero_Skill_Lv_ground_angry ()];
			c.hero_skill_mana_need [C_SKILL_4_EARTH] = c.hero_skill_mana_need_4_ground [c.Hero_Skill_Lv_ground_angry ()];
			
			// The book is created on the first entry only and reused after each respawn.
			if (hero_book_obj == null) {
				hero_book_obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_book"), transform.position, transform.rotation);
				hero_book_obj.AddComponent <SpriteAni_skill_book> ();
				hero_book_sp = hero_book_obj.GetComponent<SpriteAni_skill_book> ();
			}
			hero_book_sp.ResetToXY (200f, -100f);
			// Each hero entry moves the camera target back to 0 and refills skill mana.
			c.bg_distance_to_x = 0f;

			c.cur_skill_mana = c.max_skill_mana;
		}
		// Spawn effect at the ally start line; monsters get one at the far end in Mon_insert.
		Regen_insert (c.our_distance_x_min);


		Sound_effect_set (c.Sound_Creator(our_sp[i]));
		our_cnt ++;
	}

	//mon
	void Mon_resets ()
	{
		// Same pool setup as Our_resets. Monster map dots use ani_state 1 and ally dots use 0.
		for (int i=0; i<C_MON_OBJ_MAX; i++) {
			mon_obj [i] = null;
			mon_sp [i] = null;
			
			//map_point_obj
			mon_map_point_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui_point"), transform.position, transform.rotation);
			mon_map_point_obj [i].AddComponent <SpriteAni_UI_point> ();
			mon_map_point_sp [i] = mon_map_point_obj [i].GetComponent<SpriteAni_UI_point> ();
			mon_map_point_sp [i].ani_state = 1;
			mon_map_point_obj [i].active = false;
			
			//hp_bg_obj
			mon_hp_bg_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/guage_hp_bg"), transform.position, transform.rotation);
			mon_hp_bg_obj [i].AddComponent <SpriteAni_hp_bar_bg> ();
			mon_hp_bg_sp [i] = mon_hp_bg_obj [i].GetComponent<SpriteAni_hp_bar_bg> ();
			mon_hp_bg_obj [i].active = false;

			//hp_bar
			mon_hp_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/guage_hp_mon"), new Vector3 (0, 0, 100), transform.rotation);
			mon_hp_obj [i].AddComponent <SpriteAni_hp_bar_mon> ();
			mon_hp_sp [i] = mon_hp_obj [i].GetComponent<SpriteAni_hp_bar_mon> ();
			mon_hp_obj [i].active = false;
		}
	}

	int Mon_getNull_i ()
	{
		// Unlike Our_getNull_i, monster slot 0 can be used.
		for (int i=0; i<mon_cnt_max; i++) {
			if (mon_obj [i] == null) {
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Spawns the monsters of the current c.stage_table row. The row's second value picks a
	/// c.mon_group entry, falling back to group 0 when out of range. The group's first value is the
	/// spawn interval and the rest are monster types. E.g. group {2, 0, 0, 3} spawns types 0, 0 and
	/// 3 two seconds apart, then moves to the next row, which wraps to row 0 after the last.
	/// </summary>
	void Mon_increases_by_group ()
	{
		int stage_table_group_i = c.stage_table [stage][stage_table_i][1];
		if (stage_table_group_i > c.mon_group.Length - 1) {
			stage_table_group_i = 0;
		}
		float in_time = c.mon_group [stage_table_group_i][0];
		if (mon_group_inserting_delay_f >= in_time) {
			mon_group_inserting_delay_f = 0;
			
			mon_insert_type_n = (int)c.mon_group [stage_table_group_i][mon_group_i + 1];
			// A failed insert (full or tutorial) keeps the same group position and tries again one
			// interval later. mon_cnt is counted here, not in Mon_insert.
			if (Mon_insert ()) {
				mon_cnt++;
				mon_group_i++;
				if (mon_group_i > c.mon_group[stage_table_group_i].Length - 2) {
					mon_group_inserting_b = false;
					stage_table_delay_f = 0;
					stage_table_i++;
					if (stage_table_i > c.stage_table [stage].Length-1) {
						stage_table_i = 0;
					}
				}
			}
		}
		mon_group_inserting_delay_f += cur_deltatime;
	}
	/// <summary>
	/// Waits out the current row's delay. Time does not count while units are paused by the skill
	/// pan.
	/// </summary>
	void Mon_increases_check_time ()
	{
		if (c.unit_pauseSW) {
			return;
		}
		stage_table_delay_f += cur_deltatime;
		float in_time = c.stage_table [stage][stage_table_i][0];
		if (stage_table_delay_f >= in_time) {
			mon_group_inserting_b = true;
			// The group starts with only this frame's time on its interval timer, so its first
			// monster comes one full interval later.
			mon_group_inserting_delay_f = cur_deltatime;
			mon_group_i = 0;
		}
	}
	void Mon_increases ()
	{
		if (mon_group_inserting_b) {
			Mon_increases_by_group ();
		} else {
			Mon_increases_check_time ();
		}
	}
	
	/// <summary>
	/// Fails when all 50 slots are taken and always during the tutorial. Type is run through
	/// c.ValidN with 0 and 11, and the prefab is mon_&lt;type + 1&gt;.
	/// </summary>
	bool Mon_insert ()
	{
		int i = Mon_getNull_i ();
		if (i < 0 || tutorial_b) {
			return false;
		}

		mon_insert_type_n = c.ValidN(mon_insert_type_n, 0, 11);
		s = "Objects/_game/mon_" + (mon_insert_type_n + 1);
		mon_obj [i] = (GameObject)(UnityEngine.Object.Instantiate (Resources.Load (s), transform.position, transform.rotation));
		
		
		c.Mon_AddScrpit (mon_obj [i], mon_insert_type_n);
		
		mon_sp [i] = mon_obj [i].GetComponent<SpriteAni_mon> ();
		mon_map_point_obj [i].active = true;
		
		Our_set_y_random (i, mon_obj [i], mon_insert_type_n, mon_sp [i]);
		
		mon_sp_b [i] = true;
		
		Regen_insert (c.our_distance_x_max);
		Sound_effect_set (c.Sound_Creator (mon_sp [i]));

		return true;
	}
	
	
	/// <summary>
	/// Builds one grade sprite from Objects/_game/&lt;fname_s&gt; and adds the component that
	/// matches its index.
	/// </summary>
	void UI_create_grade (int i, string fname_s)
	{
		ui_grade_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/" + fname_s), transform.position, transform.rotation);
		switch (i) {
		case C_UI_GRADE_MISS_I://miss
			ui_grade_obj [i].AddComponent <SpriteAni_UI_miss> ();
			break;
		case C_UI_GRADE_BAD_I: //bad
			ui_grade_obj [i].AddComponent <SpriteAni_UI_bad> ();
			break;
		case C_UI_GRADE_GOOD_I://good
			ui_grade_obj [i].AddComponent <SpriteAni_UI_good> ();
			break;
		case C_UI_GRADE_AWESOME_I://awesome
			ui_grade_obj [i].AddComponent <SpriteAni_UI_awesome> ();
			break;
		case C_UI_GRADE_AWESOME_GOOD_EF_I: //awesome, good ef_particle
			ui_grade_obj [i].AddComponent <SpriteAni_UI_awesome_particle> ();
			break;
		}
		ui_grade_sp [i] = ui_grade_obj [i].GetComponent<SpriteAni> ();
	}
	
	/// <summary>
	/// Generic HUD sprite from the game_ui prefab; ui_state_n selects its animation.
	/// </summary>
	void UI_create (int i, int ui_state_n)
	{
		ui_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui"), transform.position, transform.rotation);
		ui_obj [i].AddComponent <SpriteAni_UI> ();
		ui_sp [i] = ui_obj [i].GetComponent<SpriteAni_UI> ();
		ui_sp [i].ani_state = ui_state_n;
	}
	
	/// <summary>
	/// Skill-pan sprite created at z 100.
	/// </summary>
	void UI2_create (int i, int ui_state_n)
	{
		Vector3 z_v = transform.position;
		z_v.z = 100;
		ui2_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui2"), z_v, transform.rotation);
		ui2_obj [i].AddComponent <SpriteAni_UI2> ();
		ui2_sp [i] = ui2_obj [i].GetComponent<SpriteAni_UI2> ();
		ui2_sp [i].ani_state = ui_state_n;
	}
	
	/// <summary>
	/// Splits the points into three digits, e.g. 257 → 2, 5, 7; values of 1000 or more show only
	/// their last three digits.
	/// </summary>
	void UI_SetCP_Num (int n)
	{
		ui_num_cp_sp [0].char_n = n / 100 % 10;
		ui_num_cp_sp [1].char_n = n / 10 % 10;
		ui_num_cp_sp [2].char_n = n % 10;
		for (int i=0; i<C_CP_NUM_MAX; i++) {
			ui_num_cp_sp [i].Update_by_user (ui_num_cp_sp [i].char_n);
		}
	}
	
	/// <summary>
	/// The balloon box sits 150 units right of the hero.
	/// </summary>
	void UI_Set_BallonTxt_setpos_front_hero ()
	{
		ui_sp [C_UI_TXTBOX_I].ResetToX (our_sp [0].distance_x + 150);
		ui_sp [C_UI_TXTBOX_I].Update_TextBox_by_manual();
	}
	
	void UI_Set_BallonTxt ()
	{
		// Re-laid out every frame while the balloon is shown; it follows the hero only while the
		// hero is alive.
		if (!ballon_display_b) {
			return;
		}

		if(Our_Hero_IsAlive())
		{
			UI_Set_BallonTxt_setpos_front_hero();
		}

		int k;
		
		// Size class by word length: up to 9 letters → 0, up to 12 → 1, longer → 2.
		int n = word_s.Length;

		int pxi;
		if (n <= 9) {
			pxi = 0;
		} else if (n <= 12) {
			pxi = 1;
		} else {
			pxi = 2;
		}
		

		float txtball_width_x = ui_ballon_txt_obj [0].transform.localScale.x;
		
		// Centres the letters on the box. E.g. 5 letters at spacing 40 land at box x −80, −40, 0,
		// +40, +80, since the half sprite width is added here and subtracted again per letter.
		ui_ballon_txt_p.x = ui_sp[C_UI_TXTBOX_I]._trans.position.x - (n - 1) * word_width[pxi] / 2 + (txtball_width_x / 2);
		ui_ballon_txt_p.y = ui_sp [C_UI_TXTBOX_I]._trans.position.y + 13 + 13;
		
		for (int i=0; i<n; i++) {
			// k is the letter's offset from 'a'. Letters already typed (index below last_key_ch_i)
			// use frame 1.
			k = word_s [i] - 'a';
			ui_ballon_txt_sp[i].Update_by_user(i < last_key_ch_i ? 1 : 0, k, scale_f[pxi]);
			c.SetPosition (ui_ballon_txt_obj [i].transform, ui_ballon_txt_p.x + (word_width[pxi] * i) - (txtball_width_x / 2), ui_ballon_txt_p.y, game_pan_v.z - 4);
		}
		
		c.SetPosition (ui_ballon_txt_kor_obj.transform, ui_sp [C_UI_TXTBOX_I]._trans.position.x, ui_sp [C_UI_TXTBOX_I]._trans.position.y - 24, game_pan_v.z - 4);
	}
	/// <summary>
	/// Turns on the box, one letter sprite per letter of word_s and the Korean line, then lays them
	/// out at once.
	/// </summary>
	void UI_Set_BallonTxt_On ()
	{
		ballon_display_b = true;
		
		int n = word_s.Length;
		
		ui_obj [C_UI_TXTBOX_I].active = true;
		for (int i=0; i<n; i++) {
			ui_ballon_txt_obj [i].active = true;
		}
		ui_ballon_txt_kor_obj.active = true;
		
		UI_Set_BallonTxt ();
	}
	
	/// <summary>
	/// Hides all 19 letter sprites, not just the current word's.
	/// </summary>
	void UI_Set_BallonTxt_Off ()
	{
		ballon_display_b = false;
		ui_obj [C_UI_TXTBOX_I].active = false;
		for (int i=0; i<C_BALLON_TEXT_MAX; i++) {
			ui_ballon_txt_obj [i].active = false;
		}
		ui_ballon_txt_kor_obj.active = false;
	}
	
	
	/// <summary>
	/// Builds the HUD: c.CP_Init, fixed sprites, three sprites per creator button, grade effects,
	/// CP digits, skill pan, balloon, towers and menus.
	/// </summary>
	void UI_create ()
	{
		c.CP_Init ();
		//our creater btn = 8(0)~13(5)
		//our creater btn_shaodow = 14(0)~19(5)
		UI_create (0, 0);
		UI_create (1, 3);
		UI_create (2, 4);
		UI_create (3, 5);
		UI_create (4, 6);
		UI_create (C_UI_ARROW_LEFT_I, 7);
		UI_create (C_UI_ARROW_RIGHT_I, 8);
		UI_create (C_UI_PAUSE_BTN_I, 9);
		
		// For creator i, the idle marker sits at slot 28 + i with state 28 + i, the button at 8 +
		// i with state 10 + i, and the shadow at 14 + i with state 16 + i.
		for (int i=0; i<c.C_CP_LIST_MAX; i++) {
			UI_create (C_UI_OUR_CREATOR_BTN_STAY_1_I + i, i + 28);
			UI_create (C_UI_OUR_CREATOR_BTN_1_I + i, i + C_UI_OUR_CREATOR_BTN_1_I + 2);
			UI_create (C_UI_OUR_CREATOR_BTN_SHADOW_1_I + i, i + C_UI_OUR_CREATOR_BTN_SHADOW_1_I + 2);
		}
		UI_create (C_UI_TXTBOX_I, 22);
		UI_create (C_UI_MAGICBOX_I, 23);
		UI_create (C_UI_RESPAWN_I, 34);
		
		UI_create_grade (C_UI_GRADE_MISS_I, "ef_mask_miss");
		UI_create_grade (C_UI_GRADE_BAD_I, "ef_mask_bad");
		UI_create_grade (C_UI_GRADE_GOOD_I, "ef_mask_good");
		UI_create_grade (C_UI_GRADE_AWESOME_I, "ef_mask_awesome");
		UI_create_grade (C_UI_GRADE_AWESOME_GOOD_EF_I, "ef_mask_awesome_p");


		// CP digits sit 550 right and 256 below the game panel origin, 15 units apart.
		ui_num_cp_p.x = 550f;
		ui_num_cp_p.y = -256f;
		for (int i=0; i<C_CP_NUM_MAX; i++) {
			ui_num_cp [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/pan_num"), transform.position, transform.rotation);
			ui_num_cp [i].AddComponent <SpriteAni_Pan_num> ();
			
			c.SetPosition (ui_num_cp [i].transform, game_pan_v.x + ui_num_cp_p.x + 15 * i, game_pan_v.y + ui_num_cp_p.y, game_pan_v.z - 4);
			ui_num_cp_sp [i] = ui_num_cp [i].GetComponent<SpriteAni_Pan_num> ();
			ui_num_cp_sp [i].char_n = -1;
		}
		
		Skill_create ();
		
		for (int i=0; i<C_BALLON_TEXT_MAX; i++) {
			ui_ballon_txt_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/pan_txt_ballon"), transform.position, transform.rotation);
			ui_ballon_txt_obj [i].AddComponent <SpriteAni_Pan_ballon_txt> ();
			c.SetPosition (ui_ballon_txt_obj [i].transform, ui_ballon_txt_p.x + 30 * i, ui_ballon_txt_p.y, 100);
			ui_ballon_txt_sp [i] = ui_ballon_txt_obj [i].GetComponent<SpriteAni_Pan_ballon_txt> ();
			ui_ballon_txt_sp [i].char_n = 0;
		}
		
		ui_ballon_txt_kor_obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/pan_txt_ballon_kor"), transform.position, transform.rotation);
		c.SetPosition (ui_ballon_txt_kor_obj.transform, ui_ballon_txt_p.x, ui_ballon_txt_p.y, 100);
		ui_ballon_txt_kor_tm = ui_ballon_txt_kor_obj.GetComponent<TextMesh> ();
		
		//init ui
		for (int i=0; i<C_UI_GRADE_OBJ_MAX; i++) {
			ui_grade_obj [i].active = false;
		}
		// Buttons start hidden until UI_update shows the affordable ones; idle markers show only
		// for the user_unit_creater_cnt creators the player has.
		for (int i=0; i<c.C_CP_LIST_MAX; i++) {
			ui_obj [C_UI_OUR_CREATOR_BTN_1_I + i].active = false;
			ui_obj [C_UI_OUR_CREATOR_BTN_STAY_1_I + i].active = (i < user_unit_creater_cnt) ? true : false;
			
		}
		
		// Index 0 is the ally tower and index 1 the enemy tower, both at x 0 and the game panel's
		// y.
		for (int i=0; i<C_TOWER_MAX; i++) {
			//obj
			tower_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ((i == 0) ? 
			    "Objects/_game/tower_ally" : "Objects/_game/tower_enemy"), transform.position, transform.rotation);
			c.SetPosition (tower_obj [i].transform, 0, game_pan_v.y, 0);
		}
		
		tower_obj [0].AddComponent <SpriteAni_tower_ally> ();
		tower_obj [1].AddComponent <SpriteAni_tower_enemy> ();
		tower_our_sp = tower_obj [0].GetComponent<SpriteAni_tower_ally> ();
		tower_enemy_sp = tower_obj [1].GetComponent<SpriteAni_tower_enemy> ();


		GameMenu_create ();
	}
	
	

	
	/// <summary>
	/// Result-style sprite from game_ui3 at depth z; GameMenu_create uses it for the two
	/// ready-screen sprites.
	/// </summary>
	void Menu_create (int i, int ui_state_n, float z)
	{
		menu_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui3"), transform.position, transform.rotation);
		menu_obj [i].AddComponent <SpriteAni_UI_result> ();
		menu_obj [i].transform.position = c.SetVector3_z (menu_obj [i].transform.position, z);
		menu_sp [i] = menu_obj [i].GetComponent<SpriteAni_UI_result> ();
		menu_sp [i].ani_state = ui_state_n;
	}
	

	
	/// <summary>
	/// The ready sprites are drawn with the animation 2 units in front of its panel. The pause,
	/// option and popup menus are built now, and the tutorial overlay only when tutorial_b is set.
	/// </summary>
	void GameMenu_create ()
	{
		Menu_create (C_GM_READY_PAN_I, C_GM_READY_PAN_I, game_pan_v.z);
		Menu_create (C_GM_READY_I, C_GM_READY_I, game_pan_v.z - 2);
		pause_menu.UI_create (transform, true);
		option_menu.UI_create (transform);
		popup_menu.UI_create (transform);
		if(tutorial_b)
		{
			tutorial_menu.UI_create(transform);
			tutorial_menu.UI_active(true);
			tutorial_menu.UI_Set();
		}
	}

	//skill
	void Skill_update_bg ()
	{
		hero_skill_pan_width = c.Increase(hero_skill_pan_width, 1000f * cur_deltatime, c_hero_skill_pan_width); 
		hero_skill_pan_width = 640f;
		float dsx = 0f;
		float dsy = game_pan_v.y + 10;
		
		ui2_obj [C_UI2_PAN_MEDIUM_I].transform.localScale = c.SetVector3_x (ui2_obj [C_UI2_PAN_MEDIUM_I].transform.localScale, hero_skill_pan_width);
		
		float pan_2_width = c_hero_skill_pan_width - hero_skill_pan_width;
		float pan_2_width_half = c_hero_skill_pan_width;
		c.SetPosition (ui2_obj [C_UI2_PAN_MEDIUM_I].transform,
		       dsx + pan_2_width_half - pan_2_width_half / 32 - pan_2_width / 4 + pan_2_width / 8 - 60,
		       dsy - 7,
		       game_pan_v.z - 4
		);
		// The left and right caps sit just outside half the middle width, 86 units left and 85
		// units right of its edges.
		dsx = ui2_obj [C_UI2_PAN_MEDIUM_I].transform.position.x;
		c.SetPosition (ui2_obj [C_UI2_PAN_LEFT_I].transform,
			dsx - hero_skill_pan_width / 2 - 86,
			dsy,
			game_pan_v.z - 4
		);
		c.SetPosition (ui2_obj [C_UI2_PAN_RIGHT_I].transform,
			dsx + hero_skill_pan_width / 2 + 85,
			dsy,
			game_pan_v.z - 4
		);
	}
	
	void Skill_update_card ()
	{
		int card_pan_width = 280;
		float dsx = game_pan_v.x + 378f - hero_skill_cnt * card_pan_width / 2;
		float dsy = game_pan_v.y - 30f;
	}
	
	
	void Skill_update ()
	{
		Skill_update_bg ();
		if (hero_skill_pan_width != c_hero_skill_pan_width) {
			return;
		}
		Skill_update_card ();
	}

	//master..
	void UI_update ()
	{
		// Each creator button is shown only while c.CP_IsDisplayable allows it.
		for (int i=0; i<user_unit_creater_cnt; i++) {
			ui_obj [C_UI_OUR_CREATOR_BTN_1_I + i].active = (c.CP_IsDisplayable (i)) ? true : false;
		}
		UI_SetCP_Num ((int)c.cur_cp);
		
		UI_Set_BallonTxt ();
		
		// When the grade animation reaches its last frame, the spelling round ends, and the magic
		// box returns if the hero is alive.
		if (word_effecting_b) {
			int n = last_word_effect_n;
			if (ui_grade_sp [C_UI_GRADE_MISS_I + n].IsLastAniFrame2 ()) {
				word_effecting_b = false;
				word_typing_b = false;
				if (Our_Hero_IsAlive ()) {
					ui_obj [C_UI_MAGICBOX_I].active = true;
				}
			}
		}
		
		if (view_skill_pan_b) {
			Skill_update ();
		}
	}
	
	void User_create ()
	{
		//=========================================
		int our_hero_level = c.Hero_Level ();
		
		user_unit_creater_cnt = c.Our_unit_creater_cnt (our_hero_level);
		hero_skill_cnt = c.Hero_skill_cnt_by_lv(our_hero_level);
		
		if(belvito_debug.Cheat_CP_List_Max())
		{
			user_unit_creater_cnt = c.C_CP_LIST_MAX;
			hero_skill_cnt = C_SKILL_N;
		}

		//=========================================
		c.cur_cp = c_user_init_creator_point[c.Hero_Skill_Lv_cp_ball ()];
		c.max_cp = c.cur_cp;
		
		// Castle HP: ally from c_user_HP by hero level, enemy from c_enemy_HP by stage.
		c.Our_HP_max = c_user_HP [our_hero_level];
		
		c.Reset_Our_HP ();
		
		c.Enemy_HP_max = c_enemy_HP [stage];
		
		c.Reset_Enemy_HP ();
		
		// All four ball objects are made now; only the first hero_magicball_cnt are ever fired.
		for (int i=0; i<C_HERO_MAGICBALL_MAX; i++) {
			hero_magicball_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/ef_magicball"), transform.position, transform.rotation);
			c.SetPosition (hero_magicball_obj [i].transform, 0, 0, 100);
			hero_magicball_obj [i].AddComponent <SpriteAni_ef_magicball> ();
			hero_magicball_sp [i] = hero_magicball_obj [i].GetComponent<SpriteAni_ef_magicball> ();
		}
	}
	


	void Stage_create ()
	{
		// Sets the enemy castle to full HP for this stage; User_create later sets the same maximum
		// again.
		c.Enemy_HP_max = c_enemy_HP [stage];
		c.Enemy_HP = c.Enemy_HP_max;
	}
	
	void Skill_create ()
	{
		// The first three skill-pan sprites are the left, right and middle background pieces.
		for (int i=0; i<3; i++) {
			UI2_create (i, i);
		}
		for (int i=0; i<C_CARD_OBJ_MAX; i++) {
			UI2_create (C_UI2_CARD_FRONT_I+i, C_UI2_CARD_FRONT_I+i);
			c.skill_check_hit_r_b [i] = false;
		}
		// Objects 3 (card click) and 4 (question box) take each other's ani_state numbers.
		UI2_create (C_UI2_CARD_CLICK_I, C_UI2_ASKBOX_I);
		UI2_create (C_UI2_ASKBOX_I, C_UI2_CARD_CLICK_I);

		for (int i=0; i<C_SKILL_TXT_MAX; i++) {
			skill_txt_kor_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_txt_kor"), transform.position, transform.rotation);
			
			skill_txt_eng_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_txt_eng_left"), transform.position, transform.rotation);
			skill_txt_eng_typed_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_txt_eng2_left"), transform.position, transform.rotation);
			// Sentence texts and bottom pans are created at hide_v and placed by Skill_set when
			// the pan opens.
			skill_txt_kor_obj [i].transform.position = hide_v;
			skill_txt_eng_obj [i].transform.position = hide_v;
			skill_txt_eng_typed_obj [i].transform.position = hide_v;
			
			skill_txt_kor_tm [i] = skill_txt_kor_obj [i].GetComponent<TextMesh> ();
			skill_txt_eng_tm [i] = skill_txt_eng_obj [i].GetComponent<TextMesh> ();
			skill_txt_eng_typed_tm [i] = skill_txt_eng_typed_obj [i].GetComponent<TextMesh> ();
		}

		for (int i=0; i<C_PAN_SKILL_OBJ_MAX; i++) {
			pan_skill_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui2"), transform.position, transform.rotation);
			pan_skill_guage_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui2"), transform.position, transform.rotation);
			pan_skill_txt_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_txt_eng2"), transform.position, transform.rotation);
			
			pan_skill_obj [i].transform.position = hide_v;
			pan_skill_guage_obj [i].transform.position = hide_v;
			pan_skill_txt_obj [i].transform.position = hide_v;
			
			pan_skill_obj [i].AddComponent <SpriteAni_UI2> ();
			pan_skill_guage_obj [i].AddComponent <SpriteAni_UI2> ();
			
			pan_skill_sp [i] = pan_skill_obj [i].GetComponent<SpriteAni_UI2> ();
			pan_skill_guage_sp [i] = pan_skill_guage_obj [i].GetComponent<SpriteAni_UI2> ();
			pan_skill_txt_tm [i] = pan_skill_txt_obj [i].GetComponent<TextMesh> ();
			
			pan_skill_sp [i].ani_state = 9;
			pan_skill_guage_sp [i].ani_state = 10;
		}

	}

//====================================
//skill - fire magic... etc..
//====================================
	void Skill_SetEffect (int i)
	{
		// Casting closes the pan first, which also resumes units, then spends the skill's mana
		// through c.Skill_Use_Point.
		Skill_disables_all ();
		
		c.Skill_Use_Point (i);
		
		skill_effect_n = i;
		
		// The effect spawns ahead of the hero: fire 300 units right, water and wind 240, earth
		// 390. Its own script runs it, and the areas the AI checks go through c.skill_check_hit_r.
		switch (skill_effect_n) {
		case C_SKILL_1_FIRE:
			GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_ef_fire"), transform.position, transform.rotation);
			obj.AddComponent <SpriteAni_skill_ef_fire> ();
			SpriteAni_skill_ef_fire sp = obj.GetComponent<SpriteAni_skill_ef_fire> ();
			sp.ResetToX (our_sp [0].distance_x + 300);
			break;
		case C_SKILL_2_WATER:
			GameObject obj2 = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_ef_healing"), transform.position, transform.rotation);
			obj2.AddComponent <SpriteAni_skill_ef_healling> ();
			SpriteAni_skill_ef_healling sp2 = obj2.GetComponent<SpriteAni_skill_ef_healling> ();
			sp2.ResetToX (our_sp [0].distance_x + 240);
			c.SetPosition_z (obj2.transform, 0);
			break;
		case C_SKILL_3_WIND:
			GameObject obj3 = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_ef_wind"), transform.position, transform.rotation);
			obj3.AddComponent <SpriteAni_skill_ef_wind> ();
			SpriteAni_skill_ef_wind sp3 = obj3.GetComponent<SpriteAni_skill_ef_wind> ();
			sp3.ResetToX (our_sp [0].distance_x + 240);
			c.SetPosition_z (obj3.transform, 0);
			break;
		case C_SKILL_4_EARTH:
			GameObject obj4 = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_ef_earth"), transform.position, transform.rotation);
			obj4.AddComponent <SpriteAni_skill_ef_earthquake> ();
			SpriteAni_skill_ef_earthquake sp4 = obj4.GetComponent<SpriteAni_skill_ef_earthquake> ();
			sp4.ResetToX (our_sp [0].distance_x + 240 + 150);
			c.SetPosition_z (obj4.transform, 0);
			break;
		}
	}

//====================================



	void Skill_set_english ()
	{
		for (int i=0; i<C_SKILL_TXT_MAX; i++) {
			skill_txt_eng_tm [i].text = "";
			skill_txt_eng_typed_tm [i].text = "";
		}
		skill_txt_eng_tm [0].text = word_sentense_s;
		skill_txt_eng_cur_cnt = 1;
		int space_i = 0;
	
		if (word_sentense_s.Length > C_ENG_SEPERATE_MAXLEN) {
			space_i = word_sentense_s.LastIndexOf (' ', C_ENG_SEPERATE_MAXLEN);
			if (space_i >= 0) {
				skill_txt_eng_tm [0].text = word_sentense_s.Substring (0, space_i);
				skill_txt_eng_tm [1].text = word_sentense_s.Substring (space_i, word_sentense_s.Length - space_i);
				skill_txt_eng_cur_cnt = 2;
			}
		}
		
		int font_scale_n = 16;
		for (int i=0; i<C_SKILL_TXT_MAX; i++) {
			skill_txt_eng_tm [i].transform.localScale = c.SetVector3_xy (skill_txt_eng_tm [i].transform.localScale, font_scale_n, font_scale_n);
		}
	}
	
	void Skill_set_korean ()
	{
		for (int i = 0; i < C_SKILL_TXT_MAX; i++) {
			skill_txt_kor_tm [i].text = string.Empty;
		}

		// The Korean sentence follows the same rule with a 30-character limit.
		string last_kor_word = word_skill.GetWord_last_kor ();
		skill_txt_kor_tm [0].text = last_kor_word;
		// Korean
		skill_txt_kor_cur_cnt = 1;
		int space_i = 0;
		if (last_kor_word.Length > 30) {
			space_i = last_kor_word.LastIndexOf (' ', 30);
			if (space_i >= 0) {
				skill_txt_kor_tm [0].text = last_kor_word.Substring (0, space_i);
				skill_txt_kor_tm [1].text = last_kor_word.Substring (space_i, last_kor_word.Length - space_i);
				skill_txt_kor_cur_cnt = 2;
			}
		}
		
		int font_scale_n = 16;
		for (int i=0; i<C_SKILL_TXT_MAX; i++) {
			skill_txt_kor_tm [i].transform.localScale = c.SetVector3_xy (skill_txt_kor_tm [i].transform.localScale, font_scale_n, font_scale_n);
		}
	}

	/// <summary>
	/// Opens the skill pan: pauses units and the background, shows every card face-down (frame 0)
	/// and blocks card picks until the sentence is typed.
	/// </summary>
	void Skill_set ()
	{
		view_skill_pan_b = true;
		c.unit_pauseSW = true;
		
		c.BgStop ();
		
		for (int i=0; i<hero_skill_cnt; i++) {
			ui2_sp [C_UI2_CARD_FRONT_I + i].ani_i = 0;
			c.SetCurTextureFrame_update (ui2_sp [C_UI2_CARD_FRONT_I + i]);
		}
		hero_skill_pan_width = 0;
		skill_select_card_ready_b = false;
		//View 
		Skill_active_all (true);
		
		//word
		c.Reset_WordSentence_Timer ();
		// Picks the sentence, plays its voice, and gives each bottom pan its word, scaled by
		// word_skill.bottom_font_scale_n.
		word_skill.GetWord_ready (stage, tutorial_b);
		Sound_voice_sentence_play (word_skill.word_cur_i);
		int n = 0;
		word_sentense_s = word_skill.GetWord_last_eng_full (); //for english size
		for (int i=0; i<C_PAN_SKILL_OBJ_MAX; i++) {
			pan_skill_txt_tm [i].text = word_skill.GetWord_last_eng (i);
			n = word_skill.bottom_font_scale_n;
			pan_skill_txt_tm [i].transform.localScale = c.SetVector3_xy (pan_skill_txt_tm [i].transform.localScale, n, n);
		}

		Skill_set_korean ();
		Skill_set_english ();

		ui_obj [C_UI_MAGICBOX_I].active = false;
		int downgapto_y = 0;
		float word_bg_dsx = game_pan_v.x + 430 - 200;
		float word_bg_dsy = game_pan_v.y + 5 + downgapto_y;
		c.SetPosition (ui2_obj [C_UI2_ASKBOX_I].transform, word_bg_dsx, word_bg_dsy, game_pan_v.z - 6);
		
		//card
		for (int i=0; i<hero_skill_cnt; i++) {
			// Cards are centred on x 278 + 100i − 50 × cnt, e.g. four skills give 78, 178, 278,
			// 378 from the panel x.
			c.SetPosition (ui2_obj [C_UI2_CARD_FRONT_I + i].transform, game_pan_v.x + 278 + i * 100 - hero_skill_cnt * 50, game_pan_v.y - 59, game_pan_v.z - 8);
		}

		//skill_txt_eng
		float word_eng_dsx = 0;
		float word_eng_dsy = 0;
		for (int i=0; i<skill_txt_eng_cur_cnt; i++) {
			// English lines are shifted left by 8 units per character. One line sits 70 above the
			// box; two lines sit 90 and 66 above it. The typed overlay shares the spot, 2 units
			// nearer in z.
			word_eng_dsx = word_bg_dsx - 16 * skill_txt_eng_tm [i].text.Length / 2;
			word_eng_dsy = (skill_txt_eng_cur_cnt == 1) ? word_bg_dsy + 70 : word_bg_dsy + 90 - i * 24;
			c.SetPosition (skill_txt_eng_obj [i].transform, word_eng_dsx, word_eng_dsy, game_pan_v.z - 6);
			c.SetPosition (skill_txt_eng_typed_obj [i].transform, word_eng_dsx, word_eng_dsy, game_pan_v.z - 8);
		}
		
		//skill_txt_kor
		for (int i=0; i<skill_txt_kor_cur_cnt; i++) {
			c.SetPosition (skill_txt_kor_obj [i].transform, word_bg_dsx, (skill_txt_kor_cur_cnt == 1) ? word_bg_dsy + 20 : word_bg_dsy + 36 - i * 24, game_pan_v.z - 6);
		}

		//bottom_words (english 4)
		float dsy = game_pan_v.y - 300 - 35;
		float word_bottom_dsx = 0;
		float word_bottom_dsy = 0;
		int move_x_gap = 220;
		for (int i=0; i<C_PAN_SKILL_OBJ_MAX; i++) {
			// Bottom pans sit 220 apart, starting 105 left of the panel x: −105, 115, 335, 555.
			word_bottom_dsx = game_pan_v.x - 105 + (move_x_gap * i);
			word_bottom_dsy = dsy;
			c.SetPosition (pan_skill_sp [i]._trans, word_bottom_dsx, word_bottom_dsy, game_pan_v.z - 10);
			c.SetPosition (pan_skill_guage_obj [i].transform, word_bottom_dsx + 3, word_bottom_dsy, game_pan_v.z - 12);
			pan_skill_guage_sp [i].start_v = pan_skill_guage_obj [i].transform.position;
			c.SetPosition (pan_skill_txt_obj [i].transform, word_bottom_dsx, word_bottom_dsy - 4, game_pan_v.z - 14);
		}
	}

	bool Skill_IsEnable_View ()
	{
		// The skill pan can open only when skill 0 passes c.Skill_IsEnable_Use.
		return (c.Skill_IsEnable_Use (0));
	}

//====================
//skiil result effects
//====================
	int Skill_effect_dsx (int i)
	{
		// Same 220 spacing as the bottom pans, measured from x 150.
		return i * 220 + 150;
	}
	
	/// <summary>
	/// Correct-word flash over bottom pan i; its y comes from letter pan i.
	/// </summary>
	void Skill_effect_correct (int i)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_pan_ef_1"), transform.position, transform.rotation);
		obj.AddComponent <SpriteAni_Skill_Pan_ef_correct> ();
		SpriteAni_Skill_Pan_ef_correct sp = obj.GetComponent<SpriteAni_Skill_Pan_ef_correct> ();
		sp.ResetToX (Skill_effect_dsx (i));
		c.SetPosition (obj.transform, 0, pan_obj [i].transform.position.y, game_pan_v.z - 16);
	}
	
	void Skill_effect_incorrect (int i)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/skill_pan_ef_2"), transform.position, transform.rotation);
		obj.AddComponent <SpriteAni_Skill_Pan_ef_incorrect> ();
		SpriteAni_Skill_Pan_ef_incorrect sp = obj.GetComponent<SpriteAni_Skill_Pan_ef_incorrect> ();

		sp.ResetToX (Skill_effect_dsx (i));
		c.SetPosition (obj.transform, 0, pan_skill_obj [i].transform.position.y, game_pan_v.z - 16); //bottom_sp
	}
//====================

//================
//skill pan
//================
	bool Skill_HasTurn_Card (int i)
	{
		// Frame 1 means Skill_TurnCard flipped the card because its skill is usable.
		return (ui2_sp [C_UI2_CARD_FRONT_I + i].ani_i == 1);
	}

	/// <summary>
	/// Only the first hero_skill_cnt cards are shown. Closing the pan also switches the sentence
	/// voice off its loop.
	/// </summary>
	void Skill_active_all (bool active_b)
	{
		for (int i=0; i<3; i++) {
			ui2_obj [i].active = active_b;
		}
		for (int i=0; i<C_CARD_OBJ_MAX; i++) {
			ui2_obj [C_UI2_CARD_FRONT_I + i].active = (i >= hero_skill_cnt) ? false : active_b;
		}
		
		ui2_obj [C_UI2_ASKBOX_I].active = active_b;
		for (int i=0; i<C_SKILL_TXT_MAX; i++) {
			skill_txt_kor_obj [i].active = active_b;
			skill_txt_eng_obj [i].active = active_b;
			skill_txt_eng_typed_obj [i].active = active_b;
		}
		for (int i=0; i<C_PAN_SKILL_OBJ_MAX; i++) {
			Skill_pan_active (i, active_b);
		}

		if (!active_b)
			Sound_voice_sentence_no_loop(word_skill.word_cur_i);
	}
	
	void Skill_pan_active (int i, bool active_b)
	{
		pan_skill_obj [i].active = active_b;
		pan_skill_guage_obj [i].active = active_b;
		pan_skill_txt_obj [i].active = active_b;
	}


	/// <summary>
	/// Closes the skill pan, resumes units and hides the card highlight. The magic box returns only
	/// while the hero lives.
	/// </summary>
	void Skill_disables_all ()
	{
		c.unit_pauseSW = false;
		Skill_active_all (false);
		ui2_obj [C_UI2_CARD_CLICK_I].active = false;
		if (Our_Hero_IsAlive ()) {
			ui_obj [C_UI_MAGICBOX_I].active = true;
		}
		skill_select_card_ready_b = false;
		view_skill_pan_b = false;
	}
	
	void Word_Get ()
	{
		// Picks the next word for this stage, or the tutorial word, sets the balloon's Korean line
		// and plays the word's voice.
		word_s = word.GetWord (stage, tutorial_b);
		ui_ballon_txt_kor_tm.text = word.GetWord_last_kor (); //korean!!
		Sound_voice_word_play(word_s);
	}

	/// <summary>
	/// Eight letter pans, each made of a pan, a gauge and a letter, all hidden at creation, 331
	/// units below the panel origin.
	/// </summary>
	void WordPan_create ()
	{
		for (int i=0; i<C_PAN_OBJ_MAX; i++) {
			pan_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui"), transform.position, transform.rotation);
			pan_guage_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/game_ui"), transform.position, transform.rotation);
			pan_txt_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/pan_txt"), transform.position, transform.rotation);
			
			c.SetPosition (pan_obj [i].transform, 0, game_pan_v.y - 331, game_pan_v.z - 2);
			c.SetPosition (pan_guage_obj [i].transform, 0, pan_obj [i].transform.position.y, game_pan_v.z - 4);
			c.SetPosition (pan_txt_obj [i].transform, 0, pan_obj [i].transform.position.y, game_pan_v.z - 6);
			
			pan_obj [i].AddComponent <SpriteAni_UI> ();
			pan_sp [i] = pan_obj [i].GetComponent<SpriteAni_UI> ();
			pan_sp [i].ani_state = 1;
			pan_guage_obj [i].AddComponent <SpriteAni_UI> ();
			pan_guage_sp [i] = pan_guage_obj [i].GetComponent<SpriteAni_UI> ();
			pan_guage_sp [i].ani_state = 2;
			pan_txt_obj [i].AddComponent <SpriteAni_Pan_text> ();
			pan_txt_sp [i] = pan_txt_obj [i].GetComponent<SpriteAni_Pan_text> ();

			WordPan_active (i, false);
		}
	}
	
	void WordPan_active (int i, bool b)
	{
		pan_obj [i].active = b;
		pan_guage_obj [i].active = b;
		pan_txt_obj [i].active = b;
	}
	void WordPan_disables_all ()
	{
		for (int i = 0; i < C_PAN_OBJ_MAX; i++) {
			WordPan_active (i, false);
		}
	}
	
	int WordPan_reposition_get_dinstace_x (int i)
	{
		int dsx_gap = 106;
		// Centres the shown pans on x 480, 106 apart. E.g. 5 pans give 268, 374, 480, 586, 692.
		int dsx = 480 - pan_word_display_cnt * dsx_gap + (i + 1) * dsx_gap + (dsx_gap / 2) * (pan_word_display_cnt - 1);
		
		return dsx;
	}

	/// <summary>
	/// Restarts the spell timer and shows one pan per displayed letter, in word order;
	/// WordPan_shuffle may mix them afterwards.
	/// </summary>
	void WordPan_reposition ()
	{
		c.Reset_WordSpell_Timer ();
		for (int i = 0; i < pan_word_display_cnt; i++) {
			WordPan_active (i, true);
			pan_txt_sp [i].char_n = word_s [i] - 'a';
			int dsx = WordPan_reposition_get_dinstace_x (i);
			pan_sp [i].ResetToX (dsx);
			pan_guage_sp [i].ResetToX (dsx);
			pan_txt_sp [i].ResetToX (dsx);
			
			pan_sp [i].Update_Spell_Pan ();
			pan_guage_sp [i].Update_Spell_Pan_guage2 ();
		}
	}

	/// <summary>
	/// last_key_ch_i is shared: the next letter for spelling, and the next sentence word for the
	/// skill pan.
	/// </summary>
	void WordPan_reset_userinput ()
	{
		last_key_ch_i = 0;
	}
	
	void WordPan_effect_incorrect (int i)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/pan_ef_2"), transform.position, transform.rotation);
		obj.AddComponent <SpriteAni_Pan_ef_incorrect> ();
		SpriteAni_Pan_ef_incorrect sp = obj.GetComponent<SpriteAni_Pan_ef_incorrect> ();

		sp.ResetToX (WordPan_reposition_get_dinstace_x (i));
		c.SetPosition (obj.transform, 0, pan_obj [i].transform.position.y, game_pan_v.z - 8);
	}
	
	/// <summary>
	/// Refusal flash over creator button i, 42 units right of its hit rectangle's x, at y 183.
	/// </summary>
	void cp_effect_max_so_cant_create (int i)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/pan_ef_2"), transform.position, transform.rotation);
		obj.AddComponent <SpriteAni_Pan_ef_incorrect> ();
		SpriteAni_Pan_ef_incorrect sp = obj.GetComponent<SpriteAni_Pan_ef_incorrect> ();

		int ui_n = C_UI_OUR_CREATOR_BTN_1_I + i;
		sp.ResetToX (ui_sp [ui_n].hit_r.x + 42);
		c.SetPosition_yz (sp.transform, 183, game_pan_v.z - 8);
	}
	
	void WordPan_effect_correct (int i)
	{
		GameObject obj = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/pan_ef_1"), transform.position, transform.rotation);
		obj.AddComponent <SpriteAni_Pan_ef_correct> ();
		SpriteAni_Pan_ef_correct sp = obj.GetComponent<SpriteAni_Pan_ef_correct> ();
		sp.ResetToX (WordPan_reposition_get_dinstace_x (i));
		c.SetPosition (obj.transform, 0, pan_obj [i].transform.position.y, game_pan_v.z - 8);
	}
	
	void WordPan_Jurdge (int i, char input_ch)
	{
		// Only the next expected letter counts. A wrong tap flashes and changes nothing, so
		// retries cost only time.
		if (input_ch != word_s [last_key_ch_i]) {
			WordPan_effect_incorrect (i);
			return;
		}

		WordPan_effect_correct (i);

		// The correct pan is hidden, which frees it for WordPan_set_add. The last letter ends the
		// round with a grade.
		WordPan_active (i, false);
		Sound_effect_set (28);
		if (last_key_ch_i == pan_word_cnt - 1) {
			WordPan_reset_userinput ();
			WordPan_ResultEffect ();
		} else {
			last_key_ch_i++;
		}
	}

	//word_skill
	void Skill_TurnCard ()
	{
		// Only cards whose skill is usable flip to frame 1, which is what makes them selectable.
		skill_select_card_ready_b = true;
		for (int i=0; i<hero_skill_cnt; i++) {
			ui2_sp [C_UI2_CARD_FRONT_I + i].ani_i = c.Skill_IsEnable_Use(i) ? 1 : 0;
			c.SetCurTextureFrame_update (ui2_sp [C_UI2_CARD_FRONT_I + i]);
		}
	}
	
	void Skill_pan_jurdge (int i)
	{
		// last_key_ch_i is the next word of the sentence, and word_que[i] is the word shown in pan
		// i. A wrong pick flashes, and costs a penalty tick only when made with a number key.
		if (last_key_ch_i != word_skill.word_que [i]) 
		{
			Skill_effect_incorrect (i);
			if(last_skill_typing_shortkey_b)
			{
				Skill_reduce_cnt();
			}

			return;
		}
		
		int word_skill_i = last_key_ch_i;
		
		//eng
		string skill_txt_typed_s = skill_txt_eng_typed_tm [0].text;
		if (skill_txt_eng_typed_tm [1].text.Length > 0) {
			skill_txt_typed_s += skill_txt_eng_typed_tm [1].text;
		}
		if (word_skill_i > 0) {
			skill_txt_typed_s += " ";
		}
		skill_txt_typed_s += word_skill.GetWord_last_eng_by_i (word_skill_i);
		
		if (skill_txt_typed_s.Length > C_ENG_SEPERATE_MAXLEN) {
			word_skill_i = skill_txt_typed_s.LastIndexOf (' ', C_ENG_SEPERATE_MAXLEN);
			if (word_skill_i >= 0) {
				skill_txt_eng_typed_tm [0].text = skill_txt_typed_s.Substring (0, word_skill_i);
				skill_txt_eng_typed_tm [1].text = skill_txt_typed_s.Substring (word_skill_i, skill_txt_typed_s.Length - word_skill_i);
			}
		} else {
			skill_txt_eng_typed_tm [0].text = skill_txt_typed_s;
		}
		
		Skill_effect_correct (i);
		Sound_effect_set (28);
		// After the last word the cards turn and the voice stops looping. Otherwise pan i takes
		// the word three places after the next one while at least four words are left, and is
		// hidden when fewer are. E.g. with 6 words, typing word 0 gives the pan word 4, and typing
		// word 2 hides it.
		if (last_key_ch_i == word_skill.word_cnt - 1) {
			Skill_pan_active (i, false);
			WordPan_reset_userinput ();
			Skill_TurnCard ();
			Sound_voice_sentence_no_loop(word_skill.word_cur_i);
			if(tutorial_b && tutorial_menu.scene_i==5) tutorial_menu.Scene_Next_reserved ();
		} else {
			last_key_ch_i ++;
			if (word_skill.word_cnt - last_key_ch_i >= C_SKILL_N) {
				int next_word_i = last_key_ch_i + C_SKILL_N - 1;
				pan_skill_txt_tm [i].text = word_skill.GetWord_last_eng (next_word_i);
				word_skill.word_que [i] = word_skill.word_que [next_word_i];
			} else {
				Skill_pan_active (i, false);
			}
		}
		
	}
	
	void WordPan_ResultEffect ()
	{
		int n;
		// height_counter drops by one per second while typing, so the grade reflects the time
		// left: 18 or more → awesome (3), 12 or more → good (2), otherwise bad (1).
		if (c.height_counter >= 18) {
			n = 3;
			c.Score_add_by_ef_awesome ();
			Sound_effect_set (33);
		} else if (c.height_counter >= 12) {
			n = 2;
			c.Score_add_by_ef_good ();
			Sound_effect_set (35);
		} else {
			n = 1;
			Sound_effect_set (34);
		}
		
		WordPan_ResultEffect_set (n);
	}

	//grade score effects
	void WordPan_ResultEffect_set (int n)
	{
		// Grade 0 is a miss, shown when the counter runs out. Grades 2 and 3 also play the shared
		// particle. The grade number feeds the point and mana rewards.
		ui_grade_obj [C_UI_GRADE_MISS_I + n].active = true;
		ui_grade_sp [C_UI_GRADE_MISS_I + n].ani_i = 0;

		if (n == 2 || n == 3) {
			ui_grade_sp [C_UI_GRADE_AWESOME_GOOD_EF_I].ani_i = 0;
			ui_grade_obj [C_UI_GRADE_AWESOME_GOOD_EF_I].active = true;
		}

		word_effecting_b = true;
		last_word_effect_n = n;
		UI_Set_BallonTxt_Off ();
		
		c.Calc_CreatorPoint_add (last_word_effect_n);
		c.Calc_SkillManaPoint_add (last_word_effect_n);
		Sound_voice_word_play(word_s);
		
		if(tutorial_b && tutorial_menu.scene_i==2) tutorial_menu.Scene_Next_reserved ();
	}
	
	/// <summary>
	/// Returns the first shown pan holding ch, or -1; the tutorial uses it to point at the next
	/// letter.
	/// </summary>
	int WordPan_CheckPoint_i (char ch)
	{
		char input_ch;
		for (int i=0; i<pan_word_display_cnt; i++) {
			if (!pan_obj [i].active) {
				continue;
			}
			input_ch = (char)(pan_txt_sp [i].char_n + 'a');
			if (input_ch == ch) {
				return i;
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// Taps are matched to shown pans by rectangle; only the first pan hit is judged.
	/// </summary>
	void WordPan_CheckPoint (Vector3 last_mp)
	{
		char input_ch;
		for (int i=0; i<pan_word_display_cnt; i++) {
			if (!pan_obj [i].active) {
				continue;
			}
			if (c.IsValidPointRect (last_mp.x, last_mp.y, pan_sp [i].hit_r)) {
				input_ch = (char)(pan_txt_sp [i].char_n + 'a');
				WordPan_Jurdge (i, input_ch);
				return;
			}
		}
	}
	void WordPan_CheckPoint_skill (Vector3 last_mp)
	{
		for (int i=0; i<C_PAN_SKILL_OBJ_MAX; i++) {
			if (!pan_skill_obj [i].active) {
				continue;
			}
			if (c.IsValidPointRect (last_mp.x, last_mp.y, pan_skill_sp [i].hit_r)) {
				Skill_pan_jurdge (i);
				return;
			}
		}
		
	}

	//=======================


	Vector3 WordPan_CheckInput_by_userkey ()
	{
		// Returns the hit-rectangle corner of the first shown pan holding the typed key, or (0,0)
		// when none does.
		char ch;
		for (int i=0; i<pan_word_display_cnt; i++) {
			if (!pan_obj [i].active) {
				continue;
			}
			ch = (char)(pan_txt_sp [i].char_n + 'a');
			
			if (last_key_ch == ch) {
				return new Vector3(pan_sp[i].hit_r.x, pan_sp[i].hit_r.y, 0f);
			}
		}
		return new Vector3(0f, 0f,0f);
	}
	
	void WordPan_CheckInput_spell (int touch_i)
	{
		bool not_mouse_b = false;

		// On web a typed letter becomes a tap on its pan. The key is cleared only when a pan
		// matched, and the check then runs whether or not a pan was found.
		if (IsWeb && last_key_ch > 0) {
			not_mouse_b = true;
			multi_last_mp [touch_i] = WordPan_CheckInput_by_userkey ();
			if (multi_last_mp [touch_i].x != 0f || multi_last_mp[touch_i].y != 0f)
			{
				last_key_ch = 0;
			}
		}
		if(not_mouse_b || Touch_Is_Up (touch_i)) {
			WordPan_CheckPoint (multi_last_mp [touch_i]);
		}

	}
	
	void WordPan_CheckInput_skill (int touch_i)
	{
		if (Touch_Is_Up (touch_i)) {
			WordPan_CheckPoint_skill (multi_last_mp [touch_i]);
		}
	}
	void WordPan_CheckInput (int touch_i)
	{
		if (word_typing_b) {
			WordPan_CheckInput_spell (touch_i);
		}
		
		if (view_skill_pan_b) {
			WordPan_CheckInput_skill (touch_i);
		}
	}
	
	/// <summary>
	/// Makes pan_word_display_cnt random swaps among the shown pans; a draw of the same pan twice
	/// is skipped.
	/// </summary>
	void WordPan_shuffle ()
	{
		for (int i=0; i<pan_word_display_cnt; i++) {
			int sx_i = c.GetRnd (pan_word_display_cnt);
			int dx_i = c.GetRnd (pan_word_display_cnt);
			if (sx_i == dx_i) {
				continue;
			}
			int n = pan_txt_sp [sx_i].char_n;
			pan_txt_sp [sx_i].char_n = pan_txt_sp [dx_i].char_n;
			pan_txt_sp [dx_i].char_n = n;
		}
	}

	
	void WordPan_set_ready()
	{
		Word_Get ();
		
		// E.g. an 11-letter word shows 8 pans and leaves 3 letters waiting for WordPan_set_add.
		int n = word_s.Length;
		pan_word_cnt = n;
		pan_word_display_cnt = (n > C_PAN_OBJ_MAX) ? C_PAN_OBJ_MAX : n;
		
		pan_left_cnt = pan_word_cnt - C_PAN_OBJ_MAX;
		WordPan_disables_all();	
		WordPan_reposition ();
		
		// The shuffle chance comes from c.c_word_random_percent_by_stage_group for this stage
		// group; the tutorial never shuffles.
		word_shuffle_b = (c.GetRnd(100) <= c.c_word_random_percent_by_stage_group[stage_group_i]) ? true : false; //shuffle percent
		if (!tutorial_b && word_shuffle_b) {
			WordPan_shuffle ();
		}
		WordPan_reset_userinput ();
	}

	int WordPan_set_add_get_false_i()
	{
		for (int i = 0; i < pan_word_display_cnt; i++) {
			if (!pan_obj [i].active) {
				return i;
			}
		}
		return -1;
	}
	
	void WordPan_set_add ()
	{
		// When c.word_insert_enable_b allows it and letters remain, the next unshown letter goes
		// into the first hidden pan and the flag is used up. E.g. the first add for an 11-letter
		// word uses word_s[8].
		if (pan_left_cnt <= 0 || !c.word_insert_enable_b ||
			word_effecting_b || !word_typing_b) {
			return;
		}
		int i = WordPan_set_add_get_false_i();
		if (i < 0) return;
		
		WordPan_active (i, true);
		pan_txt_sp [i].char_n = word_s [pan_word_cnt - pan_left_cnt] - 'a';
		pan_txt_sp [i].Display_Alphabet ();

		c.word_insert_enable_b = false;
		pan_left_cnt--;
	}
	
	
	
	/// <summary>
	/// Three spawn effects, each a pan and a marker, created hidden.
	/// </summary>
	void Regen_create ()
	{
		for (int i=0; i<C_REGEN_MAX; i++) {
			regen_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/ef_reload"), c.SetPosition_yz (transform.position, 490, 40), transform.rotation);
			regen_pan_obj [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/ef_reload_pan"), c.SetPosition_yz (transform.position, 280, 1), transform.rotation);
			regen_pan_obj [i].AddComponent <SpriteAni_ef_reload_pan> ();
			regen_obj [i].AddComponent <SpriteAni_ef_reload> ();
			regen_pan_sp [i] = regen_pan_obj [i].GetComponent<SpriteAni_ef_reload_pan> ();
			regen_sp [i] = regen_obj [i].GetComponent<SpriteAni_ef_reload> ();
			regen_sp [i].SetZ_Is_without_active (false);
			regen_pan_sp [i].SetZ_Is_without_active (false);
		}
	}

	/// <summary>
	/// Moves both sprites to x, restarts them at frame 0 and shows them.
	/// </summary>
	void Regen_set (int i, float distance_x)
	{
		regen_pan_sp [i].ResetToX (distance_x);
		regen_sp [i].ResetToX (distance_x);

		regen_pan_sp [i].ani_i = 0;
		regen_sp [i].ani_i = 0;
		regen_sp [i].SetZ_Is (true);
		regen_pan_sp [i].SetZ_Is (true);
		regen_sp [i].Update_m ();
		regen_pan_sp [i].Update_m ();
	}
	
	void Regen_insert (float distance_x)
	{
		Regen_set (regen_prefab_i, distance_x);
		regen_prefab_i++;
		if (regen_prefab_i >= C_REGEN_MAX) {
			regen_prefab_i = 0;
		}
	}	
	
	//=========================
	
	void Particle_Hit_create ()
	{
		for (int i=0; i<C_PARTICLE_HIT_MAX; i++) {
			hit_prefab [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/ef_targyuk_all"), transform.position, transform.rotation);
			hit_prefab [i].active = false;
			last_particle_x [i] = 0;
			last_particle_y [i] = 0;
		}
	}
	
	void Particle_Hit_set (int i, float distance_x, float distance_y)
	{
		hit_prefab [i].active = true;
		c.CharPos (hit_prefab [i].transform, distance_x, distance_y);
		hit_prefab_distnace_x [i] = distance_x;
		hit_prefab_distnace_y [i] = distance_y;
	}
	
	void Particle_Hit_insert (float distance_x, float distance_y_char_hy)
	{
		Particle_Hit_set (hit_prefab_i, distance_x, distance_y_char_hy);
		hit_prefab_i++;
		if (hit_prefab_i >= C_PARTICLE_HIT_MAX) {
			hit_prefab_i = 0;
		}
	}
	
	/// <summary>
	/// Detects the end of one hit burst: when the first particle's absolute position gets smaller
	/// than last frame's, the emitter is taken to have restarted, so it is cleared and reported
	/// done. An emitter with no particles is not done.
	/// </summary>
	bool Particle_Hit_IsCycled (int i)
	{
		ParticleEmitter pe = hit_prefab [i].particleEmitter;
		
		if (pe.particleCount < 1) {
			return false;
		}
		
		float x = c.Abs (pe.particles [0].position.x);
		float y = c.Abs (pe.particles [0].position.y);
		
		if (x < last_particle_x [i] || y < last_particle_y [i]) {
			last_particle_x [i] = 0;
			last_particle_y [i] = 0;
			pe.ClearParticles ();
			return true;
		} else {
			last_particle_x [i] = x;
			last_particle_y [i] = y;
			return false;
		}
	}
	
	/// <summary>
	/// Active hit particles are re-placed every frame at their stored position, 20 units nearer in
	/// z, so they follow the scrolling map until their burst ends.
	/// </summary>
	void Particle_Hit_move ()
	{
		for (int i=0; i<C_PARTICLE_HIT_MAX; i++) {
			if (!hit_prefab [i].active) {
				continue;
			}
			c.CharPos (hit_prefab [i].transform, hit_prefab_distnace_x [i], hit_prefab_distnace_y [i]);
			c.SetPosition_z (hit_prefab [i].transform, hit_prefab [i].transform.position.z - 20);
			
			if (Particle_Hit_IsCycled (i)) {
				hit_prefab [i].active = false;
			}
		}
	}
	
	void Particle_Heal_create ()
	{
		for (int i=0; i<C_PARTICLE_HEAL_MAX; i++) {
			heal_prefab [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/ef_water_re1"), transform.position, transform.rotation);
			c.SetPosition_z (heal_prefab [i].transform, game_pan_v.z - 1);
			heal_prefab [i].active = false;
			heal_particle_time_f [i] = 0;
		}
	}

	void Particle_Heal_move (int i, float distance_x, float y)
	{
		// Converts the unit x through c.CharPos_bojung_x and c.BgScrollPos so the particle follows
		// the scrolling map.
		c.BgScrollPos (heal_prefab [i].transform, c.CharPos_bojung_x (distance_x));
		c.SetPosition_y (heal_prefab [i].transform, y);
	}

	void Particle_Heal_set (int i, float distance_x, float y)
	{
		heal_prefab [i].active = true;
		Particle_Heal_move (i, distance_x, y);
	}
	
	void Particle_Heal_insert (float distance_x, float y)
	{
		Particle_Heal_set (heal_prefab_i, distance_x, y);
		heal_prefab_i++;
		if (heal_prefab_i >= C_PARTICLE_HEAL_MAX) {
			heal_prefab_i = 0;
		}
	}
	
	/// <summary>
	/// Each heal particle shuts off once its one-second timer, refreshed while healing, runs out.
	/// </summary>
	void Particle_Heal_calc ()
	{
		for (int i=0; i<C_PARTICLE_HEAL_MAX; i++) {
			if (!heal_prefab [i].active) {
				continue;
			}
			heal_particle_time_f [i] = c.Decrease(heal_particle_time_f [i], cur_deltatime);
			if (heal_particle_time_f [i] <= 0) {
				heal_prefab [i].active = false;
			}
		}
	}

	void Particle_Wind_create ()
	{
		for (int i=0; i<C_PARTICLE_WIND_MAX; i++) {
			wind_prefab [i] = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Objects/_game/ef_steampack"), transform.position, transform.rotation);
			c.SetPosition_z (wind_prefab [i].transform, game_pan_v.z - 1);
			wind_prefab [i].active = false;
			wind_particle_time_f [i] = 0;
			wind_particle_sp_i [i] = -1;
		}
	}
	
	void Particle_Wind_move (int i, float distance_x, float y)
	{
		c.BgScrollPos (wind_prefab [i].transform, c.CharPos_bojung_x (distance_x));
		c.SetPosition_y (wind_prefab [i].transform, y);
	}
	
	void Particle_Wind_set (int i, float distance_x, float y)
	{
		wind_prefab [i].active = true;
		Particle_Wind_move (i, distance_x, y);
	}

	void Particle_Wind_insert (float distance_x, float y, int sp_i)
	{
		wind_particle_sp_i [wind_prefab_i] = sp_i;
		Particle_Wind_set (wind_prefab_i, distance_x, y);
		wind_prefab_i++;
		if (wind_prefab_i >= C_PARTICLE_WIND_MAX) {
			wind_prefab_i = 0;
		}
	}
	
	void Particle_Wind_calc ()
	{
		for (int i=0; i<C_PARTICLE_WIND_MAX; i++) {
			if (!wind_prefab [i].active) {
				continue;
			}
			wind_particle_time_f [i] = c.Decrease(wind_particle_time_f [i], cur_deltatime);
			if (wind_particle_time_f [i] <= 0) {
				// A wind particle that expires clears its recorded ally slot only if that slot
				// still holds a unit.
				if (wind_particle_sp_i [i] >= 0 && our_sp [wind_particle_sp_i [i]] != null) {
					wind_particle_sp_i [i] = -1;
				}
				wind_prefab [i].active = false;
			}
		}
	}
	

	
	//only web (interactive)
	void Web_TransKeytoMouseCommand_general ()
	{
		// Web keys become fake touches on channel 0. Keys 1–6 press a visible creator button,
		// Enter the magic box, space the hero, and codes 276 and 275 the left and right arrows.
		int ui_i = 0;

		if (last_key_ch >= '1' && last_key_ch <= '6') {
			ui_i = C_UI_OUR_CREATOR_BTN_1_I + (last_key_ch - '1');
			if (ui_obj [ui_i].active) {
				multi_last_mp [TOUCH_CH0_I].x = ui_sp [ui_i].hit_r.x + 1;
				multi_last_mp [TOUCH_CH0_I].y = ui_sp [ui_i].hit_r.y + 1;
				multi_touch_n [TOUCH_CH0_I] = TOUCH_CODE_UP;
				last_key_ch = 0;
			}
			
		} else if (last_key_ch == '\r') {
			multi_last_mp [TOUCH_CH0_I].x = ui_sp [C_UI_MAGICBOX_I].hit_r.x + 1;
			multi_last_mp [TOUCH_CH0_I].y = ui_sp [C_UI_MAGICBOX_I].hit_r.y + 1;
			
			multi_touch_n [TOUCH_CH0_I] = (cur_key_down_b) ? TOUCH_CODE_DOWN : TOUCH_CODE_UP;
			// Enter and the arrows follow the key's down state. The key stays set while held,
			// unless a word is open, so a held arrow keeps sending presses.
			last_key_ch = (cur_key_down_b && !word_typing_b) ? last_key_ch : 0;
		} else if (last_key_ch == ' ' && Our_Hero_IsAlive ()) {
			multi_last_mp [TOUCH_CH0_I].x = our_sp [0].click_r.x + 1;
			multi_last_mp [TOUCH_CH0_I].y = our_sp [0].click_r.y + 1;
			multi_touch_n [TOUCH_CH0_I] = TOUCH_CODE_UP;
			last_key_ch = 0;
		} else if (last_key_ch == 276 || last_key_ch == 275) {
			ui_i = (last_key_ch == 276) ? C_UI_ARROW_LEFT_I : C_UI_ARROW_RIGHT_I;
			multi_last_mp [TOUCH_CH0_I].x = ui_sp [ui_i].hit_r.x + 1;
			multi_last_mp [TOUCH_CH0_I].y = ui_sp [ui_i].hit_r.y + 1;
			multi_touch_n [TOUCH_CH0_I] = (cur_key_down_b) ? TOUCH_CODE_DOWN : TOUCH_CODE_UP;
			last_key_ch = (cur_key_down_b && !word_typing_b) ? last_key_ch : 0;
		}
	}

	/// <summary>
	/// Finds the bottom pan that holds the next expected word and starts with the typed letter.
	/// </summary>
	int Web_TransKeytoMouseCommand_skill_search_i ()
	{
		string el = "" + (char)last_key_ch;
		for (int i = 0; i < C_PAN_SKILL_OBJ_MAX; i++) {
			if (last_key_ch_i == word_skill.word_que [i]
				&& pan_skill_txt_tm [i].text.ToLower ().StartsWith (el)) {
				return i;
			}
		}
		return -1;
	}

	bool Web_TransKeytoMouseCommand_skill_Is_num (int ch)
	{
		return (ch >= '1' && ch <= '4');
	}

	//1,2,3,4
	void Web_TransKeytoMouseCommand_skill ()
	{
		int i;
		
		// Only a pick made with a number key this frame counts as a shortkey pick.
		last_skill_typing_shortkey_b = false;
		// Number keys 1–4 pick pan i while it is shown, or card i once the cards have turned, and
		// mark the pick as a shortkey, which makes mistakes cost a penalty tick.
		if (Web_TransKeytoMouseCommand_skill_Is_num (last_key_ch)) {
			i = last_key_ch - '1';
			multi_touch_n [TOUCH_CH0_I] = TOUCH_CODE_UP;
			last_key_ch = 0;
			last_skill_typing_shortkey_b = true;
			if (pan_skill_obj [i].active) {
				multi_last_mp [TOUCH_CH0_I].x = pan_skill_sp [i].hit_r.x + 1;
				multi_last_mp [TOUCH_CH0_I].y = pan_skill_sp [i].hit_r.y + 1;
			} else if (Skill_HasTurn_Card((int)c.MaxL(i, hero_skill_cnt))) {
				multi_last_mp [TOUCH_CH0_I].x = ui2_sp [C_UI2_CARD_FRONT_I + i].hit_r.x + 1;
				multi_last_mp [TOUCH_CH0_I].y = ui2_sp [C_UI2_CARD_FRONT_I + i].hit_r.y + 1;
			}
		} else if (last_key_ch >= 'a' && last_key_ch <= 'z') {
			i = Web_TransKeytoMouseCommand_skill_search_i();
			if (i < 0) {
				return;
			}
			if (pan_skill_obj [i].active) {
				multi_last_mp [TOUCH_CH0_I].x = pan_skill_sp [i].hit_r.x + 1;
				multi_last_mp [TOUCH_CH0_I].y = pan_skill_sp [i].hit_r.y + 1;
				last_skill_typing_shortkey_b = false;
				multi_touch_n [TOUCH_CH0_I] = TOUCH_CODE_UP;
				last_key_ch = 0;
			}
		}
	}

	void Web_TransKeytoMouseCommand ()
	{
		if (view_skill_pan_b) {
			Web_TransKeytoMouseCommand_skill ();
		} else {
			Web_TransKeytoMouseCommand_general();
		}
	}


	//===========================================
	//master calc timer (- per second) event
	//===========================================	
	void Update_calc_typing_word ()
	{
		// Once per second while typing is open and no grade is playing, height_counter drops by
		// one. At zero the pans close and the round ends as a miss.
		sum_word_deltatime += cur_deltatime;
		if (sum_word_deltatime > 1) {
			sum_word_deltatime = 0;
			if (word_typing_b && !word_effecting_b) {
				c.height_counter = (int)c.Decrease(c.height_counter);
				if (c.height_counter <= 0) {
					WordPan_disables_all ();
					WordPan_ResultEffect_set (0);
					Sound_effect_set (36);
				}
			}
		}
	}

	void Skill_reduce_cnt ()
	{
		// Each tick lowers the skill counter. At zero, outside tutorial scene 5, mana is halved,
		// the pan closes and the miss grade plays.
		c.height_skill_counter = (int)c.Decrease(c.height_skill_counter);
		if (c.height_skill_counter <= 0) {
			if(!tutorial_b || tutorial_menu.scene_i != 5)
			{
				c.cur_skill_mana /= 2;
				WordPan_reset_userinput();
				Skill_disables_all();
				ui_grade_obj [C_UI_GRADE_MISS_I].active = true;
				ui_grade_sp [C_UI_GRADE_MISS_I].ani_i = 0;
				Sound_effect_set (36);
			}
		}
	}
	void Update_calc_typing_skill ()
	{
		// Every 2 seconds while the sentence is still being typed, a warning sound plays and one
		// penalty tick is taken.
		sum_skill_deltatime += cur_deltatime;
		if (sum_skill_deltatime > 2) {
			sum_skill_deltatime = 0;
			if (view_skill_pan_b && !skill_select_card_ready_b) {
				Sound_effect_set (31);
				Skill_reduce_cnt ();
			}
		}
	}


	void Update_calc ()
	{
		c.Calc_CreatorPoint_bytime ();
		
		Update_calc_typing_word ();
		
		Update_calc_typing_skill ();
	}
	
	void Update_game ()
	{
		UI_update ();
		
		// Update_tutorial runs every frame during the tutorial; if it returns true, the frame's
		// first touch is wiped and the rest of play is skipped.
		if (tutorial_b && Update_tutorial ()) {
			multi_touch_n [TOUCH_CH0_I] = 0;
			multi_last_mp [TOUCH_CH0_I].x = 0;
			multi_last_mp [TOUCH_CH0_I].y = 0;
			return;
		}

		// Debug cheat keys end the stage at once: '[' clears it and ']' loses it.
		if (belvito_debug.Cheat_EnableHotkey_Call_Result ()) {
			if (last_key_ch == '[' || last_key_ch == ']') {
				if (last_key_ch == '[') {
					SetState_StageClear ();
				} else {
					SetState_GameOver ();
				}
				return;
			}
		}

		if (IsWeb) {
			Web_TransKeytoMouseCommand();
		}
		
		// Each touch goes to the word and skill pans before the buttons, so a tap can be judged as
		// a letter and also reach ProcessTouch.
		for (int i=0; i<multi_touch_cnt; i++) {
			WordPan_CheckInput (i);
			
			ProcessTouch (i);
		}

		ProcessTouch_ScrollMap ();
		
		WordPan_set_add ();
		
		Our_AI ();

		// A queued unit is inserted only after the AI pass, and the flag clears even if the insert
		// fails.
		if (Our_insert_ready_b) 
		{
			Our_insert ();
			Our_insert_ready_b = false;
		}
		
		Mon_increases ();
		
		Particle_Hit_move ();
		
		Particle_Heal_calc ();
		
		Particle_Wind_calc ();
		
		Our_Hero_update ();
		
		Update_calc ();
	}
	
	void Update_gaming_menu ()
	{
		// Pause menu codes: 9 resumes play, 10 opens the options, 11 asks to give up.
		int ret_i = pause_menu.ProcessTouch_gamingmenu (multi_last_mp[0], multi_touch_n[0]);
		
		switch (ret_i) {
		case 9:
			game_state_r = GAME_STATE_GAMING;
			break;
		case 10:
			game_state_r = GAME_STATE_OPTION;
			break;
		case 11:
			Popup_Set_Notice_giveup ();
			break;
		}
	}
	
	void Update_option_menu ()
	{
		int ret_i = option_menu.ProcessTouch_option_menu (multi_last_mp[0], multi_touch_n[0]);
		
		// Code 3 goes back to the pause menu; any other frame re-applies the volume settings.
		if (ret_i == 3) {
			game_state_r = GAME_STATE_PAUSE;
		} else {
			Sound_bg_volume_update ();
			Sound_effect_volume_update ();
		}
	}
	
	
	//result process
	void Update_result_menu ()
	{
		// Result menu code 2 leaves for the world map.
		int ret_i = result_menu.ProcessTouch_result_menu (multi_last_mp [0], multi_touch_n [0]);
		if (ret_i == 2) {
			Run_WordMap ();
		}
	}

	bool Update_tutorial ()
	{
		tutorial_menu.UI_Update ();

		int pan_i;
		// Scene 2 points the cursor at the pan holding the next letter (x − 480), scene 4 keeps
		// the hero and the camera at the start, scene 5 points at the next word, and scene 8 ends
		// the tutorial and refills mana once its last step is reached.
		switch(tutorial_menu.scene_i)
		{
		case 2:
			pan_i = WordPan_CheckPoint_i(word_s[last_key_ch_i]);
			if(pan_i>=0) tutorial_menu.set_spllec_cursor(WordPan_reposition_get_dinstace_x(pan_i)-480);
		break;
		case 4:
			c.BgScroll_ResetPos_at_our();
			our_sp[0].ResetToX(c.our_distance_x_min);
		break;
		case 5:
			pan_i = last_key_ch_i;
			if(pan_i>=0) tutorial_menu.set_spllec_cursor(Skill_effect_dsx(pan_i)-480);
		break;
		case 8:
			if(tutorial_menu.Scene_Islast())
			{
				tutorial_b = false;
				tutorial_menu.UI_active(false);
				c.cur_skill_mana = c.max_skill_mana;
			}
		break;
		}

		return false;
	}
	
	void Update_popup_menu ()
	{
		int ret_i = popup_menu.ProcessTouch (multi_last_mp[0], multi_touch_n[0]);
		
		// For the give-up popup (popup_i 5), 0 confirms and 1 returns to play. Code 2 on popup 4
		// reloads the login scene.
		switch (ret_i) //yes or no
		{
		case 0:
			if (popup_i == 5) {
				Run_GiveUp ();
			}
			Sound_effect_set (40);
			break;
		case 1:
			if (popup_i == 5) {
				game_state_r = GAME_STATE_GAMING;
			}
			Sound_effect_set (39);
			break;
		case 2:
			if (popup_i == 4) {
				Run_ReLogin ();
				return;
			}
			Sound_effect_set (42);
			break;
		}
	}
	
	
	//
	void Update_ready ()
	{
		// Play starts when the ready animation reaches its last frame.
		if (menu_sp [C_GM_READY_I].IsLastAniFrame2 ()) {
			game_state_r = GAME_STATE_GAMING;
		}
	}
	
	//==============
	void ResourceManagement_Pause (bool active_b)
	{
		pause_menu.UI_active (active_b);
	}
	void ResourceManagement_Option (bool active_b)
	{
		option_menu.UI_active (active_b);
	}
	/// <summary>
	/// popup_gubun_i 0 selects the OK-only popup and any other value the yes/no popup.
	/// </summary>
	void ResourceManagement_Popup (bool active_b)
	{
		if (popup_gubun_i == 0) {
			popup_menu.UI_active_ok (active_b);
		} else {
			popup_menu.UI_active_yesno (active_b);
		}
	}
	
	/// <summary>
	/// Tears down the UI of the state being left, then builds the UI of the requested state. The
	/// ready sprites are destroyed for good after the reset state.
	/// </summary>
	void ResourceManagement ()
	{
		switch (game_state) {
		case GAME_STATE_RESET:
			for (int i=0; i<=C_GM_READY_I; i++) {
				UnityEngine.Object.DestroyObject (menu_obj [i]);
			}
			break;
		case GAME_STATE_PAUSE:
			ResourceManagement_Pause (false);
			break;
		case GAME_STATE_OPTION:
			ResourceManagement_Option (false);
			break;
		case GAME_STATE_POPUP:
			ResourceManagement_Popup (false);
			break;
		}
		switch (game_state_r) {
		// Returning to play clears both pause switches.
		case GAME_STATE_GAMING:
			Box_hide_all ();
			c.pauseSW = false;
			c.unit_pauseSW = false;
			break;
		case GAME_STATE_PAUSE:
			Box_view_back (c.bg_pausepan_z - 20);
			ResourceManagement_Pause (true);
			
			c.pauseSW = true;
			break;
		// The result menu is built only on entering the result state.
		case GAME_STATE_RESULT:
			Box_hide_all ();
			Box_view_blue (c.bg_gamepan_z - 6 - 8);
			result_menu.UI_create (transform);
			break;
		case GAME_STATE_OPTION:
			Box_view_back (c.bg_pausepan_z - 28);
			ResourceManagement_Option (true);
			break;
		case GAME_STATE_POPUP:
			Box_view_back (c.bg_pausepan_z - 8);
			ResourceManagement_Popup (true);
			break;
		}
	}
	
	//=================
	//menupause state
	//=================	
	void Run_GiveUp ()
	{
		// Gives up: calls the reset paired with the record taken in Awake, counts as a hero death
		// and skips the lose rewards in SetState_GameOver.
		if(tutorial_b) tutorial_menu.UI_active(false);
		c.ScoreExpGold_Reset_at_start_stage ();
		hero_was_died_b = true;
		
		giveup_use_b = true;
		
		SetState_GameOver ();
	}
	
	void Run_WordMap ()
	{
		// World map is level 1 with argument 0; re-login is level 0 with -1.
		Run_LoadLevel (1, 0);
	}
	
	void Run_ReLogin ()
	{
		Run_LoadLevel (0, -1);
	}
	
	//=================
	//result state
	//=================
	void SetState_GameOver ()
	{
		if (aleady_state_result_b) {
			return;
		}
		
		// A loss sets c.last_win_i to 2 and, unless the player gave up, applies the lose-time exp,
		// score, gold and castle updates.
		c.last_win_i = 2; //LOSE
		
		if (!giveup_use_b) {
			c.Hero_Level_Exp_calc_LOSE ();
			c.Score_add_by_lose ();
			c.Hero_Level_Gold_calc_LOSE ();
			c.Castle_add_by_lose ();
		}
		
		SetState_Result (false);
	}
	
	void SetState_StageClear ()
	{
		if (aleady_state_result_b) {
			return;
		}
		
		// The stage-clear rewards come first, because the ten-percent bonuses for a hero who never
		// died are computed on top of them.
		c.last_win_i = 1;
		c.Hero_Level_Exp_calc_WIN ();
		c.Score_add_by_win ();
		c.Hero_Level_Gold_calc_WIN ();
		c.Castle_add_by_win ();
		
		if (!hero_was_died_b) {
			c.Score_add_result_10pro_bonus (); //after score calc 
			
			c.Hero_Level_Exp_add_result_10pro_bonus ();
			c.Gold_add_result_10pro_bonus ();
		}
		
		SetState_Result (true);
	}
	
	void SetState_Result (bool win_b)
	{
		// score area 
		c.new_record_b [0] = (hero_was_died_b) ? false : true;

		c.Score_stage_check ();
		
		c.Save_UserFile ();
		
		recevie_real_b = true;
		game_state_r = GAME_STATE_RESULT;
		aleady_state_result_b = true;
		
		Sound_bg_stop ();
		Sound_voice_stop ();
		Sound_effect_set (41);
	}


	/// <summary>
	/// Marks first_rendered_ani_objects and returns false, so this scene never waits on a first
	/// render.
	/// </summary>
	public override bool Has_Not_First_Rendered_Ani_Objects() {
		first_rendered_ani_objects = true;
		return false;
	}

	//=================
	public override void Popup_Set_Noitce_ServerDisconnected ()
	{
		// Both popup helpers set up the popup, then request the popup state so Update shows it at
		// the end of the frame.
		Popup_Set_Noitce_ServerDisconnected_m ();
		game_state_r = GAME_STATE_POPUP;
	}
	public void Popup_Set_Notice_giveup ()
	{
		Popup_Set_Notice_giveup_m ();
		game_state_r = GAME_STATE_POPUP;
	}

	//=================
	private void OnGUI ()
	{
		OnGUI_base ();
	}
	void Awake ()
	{
		// Menu components are added here, before Start, because UI_create builds their sprites
		// through GameMenu_create.
		c.gaming_b = true;

		Awake_base ();

		Sound_bg_play (C_SND_BG_BATTLE_I);

		option_menu = gameObject.AddComponent<Menu_Option> ();
		pause_menu = gameObject.AddComponent<Menu_Pause> ();
		result_menu = gameObject.AddComponent<Menu_Result> ();
		tutorial_menu = gameObject.AddComponent<Menu_Tutorial> ();
		popup_menu = gameObject.AddComponent<Menu_Popup_General> ();

		stage = c.stage;
		stage_group_i = stage / c.C_STAGE_GROUP_STAGE_CNT;

		// What a give-up gives back (Run_GiveUp).
		c.ScoreExpGold_Record_at_start_stage ();

		// The tutorial runs in battle until the first castle is won.
		tutorial_b = (c.win_cnt == 0 && !belvito_debug.Cheat_TutorialSkip ());
	}

	void Start ()
	{
		// Order matters: User_create makes the magic balls and sets hero_skill_cnt before
		// UI_create lays out cards, and Our_resets queues the hero last, so the first gaming frame
		// inserts it.
		Start_base ();

		//init f
		Stage_create ();
		User_create ();
		UI_create ();
		WordPan_create ();
		Our_resets ();
		Mon_resets ();
		Particle_Hit_create ();
		Particle_Heal_create ();
		Particle_Wind_create ();
		Regen_create ();
		
		
		// Preloading the first row's delay means the first monster group starts on the first frame
		// its delay is checked.
		stage_table_delay_f = c.stage_table[stage][0][0];

		recevie_real_b = false;
	}


	void Update ()
	{
		// When Update_base returns true, the frame ends here and no state handler runs.
		if (Update_base ()) {
			return;
		}
		
		switch (game_state) {
		case GAME_STATE_RESET:
			Update_ready ();
			break;
		case GAME_STATE_GAMING:
			Update_game ();
			break;
		case GAME_STATE_PAUSE:
			Update_gaming_menu ();
			break;
		case GAME_STATE_RESULT:
			Update_result_menu ();
			break;
		case GAME_STATE_OPTION:
			Update_option_menu ();
			break;
		case GAME_STATE_POPUP:
			Update_popup_menu ();
			break;
		}
		
		// A requested state change runs Cursor_wait and ResourceManagement once, then becomes the
		// current state for the next frame.
		if (game_state != game_state_r) {
			Cursor_wait (); //wait rsc to loaded
			ResourceManagement ();
			
			game_state = game_state_r;
		}
		
		Sound_effect_play ();
		
		belvito_debug.display_fps ();
		belvito_debug.display_important_log ();
		// With the debug overlay on, the stage number and elapsed play time in minutes and seconds
		// are shown, and the time counts only during play.
		if (belvito_debug.Is (true)) {
			if (game_state == GAME_STATE_GAMING) {
				belvito_debug.stage_game_time_display_f = Time.time - belvito_debug.stage_game_time_start_f;
			}
			belvito_debug.outlcd ("STAGE : " + (stage+1).ToString() 
			                   + ",Time | " + (int)belvito_debug.stage_game_time_display_f/60 + " : " + (int)belvito_debug.stage_game_time_display_f%60
			                   );
		}
	}
}

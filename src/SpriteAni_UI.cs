using UnityEngine;

/*
 * //SpriteAni.cs 상속
프로토타입 선언후 구현 부분 필요 시 선언 Init(),Update(), Update_xxx(), Set_xxx()
 */
public class SpriteAni_UI : SpriteAni
{
	/// <summary>
	/// Image row index shared by all six cooldown gauges; also indexes sp_frame to pick the bar
	/// height used when scaling them.
	/// </summary>
	private const int C_IMG_CP_DELAY_I = 21;
	private const int C_IMG_CP_BAR_I = 15;
	private const int C_IMG_SPELL_GUAGE_I = 16;
	private const int C_IMG_TOP_BAR_OUR_I = 13;
	private const int C_IMG_TOP_BAR_ENEMY_I = 14;
	private bool no_update_b = false;
	private Vector3 game_pan_v;
	private Vector3 start_v;
	private float height_counter;
	private float cur_cp;
	private float Our_HP;
	private float Enemy_HP;
	private float cp_delay_f;
	private cnum sec_num;
	private GameObject respawn_obj;
	private SpriteAni_UI_respawn_grow respawn_sp;

	//프로토타입 선언
	void Init ()
	{
		ani_move_b = false;//이미지 동작 on / off
		move_scroll_b = false;
		game_pan_v = new Vector3 (c.bg_start_x, c.bg_start_y, c.bg_gamepan_z);//전면 판넬 좌표

		ani_no = new int[][] {
			new int[]{1},//.game_pan
			new int[]{2},//.spell_pan
			new int[]{C_IMG_SPELL_GUAGE_I},//.spell_pan_guage
			new int[]{C_IMG_CP_BAR_I},//.creator_point
			new int[]{3},//.MiniMap_Base
			new int[]{C_IMG_TOP_BAR_OUR_I},//.MiniMap_Our_guage
			new int[]{C_IMG_TOP_BAR_ENEMY_I},//.MiniMap_Enemy_guage
			new int[]{6,5},//.Left_arrow
			new int[]{8,7},//.Right_arrow
			new int[]{11,12},//.skill_pause_button
			new int[]{23},//.Magic_pan
			new int[]{24},//.OMG
			new int[]{25},//.Bad
			new int[]{22},//.Good
			new int[]{29},//.Awesome
			new int[]{31},//.text_pan
			new int[]{C_IMG_CP_DELAY_I},//17 .cp_gr1
			new int[]{C_IMG_CP_DELAY_I},//18 .cp_gr2
			new int[]{C_IMG_CP_DELAY_I},//19 .cp_gr3
			new int[]{C_IMG_CP_DELAY_I},//20 .cp_gr4
			new int[]{C_IMG_CP_DELAY_I},//21 .cp_gr5
			new int[]{C_IMG_CP_DELAY_I},//22 .cp_gr6
			new int[1],//.respawn_time_rect
			new int[]{10,9},//.respawn_pan
			new int[]{28,28,28},//25.skill2_2_cp_x3
			new int[]{17,17,17},//26.gr1.1_x3
			new int[]{18,18,18},//27.gr2.2_x3
			new int[]{C_IMG_SPELL_GUAGE_I,C_IMG_SPELL_GUAGE_I,C_IMG_SPELL_GUAGE_I},//28.spell_pan_guage2
			new int[]{17},//29.gr1.1
			new int[]{18},//30.gr2.2
			new int[]{19},//31.gr3.3
			new int[]{20},//32.gr4.4
			new int[]{30},//33 .cp_gr7
			new int[]{28},//34 .skill2_2_cp
			new int[]{27},// 35.pot_dodge
		};
		sp_img_width = 1024;
		sp_img_height = 1024;
		/*								x		y		w		h		r		b(bottom)  sx		sy		a*/
		sp_frame = new float[][] {
			new float[]{2,323,394,143,0,0},//.game_pan					0
			new float[]{2,2,960,265,0,0},//.spell_pan					1
			new float[]{372,499,101,99,-0.5f,0.5f},//.spell_pan_guage			2
			new float[]{2,269,713,35,0,0},//.creator_point				3
			new float[]{0,0,2,2,0,0},//.MiniMap						4
			new float[]{2,678,125,125,-0.5f,0.5f},//.MiniMap_Our_guage			5
			new float[]{2,805,125,128,-0.5f,0},//.MiniMap_Our_bottom 		6
			new float[]{129,678,125,125,0.5f,0.5f},//.MiniMap_Enemy_guage		7
			new float[]{129,805,125,128,0.5f,0},//.MiniMap_Enemy_bottom		8
			new float[]{2,573,368,103,0,0.5f},//.FireFox_panel				9
			new float[]{2,468,368,103,0,0.5f},//.FireFox_grad_panel		10
			new float[]{838,313,72,72,0,0},//.skill_pause_button			11
			new float[]{838,387,72,72,0,0},//.fire_max					12
			new float[]{717,270,192,19,0,0},//.boss_top_bar_our			13
			new float[]{717,292,192,19,0,0},//.boss_top_bar_enemy		14
			new float[]{0,306,589,15,0,0.5f},//.creator_point2			15
			new float[]{750,411,68,68,0,0},//17+: .creator_point_1에 사용
			new float[]{662,411,86,86,0,0},
			new float[]{574,411,86,86,0,0},
			new float[]{398,411,86,86,0,0},
			new float[]{486,411,86,86,0,0},
			new float[]{750,323,86,86,0,0},
			new float[]{486,323,86,86,0,0},
			new float[]{662,323,86,86,0,0},
			new float[]{574,323,86,86,0,0},
			new float[]{398,323,86,86,0,0},//.creator_point_11
			new float[]{475,499,228,124,0,0},//39.infomation_pan
			new float[]{705,499,219,109,-4.5f,0.5f},//40.combo_pan
			new float[]{344,766,86,86,0,0},//48: 38에 들어갈 이미지 
			new float[]{256,678,86,86,0,0},//35.gr1.1_b
			new float[]{256,766,86,86,0,0},//36.gr2.2_b
			new float[]{344,678,86,86,0,0},//37.gr3.3_b
		};
	}

	/// <summary>
	/// Static bottom panel: positioned once, never animated, since no_update_b makes Update_m
	/// return at once.
	/// </summary>
	public void Set_Game_Pan ()
	{
		no_update_b = true;
		//분당 0.02(0 ~ 480) 이동하므로, 1분 동안 효과 출력 시 480
		ResetToX (480);
		// 256 below the panel origin plus 4; the other HUD pieces are offset from the same
		// game_pan_v origin.
		c.SetPosition_yz (_trans, game_pan_v.y - 256 + 4, game_pan_v.z);
	}

	/// <summary>
	/// Lays out the six creator buttons 90 apart starting at x 255, so i 0..5 gives 255, 345, 435,
	/// 525, 615, 705. z shifts depth so gauges and overlays stack over the button.
	/// </summary>
	private void Set_CreatorBtn_pos_m (int i, int z)
	{
		no_update_b = true;
		ResetToX (255 + i * 90);
		c.SetPosition_yz (_trans, game_pan_v.y - 200, game_pan_v.z + z);
	}

	public void Set_CreatorBtn_pos_1 (int z)
	{
		Set_CreatorBtn_pos_m (0, z);
	}
	public void Set_CreatorBtn_pos_2 (int z)
	{
		Set_CreatorBtn_pos_m (1, z);
	}
	public void Set_CreatorBtn_pos_3 (int z)
	{
		Set_CreatorBtn_pos_m (2, z);
	}
	public void Set_CreatorBtn_pos_4 (int z)
	{
		Set_CreatorBtn_pos_m (3, z);
	}
	public void Set_CreatorBtn_pos_5 (int z)
	{
		Set_CreatorBtn_pos_m (4, z);
	}
	public void Set_CreatorBtn_pos_6 (int z)
	{
		Set_CreatorBtn_pos_m (5, z);
	}

	public void Set_PauseBtn ()
	{
		no_update_b = true;
		hit_r_bojung_h = 16;
		hit_r_bojung_y = -8;
		ResetToX (910);
		c.SetPosition_yz (_trans, game_pan_v.y + 206, game_pan_v.z - 2);
	}

	public void Set_TextBox ()
	{
		move_scroll_b = true;
		move_scroll_but_no_set_yz = true;
		//분당 0.02(0 ~ 480) 이동하므로, 1분 동안 효과 출력 시 480
		ResetToX (480);
		c.SetPosition_yz (_trans, game_pan_v.y + 60, 100);
	}

	public void Update_TextBox_by_manual ()
	{
		c.BgScrollPos (this);
		//본 객체의  위치 조정 :
		//분당 0.02(0 ~ 480) 이동하므로, 1분 동안 효과 출력 시 480
		c.SetPosition_yz (_trans, game_pan_v.y + 60, game_pan_v.z - 2);
	}

	public void Update_PauseBtn_by_manual (int n)
	{
		ani_i = n;
		c.SP_Update_m (this);
	}

	public void Set_Spell_Pan ()
	{
		hit_r_bojung_h = 30;
		hit_r_bojung_y = -15;
		no_update_b = true;
		move_scroll_b = false;

	}
	//스킬 게이지 셋팅 High Updatr와 겸용
	public void Set_Spell_Pan_guage ()
	{
		// Starts the gauge full; Update_Spell_Pan_guage then follows c.height_counter each frame.
		height_counter = c.height_counter_max;
	}
	public void Set_Pan_CreatorPoint ()
	{
		//분당 0.02(0 ~ 480) 이동하므로, 1분 동안 효과 출력 시 480
		ResetToX (480);
		c.SetPosition_yz (_trans, game_pan_v.y - 260, game_pan_v.z - 2);
	}

	public void Set_Pan_MiniMap ()
	{
		no_update_b = true;
		ResetToX (480);
		c.SetPosition_yz (_trans, game_pan_v.y + 226, game_pan_v.z - 2);
	}

	public void Set_Pan_MiniMap_OurGuage ()
	{
		//분당 0.02(0 ~ 480) 이동하므로, 1분 동안 효과 출력 시 480
		ResetToX (246);
		c.SetPosition_yz (_trans, game_pan_v.y + 226, game_pan_v.z - 4);
	}

	public void Set_Pan_MiniMap_EnemyGuage ()
	{
		//분당 0.02(0 ~ 480) 이동하므로, 1분 동안 효과 출력 시 480
		ResetToX (715);
		c.SetPosition_yz (_trans, game_pan_v.y + 226, game_pan_v.z - 4);
	}

	public void Set_LeftArrow ()
	{
		ResetToX (100);
		c.SetPosition_yz (_trans, game_pan_v.y - 182, game_pan_v.z - 2);
		repeatSW = false;
	}

	public void Set_RightArrow ()
	{
		ResetToX (860);
		c.SetPosition_yz (_trans, game_pan_v.y - 182, game_pan_v.z - 2);
		repeatSW = false;
	}

	public void Set_Grad_m ()
	{
		FrameDelayTime = 1;
		ResetToX (480);
		c.SetPosition_yz (_trans, game_pan_v.y + 90, game_pan_v.z - 2);
		repeatSW = false;
	}

	public void Set_Grad_OMG ()
	{
		Set_Grad_m ();
	}

	public void Set_Grad_Bad ()
	{
		Set_Grad_m ();
	}

	public void Set_Grad_Good ()
	{
		Set_Grad_m ();
	}

	public void Set_Grad_Awesome ()
	{
		Set_Grad_m ();
	}

	public void Set_MagicBox ()
	{
		hit_r_bojung_h = 28;
		hit_r_bojung_y = -hit_r_bojung_h / 2;
		//분당 0.02(0 ~ 480) 이동하므로, 1분 동안 효과 출력 시 480
		ResetToX (480);
		c.SetPosition_yz (_trans, game_pan_v.y - 334, game_pan_v.z - 8);
		repeatSW = false;
	}

	public void Update_Spell_Pan ()
	{
		if (_trans == null)
			return;
		//본 객체의  위치 조정 :
		//스크롤에 따른 객체의 이동 좌표를 넘겨줌 :스킬 창은 스크롤 영향을 받지 않음:오른쪽 하단에 고정 시키려면 distance_x 를 넘김 적용 방식 있으니 참고바람 :
		c.CharPos_noscroll (_trans, distance_x);
		//HitArea 재설정 (충돌처리용 히트박스) :
		c.SetHitArea (this);
	}

	public void Update_Spell_Pan_guage2 ()
	{
		if (_trans != null) {
			c.CharPos_noscroll (_trans, distance_x);
		}
	}
	//HP바의 표시되는 Width가 보이는 비율(?) 설정
	private void Update_Spell_Pan_guage ()
	{
		height_counter = c.height_counter;
		// Scales by frame height (column 3), so the gauge fills vertically between 0 and
		// c.height_counter_max, anchored at start_v.
		c.SetScale_TopBarType (this, C_IMG_SPELL_GUAGE_I, sp_frame [C_IMG_SPELL_GUAGE_I] [3], start_v, height_counter, c.height_counter_max);
	}

	/// <summary>
	/// One cached cp_delay_f per object; a rescale happens only when gauge i's value changes, so an
	/// unchanged cooldown costs nothing per frame.
	/// </summary>
	private void Update_CreatorBtn_guage_m (int i)
	{
		if (cp_delay_f == c.cp_delay_f [i])
			return;
		cp_delay_f = c.cp_delay_f [i];
		c.SetScale_TopBarType (this, C_IMG_CP_DELAY_I, sp_frame [C_IMG_CP_DELAY_I] [3], start_v, c.cp_delay_f [i], c.cp_delay_max_f [i]);
	}

	private void Update_CreatorBtn_guage1 ()
	{
		Update_CreatorBtn_guage_m (0);
	}

	private void Update_CreatorBtn_guage2 ()
	{
		Update_CreatorBtn_guage_m (1);
	}

	private void Update_CreatorBtn_guage3 ()
	{
		Update_CreatorBtn_guage_m (2);
	}

	private void Update_CreatorBtn_guage4 ()
	{
		Update_CreatorBtn_guage_m (3);
	}

	private void Update_CreatorBtn_guage5 ()
	{
		Update_CreatorBtn_guage_m (4);
	}

	private void Update_CreatorBtn_guage6 ()
	{
		Update_CreatorBtn_guage_m (5);
	}

	/// <summary>
	/// Scales by frame width (column 2). The cached value is stored only after scaling, so the
	/// first frame always draws unless c.cur_cp equals the field's start value of 0.
	/// </summary>
	private void Update_Pan_CreatorPoint ()
	{
		//본 객체의 HP가 변하지 않으면 update를 하지 않음 :
		if (cur_cp == c.cur_cp)
			return;
		//HP바의 표시되는 Width가 보이는 비율(?) 설정 :
		c.SetScale_HPBarType (this, C_IMG_CP_BAR_I, sp_frame [C_IMG_CP_BAR_I] [2], start_v, c.cur_cp, c.max_cp, false);
		cur_cp = c.cur_cp;
	}

	private void Update_Pan_MiniMap_OurGuage ()
	{
		//본 객체의 HP가 변하지 않으면 update를 하지 않음 :
		if (Our_HP == c.Our_HP)
			return;
		//HP바의 표시되는 Width가 보이는 비율(?) 설정 :
		c.SetScale_HPBarType (this, C_IMG_TOP_BAR_OUR_I, sp_frame [C_IMG_TOP_BAR_OUR_I] [2], start_v, c.Our_HP, c.Our_HP_max, false);
		Our_HP = c.Our_HP;
	}

	private void Update_Pan_MiniMap_EnemyGuage ()
	{
		//본 객체의 HP가 변하지 않으면 update를 하지 않음 :
		if (Enemy_HP == c.Enemy_HP)
			return;
		//HP바의 표시되는 Width가 보이는 비율(?) 설정 :
		c.SetScale_HPBarType (this, C_IMG_TOP_BAR_ENEMY_I, sp_frame [C_IMG_TOP_BAR_ENEMY_I] [2], start_v, c.Enemy_HP, c.Enemy_HP_max, true);
		Enemy_HP = c.Enemy_HP;
	}

	/// <summary>
	/// Respawn countdown parts live in three objects; all three must be toggled together or the
	/// number and glow drift apart from the panel.
	/// </summary>
	public void SetZ_Is_respawn (bool b)
	{
		// Valid only on the pot_dodge object (ani_state 34); on any other state respawn_sp and
		// sec_num stay null.
		respawn_sp.SetZ_Is (b);
		sec_num.SetZ_Is (b);
		SetZ_Is (b);
	}

	//Start,update(), LateUpdate()에서 구현
	void Start ()
	{
		Init ();
	
		//Script c의 함수 호출 :
		c.setPlaneMesh (this.gameObject);
	
		//스프라이트 이미지 부착 :
		_spriteMaterial = this.gameObject.renderer.material;
	
		_trans = transform;
	
		//각 객체별로 표시할 프레임 정보 출력
		switch (ani_state) {
		case 0:		//.game_pan
			Set_Game_Pan ();
			break;
		case 1:		//.spell_pan
			Set_Spell_Pan ();
			break;
		case 2:		//.spell_pan_guage
			Set_Spell_Pan_guage ();
			break;
		case 3:		//.creator_point
			Set_Pan_CreatorPoint ();
			break;
		case 4:		//.MiniMap_Base
			Set_Pan_MiniMap ();
			break;
		case 5:		//.MiniMap_Our_guage
			Set_Pan_MiniMap_OurGuage ();
			break;
		case 6:		//.MiniMap_Enemy_guage
			Set_Pan_MiniMap_EnemyGuage ();
			break;
		case 7:		//.Left_arrow
			Set_LeftArrow ();
			break;
		case 8:		//.Right_arrow
			Set_RightArrow ();
			break;
		case 9:		//.pause_button
			Set_PauseBtn ();
			break;
		case 10:		//.skill_creator_ok1
		case 16:		//.cp_gr1
			// (1 + (ani_state - 10) / 6) * -4 gives z -4 for states 10..15 and -8 for 16..21,
			// putting each cooldown gauge in front of its button.
			Set_CreatorBtn_pos_1 ((1 + (ani_state - 10) / 6) * -4);
			// Only the gauge states (16..21) keep updating; the button states are static.
			no_update_b = ani_state == 16 ? false : true;
			break;
		case 28:		//.skill2_2_cp
			Set_CreatorBtn_pos_1 (-2);
			break;
		case 11:		//.skill_creator_ok2
		case 17:		//.cp_gr2
			Set_CreatorBtn_pos_2 ((1 + (ani_state - 11) / 6) * -4);
			no_update_b = ani_state == 17 ? false : true;
			break;
		case 29:		//.skill2_2_cp
			Set_CreatorBtn_pos_2 (-2);
			break;
		case 12:		//.skill_creator_ok3
		case 18:		//.cp_gr3
			Set_CreatorBtn_pos_3 ((1 + (ani_state - 12) / 6) * -4);
			no_update_b = ani_state == 18 ? false : true;
			break;
		case 30:		//.skill2_2_cp
			Set_CreatorBtn_pos_3 (-2);
			break;
		case 13:		//.skill_creator_ok4
		case 19:		//.cp_gr4
			Set_CreatorBtn_pos_4 ((1 + (ani_state - 13) / 6) * -4);
			no_update_b = ani_state == 19 ? false : true;
			break;
		case 31:		//.skill2_2_cp
			Set_CreatorBtn_pos_4 (-2);
			break;
		case 14:		//.skill_creator_ok5
		case 20:		//.cp_gr5
			Set_CreatorBtn_pos_5 ((1 + (ani_state - 14) / 6) * -4);
			no_update_b = ani_state == 20 ? false : true;
			break;
		case 32:		//.skill2_2_cp
			Set_CreatorBtn_pos_5 (-2);
			break;
		case 15:		//.skill_creator_ok6
		case 21:		//.cp_gr6
			Set_CreatorBtn_pos_6 ((1 + (ani_state - 15) / 6) * -4);
			no_update_b = ani_state == 21 ? false : true;
			break;
		case 33:		//.skill2_2_cp
			Set_CreatorBtn_pos_6 (-2);
			break;
		case 22:		//.text_pan
			Set_TextBox ();
			break;
		case 23:		//.Magic_pan
			Set_MagicBox ();
			break;
		case 24:		//.OMG
			Set_Grad_OMG ();
			break;
		case 25:		//.Bad
			Set_Grad_Bad ();
			break;
		case 26:		//.Good
			Set_Grad_Good ();
			break;
		case 27:		//.Awesome
			Set_Grad_Awesome ();
			break;
		case 34:		//35.pot_dodge
			ResetToX (110);
			// z is negated, unlike the other pieces, which sit at game_pan_v.z minus an offset.
			c.SetPosition_yz (_trans, game_pan_v.y + 150, -(game_pan_v.z - 2));
			repeatSW = false;
			sec_num = this.gameObject.AddComponent<cnum> ();
			// The number renderer is attached to this object so the countdown moves with the
			// panel.
			sec_num.create (transform, "Objects/_num/num_gr_green2", 26, 99999999, -60, 517, -(game_pan_v.z - 4), 5, 2, 140, 74, 0.8f);
			respawn_obj = (GameObject)Instantiate (Resources.Load ("Objects/_game/game_ui_respawn"), transform.position, transform.rotation);
			c.SetPosition_z (respawn_obj.transform, -(game_pan_v.z - 4));
			respawn_obj.AddComponent<SpriteAni_UI_respawn_grow> ();
			respawn_sp = respawn_obj.GetComponent<SpriteAni_UI_respawn_grow> ();
			break;
		}
	
		//부모 객체에 SpriteAni_p.cs를 넣어줌 :
		c.SP_Start (this);
	
		// Recorded after SP_Start so the bar scaling functions anchor to the final placed
		// position.
		start_v = _trans.position;
	}
	//프레임 갱신
	public void Update_m ()
	{
		// Static pieces were flagged in their Set_ call; they skip every per-frame step, including
		// SP_Update.
		if (no_update_b)
			return;
		switch (ani_state) {
		case 2:		//.spell_pan_guage
			Update_Spell_Pan_guage ();
			break;
		case 3:		//.creator_point
			Update_Pan_CreatorPoint ();
			break;
		case 5:		//.MiniMap_Our_guage
			Update_Pan_MiniMap_OurGuage ();
			break;
		case 6:		//.MiniMap_Enemy_guage
			Update_Pan_MiniMap_EnemyGuage ();
			break;
		case 16:		//.cp_gr1
			Update_CreatorBtn_guage1 ();
			break;
		case 17:		//.cp_gr2
			Update_CreatorBtn_guage2 ();
			break;
		case 18:		//.cp_gr3
			Update_CreatorBtn_guage3 ();
			break;
		case 19:		//.cp_gr4
			Update_CreatorBtn_guage4 ();
			break;
		case 20:		//.cp_gr5
			Update_CreatorBtn_guage5 ();
			break;
		case 21:		//.cp_gr6
			Update_CreatorBtn_guage6 ();
			break;
		case 22:		//.text_pan
			break;
		case 24:		//.OMG
		case 25:		//.Bad
		case 26:		//.Good
		case 27:		//.Awesome
			c.SP_Update (this);
			// Rating pop-ups play once (repeatSW false) and hide themselves after the last frame;
			// reactivating them needs ani_i reset elsewhere.
			if (ani_i >= ani_no_cnt) {
				this.gameObject.active = false;
			}
			break;
		case 34:		//.pot_dodge
			// Pushes the respawn time every frame with no change check, unlike the bars.
			sec_num.score_set ((uint)c.hero_display_respawn_time_n);
			break;
		default:
			c.SP_Update (this);
			break;
		}
	}

	void Update ()
	{
		Update_m ();
	}
}		//Anim 클래스 

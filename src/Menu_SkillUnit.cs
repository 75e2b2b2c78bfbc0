/*
 * Runs the skill-and-unit upgrade popup, which has a unit view (view_state 1) and a skill view
 * (view_state 2). UI_create builds every sprite object once and keeps it in the ui5/ui6 arrays,
 * indexed by the C_UI5_/C_UI6_ constants. Opening a view calls Post_backup, sets view_state, calls
 * Post_active(true) and then selects the first entry; closing or Cancel calls
 * Post_backup_if_backuped_restored_prev_state to put back what was backed up. UI_update is polled
 * and runs UI_update_arrived_do once, after the background reports it has arrived. ProcessTouch
 * maps down, move and up touches onto the buttons and icons and returns a code for the caller.
 */
using UnityEngine;

public class Menu_SkillUnit : Menu_Base
{
    /// <summary>
    /// Added to hero_skill_cnt to give the number of selectable skill slots; for example,
    /// hero_skill_cnt 1 makes slots 0 to 5 usable.
    /// </summary>
    const int C_SKILL_BASIC_CNT = 5 ;// --- 기본적으로 5개 고정값.
	const int C_CP_LIST_MAX = c.C_CP_LIST_MAX ;
	/// <summary>
	/// These match the values view_state takes: 1 means the unit view and 2 the skill view.
	/// </summary>
	public const int C_VIEW_STATE_UNIT_I = 1 ;
	public const int C_VIEW_STATE_SKILL_I = 2 ;
	/// <summary>
	/// ProcessTouch returns these values as literals: 16 for Confirm, 17 for Cancel, 18 for a unit
	/// upgrade and 20 for a skill upgrade.
	/// </summary>
	public const int C_SKILLUNIT_CALL_SAVE_GAME_I = 16 ;
	public const int C_SKILLUNIT_CALL_GOTO_MAP_I = 17 ;
	public const int C_SKILLUNIT_CALL_PLUS_I = 18 ;
	public const int C_SKILLUNIT_CALL_MINUS_I = 20 ;
	//	----------------------	---------	-------	---------	---------	---------	----------
	const int C_UI5_OBJ_MAX = 73 ;		// 배열 담이 할것.
	const int C_UI5_NEXT_VAL_BOARD_I = 0 ;	// 음이 다음 값 표시판.
	const int C_UI5_ICON_MASTER_I = 1 ;		// 음이 줄 맞춤 아이템 바탕.
	const int C_UI5_ICON_UNIT_I = 7 ;		// 음이 유닛들 목록. div 7.
	const int C_UI5_ICON_UNIT_SELECTED_I = 13 ;	// 음이 선택용 하얀 바탕.
	const int C_UI5_ICON_UNIT_LV2_I = 14 ;	// 음이 줄 맞춤 아이템 바탕2. div 7.
	const int C_UI5_SKILL_TXT_ICON_I = 20 ;	// 음이 스킬 아이콘 - 텍스트용.
	const int C_UI5_UPGRADE_BG_I = 23 ;	// 음이 불 들어갈 바탕.
	const int C_UI5_CONFIRM_BG_I = 24 ;	// 음이 무드 들어갈 바탕.
	const int C_UI5_UPGRADE_ON_I = 25 ;	// 음이 불 들어올 바탕. div 3.
	const int C_UI5_CANCEL_ON_I = 26 ;		// 음이 무드 들어올 바탕. div 3.
	const int C_UI5_CONFIRM_ON_I = 27 ;	// 음이 확인 버튼.
	const int C_UI5_POPUP_UNIT_BG_I = 28 ;// 음이 팝업 유닛 바탕.
	const int C_UI5_POPUP_UNIT_I = 29 ;	// 음이 팝업 유닛. div 6.
	const int C_UI5_POPUP_ST_BOARD_I = 35 ;	// 음이 팝업 스킬텍스트 바탕.
	const int C_UI5_POPUP_LEVEL_BOARD_I = 36 ;// 음이 팝업 레벨 바탕.
	const int C_UI5_POPUP_TXT_ACTIVE_I = 40 ;	// 음이 팝업 텍스트 패시브 or 액티브.
	const int C_UI5_POPUP_SKILL_TXT_BG_I = 41 ;	// 음이 각 스킬의 소개 텍스트.
	const int C_UI5_POPUP_UNIT_HP_I = 42 ;	// 음이 팝업 유닛 체력 바탕.
	const int C_UI5_POPUP_UNIT_AP_I = 43 ;	// 음이 팝업 유닛 공격력 바탕.
	const int C_UI5_POPUP_UNIT_DP_I = 44 ;		// 음이 팝업 유닛 방어력 바탕.
	const int C_UI5_ICON_SKILL_I = 45 ;		// 음이 skill들 목록. div 9.
	const int C_UI5_ICON_SKILL_MASTER_I = 54 ;	// 음이 줄 맞춤 아이템 바탕.
	const int C_UI5_ICON_SKILL_LV2_I = 63 ;	// 음이 줄 맞춤 아이템 바탕2.
	const int C_UI5_ICON_FOCUSED_BLACK_I = 72 ;	/* 음이 focused 폰트 바탕. */
	//	----------------------	---------
	const int C_UI6_OBJ_MAX = 3 ;		// 배열 담이 할것.
	const int C_UI6_POPUP_BG_L_I = 0;
	const int C_UI6_POPUP_BG_M_I = 1;
	const int C_UI6_POPUP_BG_R_I = 2;

    //-----새로 추가되는 유닛 or 스킬
    string[][] post_skill_introduce_top_kor_s = new string[][]
    {
        new string[] { "영웅이 사용하는", "매직미사일의", "힘을 더욱 강하게합니다.", },
        new string[] { "영웅의", "이동 속도를 더욱", "빠르게 향상시킵니다.", },
        new string[] { "영웅이", "부활하는 속도를", "더욱 빠르게 해줍니다.", },
        new string[] { "유닛을 생산하는", "푸파구슬의 양을", "더욱 늘려줍니다.", },
        new string[] { "영웅이 사용하는", "특수스킬의", "활성화 시점을 앞당깁니다.", },
        new string[] { "영웅 앞에 불의 힘을", "소환하여 적에게", "큰 데미지를 입힙니다.", },
        new string[] { "영웅 주위에 있는", "아군 유닛들에게 생명력을", "회복시켜줍니다.", },
        new string[] { "영웅 주위에 있는", "아군 유닛의 공격력이", "일정 시간 동안 높아집니다.", },
        new string[] { "강력한 지진을 만들어", "적들에게 데미지를 주고", "이동속도를 저하시킵니다.", },
    };
    /// <summary>
    /// Has the same row order and shape as the Korean table above: nine skills with three lines
    /// each. Skill_SetIntroduceTxt_top picks from one table or the other by row n, so n must stay
    /// below 9.
    /// </summary>
    string[][] post_skill_introduce_top_eng_s = new string[][]
    {
        new string[] { "Upgrades", "the Hero’s", "magic missiles.", },
        new string[] { "Upgrades", "the Hero’s", "ladybug’s speed.", },
        new string[] { "Upgrades", "the Hero’s stamina", "regeneration speed.", },
        new string[] { "Upgrades the Pupa-", "Marble pool and", "theregeneration speed.", },
        new string[] { "Reduces the interval", "between when the Hero", "can use his skills.", },
        new string[] { "Summons the power of", "fire around the Hero", "to attack enemy units.", },
        new string[] { "Restores", "life of the ally units", "around the Hero.", },
        new string[] { "Increases attacks of", "the ally units around", "the Hero for time.", },
        new string[] { "Creates a powerful earth", "quake to inflict damages", "on enemy units.", },
    };

	//	----------------------	---------	-------	---------	---------	---------	----------
	UnityEngine.GameObject[]		ui5_obj = new UnityEngine.GameObject[C_UI5_OBJ_MAX] ;
	/// <summary>
	/// Kept in step with ui5_obj, so that each slot has both the GameObject and the component
	/// cached when it is created.
	/// </summary>
	SpriteAni_UI_skillunit[]	ui5_sp = new SpriteAni_UI_skillunit[C_UI5_OBJ_MAX] ;
    /// <summary>
    /// Third argument is the z depth.
    /// </summary>
    void UI5_create( int i, int ui_state_n, int z )
    {
        // Instantiates the menu_ui3 prefab at this object's transform, adds the animation
        // component, moves it to depth z, caches the component and sets its starting ani_state.
        // The slot i is overwritten with no check, so each index should be created only once.
        ui5_obj[i] = ( UnityEngine.GameObject ) Instantiate(	Resources.Load("Objects/_menu/menu_ui3") ,
																	transform.position , transform.rotation ) ;
		ui5_obj[i].AddComponent<SpriteAni_UI_skillunit>() ;
		ui5_obj[i].transform.position = c.SetVector3_z( ui5_obj[i].transform.position , z ) ;
		ui5_sp[i] = ui5_obj[i].GetComponent<SpriteAni_UI_skillunit>() ;	
		ui5_sp[i].ani_state = ui_state_n ;
	}
	//	----------------------	---------
	UnityEngine.GameObject[]		ui6_obj = new UnityEngine.GameObject[C_UI6_OBJ_MAX] ;
	SpriteAni_UI6[]				ui6_sp = new SpriteAni_UI6[C_UI6_OBJ_MAX] ;
	/// <summary>
	/// Same pattern as UI5_create, but for the menu_ui4 prefab and the SpriteAni_UI6 component.
	/// Here the depth is set before the component is added.
	/// </summary>
	void UI6_create( int i, int ui_state_n, int z)
    {
        ui6_obj[i] = ( UnityEngine.GameObject ) Instantiate(	Resources.Load("Objects/_menu/menu_ui4") ,
																	transform.position , transform.rotation ) ;
		ui6_obj[i].transform.position = c.SetVector3_z( ui6_obj[i].transform.position , z ) ;
		ui6_obj[i].AddComponent<SpriteAni_UI6>() ;
		ui6_sp[i] = ui6_obj[i].GetComponent<SpriteAni_UI6>() ;	
		ui6_sp[i].ani_state = ui_state_n ;
	}
	//	----------------------	---------
	public int	view_state ; 
	/// <summary>
	/// The view that UI_trans should open. It is public and is not written in this class.
	/// </summary>
	public int	view_state_r ; 
	/// <summary>
	/// The cost from the last selected unit or skill, passed to the level board through
	/// Num_need_gold_set.
	/// </summary>
	uint		last_level_cost ;
	/// <summary>
	/// Keeps UI_update_arrived_do to one run per arrival. Post_active and UI_update clear it while
	/// the background is moving.
	/// </summary>
	bool		skill_unit_pan_arrived_do_b ;
	UnityEngine.GameObject			postskill_bg_obj ;
	SpriteAni_UI_skillunit_bg		postskill_bg_sp ;
	/// <summary>
	/// True between Post_backup and the next restore. While it is true, closing the popup restores
	/// the backed-up values.
	/// </summary>
	public bool post_backup_b ;	// 음이 백업상태 true.
	//----------------------!Menu_SkillUnit()---------------------------------------------------
	int	user_unit_creater_cnt = 1 ;
	int hero_skill_cnt = 1 ;
    /// <summary>
    /// Depends on UI_create having built postskill_bg_sp first.
    /// </summary>
    public bool IsHideCross()	{ return postskill_bg_sp.IsHideCross(); }
	/// <summary>
	/// Has to run before any other public method, because all of them use the arrays and
	/// postskill_bg_sp that it fills. The order of creation does not set what draws on top; the z
	/// argument does, from 20 for the background up to 32 for the pressed button states.
	/// </summary>
	public void		UI_create( UnityEngine.Transform tr )
	{
		_trans = tr;	Start_m() ;
		postskill_bg_obj = ( UnityEngine.GameObject ) Instantiate(	Resources.Load("Objects/_menu/menu_ui3_bg") ,
																			transform.position , transform.rotation ) ;
		postskill_bg_obj.AddComponent<SpriteAni_UI_skillunit_bg>() ;
		postskill_bg_obj.transform.position = c.SetVector3_z( postskill_bg_obj.transform.position , 20f ) ;
		postskill_bg_sp = postskill_bg_obj.GetComponent<SpriteAni_UI_skillunit_bg>() ;
	//
		UI5_create( C_UI5_ICON_UNIT_SELECTED_I, 8, 24 ) ;
		ui5_sp[C_UI5_ICON_UNIT_SELECTED_I].icon_i		= 0 ;
		UI5_create( C_UI5_POPUP_TXT_ACTIVE_I, 12, 28 ) ;
		UI5_create( C_UI5_POPUP_SKILL_TXT_BG_I, 24, 27 ) ;
		UI5_create( 0, 0, 24 ) ;
		ui5_sp[0].hide_b				= true ;
		int		icon_lv_i ;		// 음이 직접 계산해 본다.
		// icon_lv_i first holds the hero level, which drives both counts. The loops below reuse it
		// as a slot index.
		user_unit_creater_cnt		= c.Our_unit_creater_cnt( icon_lv_i = c.Hero_Level() ) ;
		hero_skill_cnt				= c.Hero_skill_cnt_by_lv( icon_lv_i ) ;
		// The debug cheat unlocks every unit and sets hero_skill_cnt to 9, so the skill limit
		// becomes 14 and covers every skill slot.
		if ( belvito_debug.Cheat_CP_List_Max() )
		{
			user_unit_creater_cnt = c.C_CP_LIST_MAX ;
			hero_skill_cnt = 9 ;
		}
		// Each unit index gets a master background, a unit icon and a level plate. Only unlocked
		// units get their image through Set_Unit_Img.
		for ( int i = 0 ; i < c.C_CP_LIST_MAX ; i ++ )
		{	// 음이 마스터 유닛 6 개 생성.
			UI5_create( C_UI5_ICON_MASTER_I + i, 1, 22 ) ;
			ui5_sp[C_UI5_ICON_MASTER_I + i].icon_i	= i ;
			// 음이 유닛 아이콘 6 개 생성. i == icon_p
			UI5_create( C_UI5_ICON_UNIT_I + i, 2 + i, 26 ) ;
			ui5_sp[C_UI5_ICON_UNIT_I + i].icon_i	= i ;
			icon_lv_i = C_UI5_ICON_UNIT_LV2_I + i ;
			UI5_create( icon_lv_i, 9, 28 ) ;
			ui5_sp[icon_lv_i].icon_i	= i ;
			//
			if ( i < user_unit_creater_cnt )
			{
				ui5_sp[C_UI5_ICON_UNIT_I + i].Set_Unit_Img( i ) ;
			}
		}
		// Skill icons in slots below hero_skill_cnt + C_SKILL_BASIC_CNT start in ani_state 10 with
		// ani_i_will set to their index. The rest start in ani_state 6.
		for ( int i = 0 ; i < c.C_HERO_SKILL_CNT ; i ++ )
		{	// 음이 icon_skill_master 생성.
			UI5_create( C_UI5_ICON_SKILL_MASTER_I + i, 1, 22 ) ;
			ui5_sp[C_UI5_ICON_SKILL_MASTER_I + i].mode		= 1 ;
			ui5_sp[C_UI5_ICON_SKILL_MASTER_I + i].icon_i	= i ;	// 음이 아이콘 index.	
			if ( i < hero_skill_cnt + C_SKILL_BASIC_CNT )
			{
				UI5_create( C_UI5_ICON_SKILL_I + i, 10, 26 ) ;
				ui5_sp[C_UI5_ICON_SKILL_I + i].ani_i_will	= i ;
			}
			else
			{
				UI5_create( C_UI5_ICON_SKILL_I + i, 6, 26 ) ;
			}
			ui5_sp[C_UI5_ICON_SKILL_I + i].mode			= 1 ;
			ui5_sp[C_UI5_ICON_SKILL_I + i].icon_i		= i ;	// 음이 아이콘 index.	
			//
			icon_lv_i = C_UI5_ICON_SKILL_LV2_I + i ;
			UI5_create( icon_lv_i, 9, 28 ) ;
			ui5_sp[icon_lv_i].mode					= 1 ;
			ui5_sp[icon_lv_i].icon_i				= i ;
		}
		// icon_i 10 marks this as the single skill icon beside the text, not one of the list
		// icons, which use 0 to 8.
		UI5_create( C_UI5_SKILL_TXT_ICON_I, 10, 28 ) ;
		ui5_sp[C_UI5_SKILL_TXT_ICON_I].icon_i			= 10 ;	// 음이 스킬 아이콘 - 텍스트 표시용 index.	
		//
		UI5_create( C_UI5_UPGRADE_BG_I, 13, 30 ) ;
		UI5_create( C_UI5_CONFIRM_BG_I, 14, 30 ) ;
		//
		UI5_create( C_UI5_UPGRADE_ON_I, 15, 32 ) ;
		UI5_create( C_UI5_CANCEL_ON_I, 16, 32 ) ;
		UI5_create( C_UI5_CONFIRM_ON_I, 17, 32 ) ;

		UI5_create( C_UI5_POPUP_UNIT_BG_I, 18, 24 ) ;
		UI5_create( C_UI5_POPUP_UNIT_I, 19, 26 ) ;
		UI5_create( C_UI5_POPUP_ST_BOARD_I, 20, 26 ) ;
		UI5_create( C_UI5_POPUP_LEVEL_BOARD_I, 21, 26 ) ;	
	//
		UI5_create( C_UI5_POPUP_UNIT_HP_I, 27, 28 ) ;
		UI5_create( C_UI5_POPUP_UNIT_AP_I, 28, 28 ) ;
		UI5_create( C_UI5_POPUP_UNIT_DP_I, 29, 28 ) ;
		//
		UI5_create( C_UI5_ICON_FOCUSED_BLACK_I, 30, 28 ) ;
	//
		UI6_create( C_UI6_POPUP_BG_L_I, 10, 22 ) ;
		UI6_create( C_UI6_POPUP_BG_M_I, 11, 22 ) ;
		UI6_create( C_UI6_POPUP_BG_R_I, 12, 22 ) ;

		// Resets the shared selection to the first unit and the first skill.
		c.last_skill_icon_i = 0 ;
		c.last_unit_icon_i = 0 ;
	}
	//	----------------------	---------	-------	---------	---------	---------	----------
    public void		UI_active( bool active_b )
	{
		// Post_active runs on both opening and closing, so every object's visibility follows
		// active_b before the view changes.
		Post_active( active_b ) ;
		// UI_trans only opens a view if view_state_r asks for one that is not already shown.
		if ( active_b )	UI_trans() ;
		else
		{	// Closed: what was not confirmed goes back, and the next opening backs up again.
			Post_backup_if_backuped_restored_prev_state() ;
			view_state = 0 ;
		}
	}
	//	----------------------
    public void		UI_trans()
	{
		// Other values of view_state_r do nothing. Re-asking for the view already open does not
		// back up again.
		switch ( view_state_r )
		{
			case 1 :	if (PostUnit_IsView() == false)		PostUnit_trans_view() ;
						break ;
			case 2 :	if (PostSkill_IsView() == false)	PostSkill_trans_view() ;
						break ;
		}
	}
	//	----------------------	---------	-------	---------	---------	---------	----------
	void		UI_update_set_next_val( bool unit_b )
	{
		// Index 0 is the next-value board. In unit mode it gets HP, attack and defense from the
		// resource type of the selected unit.
		if ( unit_b )	// 음이 유닛 모드.
		{
			int		res_i = c.res_i[c.last_unit_icon_i] ;
			ui5_sp[0].unit_hp_num_n 	= (uint) c.Our_Hp_next_by_restype( res_i ) ;
			ui5_sp[0].unit_ap_num_n 	= (uint) c.Our_At_next_by_restype( res_i ) ;
			ui5_sp[0].unit_dp_num_n 	= (uint) c.Our_Df_next_by_restype( res_i ) ;
		}
		else
		{
			// Shows the skill value at its current level and at the next level, so the player can
			// compare the upgrade. For example, level 2 gives values for 2 and 3.
			int		skill_lv_i = c.hero_skill_level[c.last_skill_icon_i] ;
			ui5_sp[0].skill_cur_val_num_n		= c.Hero_Skill_display_value( c.last_skill_icon_i , skill_lv_i ) ;
			ui5_sp[0].skill_next_val_num_n		= c.Hero_Skill_display_value( c.last_skill_icon_i , skill_lv_i + 1 ) ;
		}
	}
	//	----------------------	---------	-------	---------	---------	---------	----------
	void		UI_update_icon_lv_num_hide_all()
	{
		// Hides every level plate in both lists, whichever view is open.
		for ( int i = 0 ; i < C_CP_LIST_MAX ; i ++ )
        {
			ui5_sp[C_UI5_ICON_UNIT_LV2_I + i].hide_b = true ;
			ui5_sp[C_UI5_ICON_UNIT_LV2_I + i].icon_lv_num.SetZ_hide() ;
		}
		for ( int i = 0 ; i < c.C_HERO_SKILL_CNT ; i ++ )
        {
			ui5_sp[C_UI5_ICON_SKILL_LV2_I + i].hide_b = true ;
			ui5_sp[C_UI5_ICON_SKILL_LV2_I + i].icon_lv_num.SetZ_hide() ;
		}
	}
	//	----------------------
	void		UI_update_icon_lv_num( bool unit_b )
	{
		// Hides all plates first and then shows only the list of the current view, so no plate
		// from the other view remains.
		UI_update_icon_lv_num_hide_all() ;
		if ( unit_b )	// 음이 유닛 모드일때 
		{
			for ( int i = 0 ; i < C_CP_LIST_MAX ; i ++ )
				ui5_sp[C_UI5_ICON_UNIT_LV2_I + i].hide_b = false ;
		}
		else
		{
			for ( int i = 0 ; i < c.C_HERO_SKILL_CNT ; i ++ )
				ui5_sp[C_UI5_ICON_SKILL_LV2_I + i].hide_b = false ;
		}
	}
	//	----------------------
	void		UI_update_arrived_do()
	{
		// Guards against running again on later polls while the background stays arrived.
		if ( skill_unit_pan_arrived_do_b )	return ;
		bool isUnitView_b = PostUnit_IsView() ;
		if ( isUnitView_b )
		{
			Post_active_bars( true ) ;
			ui5_sp[0].mode = 0 ;	// 음이 유닛 모드 0.
		}
		else
		{
			ui5_sp[0].mode = 1 ;	// 음이 스킬 모드 1.
		}
		// The next values are refreshed only after arrival, because Post_active hid the board
		// while the background was moving in.
		UI_update_set_next_val( isUnitView_b ) ;
		//
		ui5_sp[0].hide_b = false ;
		// Shows the stored cost again, since it was hidden while the panel moved.
		ui5_sp[C_UI5_POPUP_LEVEL_BOARD_I].Num_need_gold_set( last_level_cost ) ;
		UI_update_icon_lv_num( isUnitView_b ) ;
		//
		ui5_obj[C_UI5_ICON_FOCUSED_BLACK_I].active = true ;		// 음이 강제 보이기.
		//
		skill_unit_pan_arrived_do_b = true ;
	}
	//	----------------------
	public void		UI_update()
	{
		// Does nothing while closed (view_state 0).
		switch ( view_state )
		{
			case 1 :
			case 2 :
				// Alternates with the branch below each time the background leaves or reaches its
				// place, so the one-time arrival work can run again after each move.
				if ( postskill_bg_sp.IsArrived() )
						UI_update_arrived_do() ;
				else
				{
						skill_unit_pan_arrived_do_b = false ;
						ui5_sp[C_UI5_POPUP_LEVEL_BOARD_I].Num_need_gold_hide() ;
				}
				break ;
		}
	}
	//	----------------------
	public void Post_backup_if_backuped_restored_prev_state()
	{
		// Without a backup there is nothing to undo, so repeated closes are harmless.
		if ( post_backup_b )
		{
			// Resets the score, experience and gold snapshot first, then calls
			// c.restore_skill_unit, and clears the flag so it runs only once.
			c.ScoreExpGold_Reset_at_start_stage() ;
			c.restore_skill_unit() ;
			post_backup_b = false ;
		}
	}
	//	----------------------	---------	-------	---------	---------	---------	----------
	void		Post_active_bars( bool active_b )
	{
		ui5_sp[C_UI5_POPUP_UNIT_HP_I].SetZ_Is( active_b ) ;
		ui5_sp[C_UI5_POPUP_UNIT_AP_I].SetZ_Is( active_b ) ;
		ui5_sp[C_UI5_POPUP_UNIT_DP_I].SetZ_Is( active_b ) ;
	}
	//	----------------------	---------
	void		Post_active_hide_if_shop()
	{
		// Only leaves an open view. In state 0 it does nothing, so no restore happens.
		if ( view_state == 1 || view_state == 2 )
		{
			Post_active( false ) ;
			Post_backup_if_backuped_restored_prev_state() ;
			view_state = 0 ;
		}
	}
	//	----------------------	---------
	void		Post_active( bool b )
	{
		// Reads view_state as it stands, which is why callers set it before opening. Every element
		// below is chosen for the unit or the skill view from this one value.
		bool isUnitView_b = PostUnit_IsView() ;
		postskill_bg_sp.Post_active_sp( b, true ) ;
		postskill_bg_sp.ani_i = isUnitView_b ? 0 : 1 ;
		//
		ui5_sp[0].Post_active_sp( b, true ) ;
		ui5_sp[0].ani_i = isUnitView_b ? 0 : 1 ;
		ui5_sp[0].Unit_name_hide() ;
		ui5_sp[0].Skill_name_hide() ;
		// Clearing this lets the arrival work run again once the background settles.
		skill_unit_pan_arrived_do_b = false	;
		ui5_sp[C_UI5_ICON_UNIT_SELECTED_I].mode = isUnitView_b ? 0 : 1 ;
		// Resets the selection marker to index 0, which matches the first entry the openers
		// select.
		ui5_sp[C_UI5_ICON_UNIT_SELECTED_I].Update_IconSelectedPos_by_user( 0 ) ;
		ui5_sp[C_UI5_ICON_UNIT_SELECTED_I].Post_active_sp( b , false ) ;
		//
		for ( int i = 0 ; i < C_CP_LIST_MAX ; i ++ )
		{
			// A unit counts as used only in the unit view and below the unlock count. Its master
			// background is shown only when the unit is also at maximum level.
			bool isUse_b = (isUnitView_b && i < user_unit_creater_cnt) ? true : false ;
			// Post_active_sp_if takes a visibility condition as its first argument and b as its
			// second.
			ui5_sp[C_UI5_ICON_MASTER_I + i].Post_active_sp_if( isUse_b && c.Our_Is_Unit_LevelMax( i ) == true , b , false ) ;
			ui5_sp[C_UI5_ICON_UNIT_I + i].Post_active_sp_if( isUnitView_b , b , false ) ;
			ui5_sp[C_UI5_ICON_UNIT_LV2_I + i].Post_active_sp_if( isUse_b , b , false ) ;
			UI_update_icon_lv( true , i ) ;
		}
		//
		ui5_sp[C_UI5_SKILL_TXT_ICON_I].Post_active_sp_if( !isUnitView_b , b , false ) ;
		ui5_sp[C_UI5_POPUP_SKILL_TXT_BG_I].Post_active_sp_if( !isUnitView_b , b , false ) ;
		ui5_sp[C_UI5_POPUP_TXT_ACTIVE_I].Post_active_sp_if( !isUnitView_b , b , false ) ;
		for ( int i = 0 ; i < c.C_HERO_SKILL_CNT ; i ++ )
		{
			// Uses the same unlock limit as UI_create, so the locked skills get no level plate.
			bool isUse_b = (i < hero_skill_cnt + C_SKILL_BASIC_CNT) ? true : false ;
			ui5_sp[C_UI5_ICON_SKILL_MASTER_I + i].Post_active_sp_if( (!isUnitView_b && isUse_b && c.Hero_Skill_Is_LevelMax( i ) == true) , b , false ) ;
			ui5_sp[C_UI5_ICON_SKILL_I + i].Post_active_sp_if( !isUnitView_b , b , false ) ;	// 음이 ani_state 14~15 Ready. 숨겨진 부분..
			ui5_sp[C_UI5_ICON_SKILL_LV2_I + i].Post_active_sp_if( !isUnitView_b && isUse_b , b , false ) ;
			UI_update_icon_lv( false , i ) ;
		}
		//
		ui6_sp[C_UI6_POPUP_BG_L_I].Post_active_sp( b, false ) ;
		ui6_sp[C_UI6_POPUP_BG_M_I].Post_active_sp( b, false ) ;
		ui6_sp[C_UI6_POPUP_BG_R_I].Post_active_sp( b, false ) ;
		//
		ui5_sp[C_UI5_UPGRADE_ON_I].SetZ_Is( false ) ;
		ui5_sp[C_UI5_CANCEL_ON_I].SetZ_Is( false ) ;
		ui5_sp[C_UI5_CONFIRM_ON_I].SetZ_Is( false ) ;
		//
		ui5_sp[C_UI5_UPGRADE_BG_I].Post_active_sp( b, false ) ;
		ui5_sp[C_UI5_CONFIRM_BG_I].Post_active_sp( b, false ) ;
		ui5_sp[C_UI5_POPUP_UNIT_BG_I].Post_active_sp_if( isUnitView_b , b , false ) ;
		ui5_sp[C_UI5_POPUP_UNIT_I].Post_active_sp_if( isUnitView_b , b , false ) ;		// 음이 ani_state 16~21 Ready. 숨겨진 부분..
		ui5_sp[C_UI5_POPUP_ST_BOARD_I].Post_active_sp_if( isUnitView_b , b , false ) ;
		ui5_sp[C_UI5_POPUP_LEVEL_BOARD_I].Post_active_sp( b , false ) ;
		ui5_sp[C_UI5_POPUP_LEVEL_BOARD_I].Num_need_gold_hide() ;
		Post_active_bars( false ) ;
		//
		ui5_sp[C_UI5_POPUP_SKILL_TXT_BG_I].TXT_active( isUnitView_b == false && b == true ) ;
		//
		ui5_sp[0].hide_b = true ;					// 음이 고급 정보 안보이기.
		// The focus highlight comes back on the next down touch or after arrival.
		ui5_sp[C_UI5_ICON_FOCUSED_BLACK_I].SetZ_Is( false ) ;
		//
		UI_update_icon_lv_num_hide_all() ;			// 음이 lv 초기화.
		//
	}
	//	----------------------	---------	-------	---------	---------	---------	----------
	bool		PostUnit_IsView()	{ return view_state == 1 ? true : false ;	}
	bool		PostSkill_IsView()	{ return view_state == 2 ? true : false ;	}
	/// <summary>
	/// Restores any earlier backup before taking a new one, so switching views without closing
	/// cannot lose the first state.
	/// </summary>
	void		Post_backup()
	{
		Post_backup_if_backuped_restored_prev_state() ;
		c.ScoreExpGold_Record_at_start_stage() ;
		c.backup_skill_unit() ;
		post_backup_b = true ;	// 음이 백업됨.
	}
	// 음이 유닛보드 모드
	void	PostUnit_trans_view()
	{
		// Backs up first, so the state recorded is the one from before any upgrade in this
		// session.
		Post_backup() ;
		view_state = 1 ;
		Post_active( true ) ;
		// Selects unit 0 with true, so the selection marker that Post_active already placed at 0
		// is not moved.
		ProcessTouch_Unit_Unit_up_m( 0 , true ) ;	// 음이 닫기 방지.
	}
	void	PostSkill_trans_view()
	{
		Post_backup() ;
		view_state = 2 ;
        Post_active( true ) ;
		ProcessTouch_Skill_Icon_up_m( 0 , true ) ;	// 음이 닫기 방지.
	}
	//
	bool	ProcessTouch_Unit_Confirm_IsValid()
	{
		// The Confirm, Cancel and Upgrade checks each test last_mp, set by ProcessTouch, against
		// the button's hit_r.
		return c.IsValidPointRect( last_mp.x, last_mp.y, ui5_sp[C_UI5_CONFIRM_ON_I].hit_r ) ;
	}
	bool	ProcessTouch_Unit_Skill_Confirm_dn()
	{
		if ( ProcessTouch_Unit_Confirm_IsValid() == true )
		{
			ui5_sp[C_UI5_CONFIRM_ON_I].SetZ_Is( true ) ;	
			return true ;
		}
		return false ;
	}
	/// <summary>
	/// Has no side effect; the caller acts on the return value 16.
	/// </summary>
	bool		ProcessTouch_Unit_Skill_Confirm_up()
	{
		if ( ProcessTouch_Unit_Confirm_IsValid() == true )
		{
			return true ;
		}
		return false ;
	}
	//
	bool	ProcessTouch_Unit_Cancel_IsValid()
	{
		return c.IsValidPointRect( last_mp.x, last_mp.y, ui5_sp[C_UI5_CANCEL_ON_I].hit_r ) ;
	}
	bool	ProcessTouch_Unit_Skill_Cancel_dn()
	{
		if ( ProcessTouch_Unit_Cancel_IsValid() == true )
		{
			ui5_sp[C_UI5_CANCEL_ON_I].SetZ_Is( true ) ;	
			return true ;
		}
		return false ;
	}
	bool		ProcessTouch_Unit_Skill_Cancel_up()
	{
		if ( ProcessTouch_Unit_Cancel_IsValid() == true )
		{
			// Cancel restores the backup and closes the view before ProcessTouch returns 17.
			Post_active_hide_if_shop() ;
			return true ;
		}
		return false ;
	}
	//
	bool	ProcessTouch_Unit_Upgrade_IsValid()
	{
		return c.IsValidPointRect( last_mp.x, last_mp.y, ui5_sp[C_UI5_UPGRADE_ON_I].hit_r ) ;
	}
	bool	ProcessTouch_Unit_Skill_Upgrade_dn()
	{
		if ( ProcessTouch_Unit_Upgrade_IsValid() == true )
		{
			ui5_sp[C_UI5_UPGRADE_ON_I].SetZ_Is( true ) ;	
			return true ;
		}
		return false ;
	}
	//
	bool		ProcessTouch_Unit_Upgrade_up()
	{
		if ( ProcessTouch_Unit_Upgrade_IsValid() == true )
		{
			csound.Sound_effect_set_popup_click() ;
			// The result is stored in c.pop_result_n whatever it is, and true is returned either
			// way.
			c.pop_result_n = c.Unit_Lv_up_charge( c.last_unit_icon_i ) ;	// 음이 레벨업 처리.
			// Selecting the same unit again refreshes its level plate, name, next values and cost
			// after the charge.
			ProcessTouch_Unit_Unit_up_m( c.last_unit_icon_i, false ) ;
			return true ;
		}
		return false ;
	}
	bool		ProcessTouch_Skill_Upgrade_up()
	{
		if ( ProcessTouch_Unit_Upgrade_IsValid() == true )
		{
			csound.Sound_effect_set_popup_click() ;
			// Skill version of the unit upgrade above: it charges, stores the result and then
			// reselects the same skill.
			c.pop_result_n = c.Hero_Skill_Lv_up_charge( c.last_skill_icon_i ) ;	// 음이 레벨업 처리.
			ProcessTouch_Skill_Icon_up_m( c.last_skill_icon_i, false ) ;
			return true ;
		}
		return false ;
	}
	//
	int			ProcessTouch_Unit_Unit_IsValid()
	{
		// Returns the first unit index whose master background hit_r contains the touch, or -1.
		// Locked units are matched too; callers filter them out.
		for( int i = 0 ; i < C_CP_LIST_MAX; i ++ )
		{
			if ( c.IsValidPointRect( last_mp.x, last_mp.y, ui5_sp[C_UI5_ICON_MASTER_I + i].hit_r ) == true )
			{
				return i ;
			}
		}
		return -1 ;
	}
	/// <summary>
	/// Skill hits are tested against the skill icons, not their master backgrounds, unlike the unit
	/// check.
	/// </summary>
	int			ProcessTouch_Skill_Icon_IsValid()
	{
		for( int i = 0 ; i < c.C_HERO_SKILL_CNT ; i ++ )
		{
			if ( c.IsValidPointRect( last_mp.x, last_mp.y, ui5_sp[C_UI5_ICON_SKILL_I + i].hit_r ) == true )
			{
				return i ;
			}
		}
		return -1 ;
	}
	bool		ProcessTouch_Unit_Unit_dn()
	{
		// Any unit that is hit, locked or not, gets the pose and the focus highlight.
		int		i = ProcessTouch_Unit_Unit_IsValid() ;
		if ( i >= 0 )
		{	// 음이 보드 살짝 위로..
			ui5_sp[C_UI5_ICON_UNIT_I + i].ani_i = 0 ;	// 음이 posing.
			ui5_sp[C_UI5_ICON_FOCUSED_BLACK_I].SetZ_view() ;
			ui5_sp[C_UI5_ICON_FOCUSED_BLACK_I].Update_IconFocusedPos_by_user( i, 0 ) ;
			return true ;
		}
		return false ;
	}
	bool		ProcessTouch_Skill_Icon_dn()
	{
		int		i = ProcessTouch_Skill_Icon_IsValid() ;
		// A locked skill gets the pose and returns true. Since -1 is below the limit, a miss falls
		// through to the i >= 0 test.
		if ( i >= hero_skill_cnt + C_SKILL_BASIC_CNT )
		{	// 음이 미사용 스킬 누른것.
			ui5_sp[C_UI5_ICON_SKILL_I + i].ani_i = 0 ;	// 음이 posing.
			return true ;
		}
		else if ( i >= 0 )
		{	// 음이 보드 살짝 위로..
			// An unlocked skill shows the focus highlight, but false is returned, so ProcessTouch
			// goes on and returns -1 for this touch.
			ui5_sp[C_UI5_ICON_FOCUSED_BLACK_I].SetZ_view() ;
			ui5_sp[C_UI5_ICON_FOCUSED_BLACK_I].Update_IconFocusedPos_by_user( i, 1 ) ;
		}
		// Reached both on a miss and on an unlocked skill.
		return false ;
	}
	//
	void		Skill_SetIntroduceTxt_top( int n )
	{
		// Writes the three lines of row n from whichever language table c.Lang_IsKorean() selects.
		for( int i = 0 ; i < 3 ; i ++ )
			ui5_sp[C_UI5_POPUP_SKILL_TXT_BG_I].TXT_set_line_txt( i , c.Lang_IsKorean() ? post_skill_introduce_top_kor_s[n][i] : post_skill_introduce_top_eng_s[n][i] ) ;
	}
	//	----------------------	---------	-------	---------	---------	---------	----------
	public void	UI_update_icon_lv_unit()
	{	// 음이 업그레이드 이후 콜백.
		// Refreshes only the selected unit's plate. The skill version below works the same way.
		UI_update_icon_lv(true, c.last_unit_icon_i ) ;
	}
	public void	UI_update_icon_lv_skill()
	{
		UI_update_icon_lv(false, c.last_skill_icon_i ) ;
	}
	void	UI_update_icon_lv( bool unit_b , int n )
	{
		if ( unit_b )
		{	// 음이 유닛.
			// The plate shows the level plus one, so a stored level of 0 shows as 1.
			ui5_sp[C_UI5_ICON_UNIT_LV2_I + n].icon_lv_n = c.Our_Level( n ) + 1 ;
			ui5_sp[C_UI5_ICON_UNIT_LV2_I + n].ani_i = (c.Our_Is_Unit_LevelMax( n ) == true)?1:0 ;		// 음이 최대치일때.
			// At maximum level the plate switches to animation 1 and icon_lv_n is set to -1, so no
			// number is shown.
			if ( ui5_sp[C_UI5_ICON_UNIT_LV2_I + n].ani_i == 1 )
					ui5_sp[C_UI5_ICON_UNIT_LV2_I + n].icon_lv_n = -1 ;		// 음이 최대치이므로 숨기기.
		}
		else
		{	// 음이 스킬.
			ui5_sp[C_UI5_ICON_SKILL_LV2_I + n].icon_lv_n = c.hero_skill_level[n] + 1 ;
			ui5_sp[C_UI5_ICON_SKILL_LV2_I + n].ani_i = (c.Hero_Skill_Is_LevelMax(n ) == true)?1:0 ;		// 음이 최대치일때.
			if ( ui5_sp[C_UI5_ICON_SKILL_LV2_I + n].ani_i == 1 )
					ui5_sp[C_UI5_ICON_SKILL_LV2_I + n].icon_lv_n = -1 ;		// 음이 최대치이므로 숨기기.
		}
	}
	//
	void		ProcessTouch_Unit_Unit_up_m( int n , bool not_firstselected_pos_b )
	{
		// Stores the selection where the upgrade handler and UI_update_set_next_val read it.
		c.last_unit_icon_i = n ;
		UI_update_icon_lv( true, n ) ;
		// The marker moves only on a real touch. The openers pass true, having placed it already.
		if ( not_firstselected_pos_b == false )
			ui5_sp[C_UI5_ICON_UNIT_SELECTED_I].Update_IconSelectedPos_by_user( n ) ;
		ui5_sp[C_UI5_POPUP_UNIT_I].ani_i = n ;
		ui5_sp[C_UI5_POPUP_UNIT_HP_I].icon_i = n ;
		ui5_sp[C_UI5_POPUP_UNIT_AP_I].icon_i = n ;
		ui5_sp[C_UI5_POPUP_UNIT_DP_I].icon_i = n ;
		// The cost is kept so that UI_update_arrived_do can show it again after the background
		// moves.
		last_level_cost = c.Our_Lv_Cost( n ) ;
		UI_update_set_next_val( true ) ;
		// The first argument is true while arrival has not yet been handled.
		ui5_sp[0].Unit_name_view( skill_unit_pan_arrived_do_b == false ,
											c.Our_Level( n ) + 1 ,
													(c.Our_Is_Unit_LevelMax(n)==true)?true:false , n ) ;
		ui5_sp[C_UI5_POPUP_LEVEL_BOARD_I].Num_need_gold_set( last_level_cost ) ;
	}
	bool	ProcessTouch_Unit_Unit_up()
	{
		int		i = ProcessTouch_Unit_Unit_IsValid() ;
		// Hits on locked units (i >= user_unit_creater_cnt) are ignored here, although the down
		// handler showed focus for them.
		if ( i >= 0 && i < user_unit_creater_cnt )
		{
			csound.Sound_effect_set_popup_click() ;
			ProcessTouch_Unit_Unit_up_m( i , false ) ;
			return true ;
		}
		return false ;
	}
	public void Update_txt_by_option()
	{
		// Only the skill view shows this text, so a language change matters only there.
		if ( PostSkill_IsView() == false )	return ;
		Skill_SetIntroduceTxt_top( c.last_skill_icon_i ) ;
		ui5_sp[C_UI5_POPUP_SKILL_TXT_BG_I].TXT_Update_by_user() ;
	}
	void		ProcessTouch_Skill_Icon_up_m( int n , bool not_firstselected_pos_b )
	{
		// Same steps as the unit version, plus the skill text, the skill icon and the active or
		// passive label.
		c.last_skill_icon_i = n ;
		if ( not_firstselected_pos_b == false )
			ui5_sp[C_UI5_ICON_UNIT_SELECTED_I].Update_IconSelectedPos_by_user( n ) ;
		UI_update_icon_lv( false, n ) ;
		ui5_sp[C_UI5_SKILL_TXT_ICON_I].ani_i = n ;
		// ani_i on the label comes from c.Hero_Skill_Attr(n).
		ui5_sp[C_UI5_POPUP_TXT_ACTIVE_I].ani_i = c.Hero_Skill_Attr( n ) ;	// 음이 패시브 or 액티브 스킬 구분.
		// Converted to uint to fit last_level_cost, which Num_need_gold_set takes.
		last_level_cost = (uint)c.Hero_Skill_Lv_Cost( n ) ;
		Skill_SetIntroduceTxt_top( n ) ;
		ui5_sp[C_UI5_POPUP_SKILL_TXT_BG_I].TXT_Update_by_user() ;
		UI_update_set_next_val( false ) ;
		ui5_sp[0].Skill_name_view( skill_unit_pan_arrived_do_b == false ,
									c.hero_skill_level[n] + 1 ,
									(c.Hero_Skill_Is_LevelMax(n) == true)?true:false , n ) ;
		ui5_sp[C_UI5_POPUP_LEVEL_BOARD_I].Num_need_gold_set( last_level_cost ) ;
	}
	bool	ProcessTouch_Skill_Icon_up()
	{
		int		i = ProcessTouch_Skill_Icon_IsValid() ;
		// The same unlock limit as the down handler, so a locked skill only poses and is never
		// selected.
		if ( i >= 0 && i < hero_skill_cnt + C_SKILL_BASIC_CNT )
		{
			csound.Sound_effect_set_popup_click() ;
			ProcessTouch_Skill_Icon_up_m( i , false ) ;
			return true ;
		}
		return false ;
	}
	void		ProcessTouch_common_hide()
	{
		// Every touch first clears the pressed button states and the focus highlight. Handlers
		// that still match turn them on again.
		ui5_sp[C_UI5_ICON_FOCUSED_BLACK_I].SetZ_hide() ;
		ui5_sp[C_UI5_CONFIRM_ON_I].SetZ_hide() ;
		ui5_sp[C_UI5_CANCEL_ON_I].SetZ_hide() ;
		ui5_sp[C_UI5_UPGRADE_ON_I].SetZ_hide() ;
	}
	public int		ProcessTouch( UnityEngine.Vector3 v , int mtouch_n )
	{
		// Stored in fields because every hit test reads last_mp, not the parameter.
		last_mp = v ;
		touch_n = mtouch_n ;

		// Touch codes are 0 for down, 1 for move and 2 for up. Any other value just clears the
		// highlights and returns -1.
		ProcessTouch_common_hide() ;
        switch ( touch_n )
		{
			case 0 :	/* dn */
			case 1 :	/* move */
						// Down and move return -2 once a button or icon takes the touch. The
						// buttons are checked before the lists.
						if ( ProcessTouch_Unit_Skill_Confirm_dn()==true )	return -2 ;
						if ( ProcessTouch_Unit_Skill_Cancel_dn()==true )	return -2 ;
						if ( ProcessTouch_Unit_Skill_Upgrade_dn()==true )	return -2 ;
						if ( PostUnit_IsView() == true )
						{
							if ( ProcessTouch_Unit_Unit_dn()==true )	return -2 ;
						}
						else
						{
							if ( ProcessTouch_Skill_Icon_dn()==true )	return -2 ;
						}
						break ;
			case 2 :	/* up */
						// On release the codes are 16 for Confirm, 17 for Cancel, 18 or 20 for an
						// upgrade, and 19 or 21 for a selection. Confirm and Cancel are checked
						// before the view-specific handlers.
						if ( ProcessTouch_Unit_Skill_Confirm_up()==true )	return 16 ;
						if ( ProcessTouch_Unit_Skill_Cancel_up()==true )	return 17 ;
						if ( PostUnit_IsView() == true )
						{
							if ( ProcessTouch_Unit_Upgrade_up()==true )	return 18 ;
							if ( ProcessTouch_Unit_Unit_up()==true )	return 19 ;
						}
						else
						{
							if ( ProcessTouch_Skill_Upgrade_up()==true )return 20 ;
							if ( ProcessTouch_Skill_Icon_up()==true )	return 21 ;
						}
						break ;
		}
		// The touch hit nothing that was handled.
		return -1 ;
	}
	//	----------------------	---------	-------	---------	---------	---------	----------
	void	Start_m()
	{
		// Called from UI_create to set game_pan_v from the background start position and the
		// pause-panel depth.
		game_pan_v = new UnityEngine.Vector3( c.bg_start_x,
													c.bg_start_y,
													c.bg_pausepan_z ) ;
	}
}

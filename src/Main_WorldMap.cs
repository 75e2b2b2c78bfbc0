/*
 * Runs the world-map scene as a menu state machine. Each frame, Update runs the handler for
 * menu_state. A handler asks for a new screen by writing menu_state_r; when the two differ,
 * ResourceManagement hides what the old state showed and activates what the new one needs, and
 * menu_state_bak keeps the previous state for the return paths of the option and popup handlers.
 * In the main state, touches go through ProcessTouch_map in order: the top buttons, then the
 * castle guide popup, then castle flags, and finally map scrolling with decaying momentum.
 * Choosing a castle opens the guide popup, whose buttons lead to the battle, upgrade, tax or store
 * popups, and their answers load a scene, upgrade a castle or add gold.
 */
using UnityEngine;
using System.Collections;

public class Main_WorldMap : Main_Base
{
 // define menu state.

 const int C_MENU_MAIN_I =                      0;
 const int C_MENU_PAUSE_I =            1;
 const int C_MENU_OPTION_I =           2;
 const int C_MENU_TITLE_I =            3;
 const int C_MENU_POPUP_GENERAL_I =            4;
 const int C_MENU_INTRO_I =            5;
 const int C_MENU_POPUP_BATTLE_I =     6;
 const int C_MENU_SKILL_UNIT_I =       7;
 const int C_MENU_INAPP_I =            8;
 const int C_MENU_BUYFULL_I =          9;
 /// <summary>
 /// The CALL_ values are compared only with the codes returned by
 /// pause_menu.ProcessTouch_gamingmenu in Update_pause_menu, never with menu_state.
 /// </summary>
 const int C_MENU_CALL_DETAIL_SKILLUNIT_I = 9;
 const int C_MENU_CALL_OPTION_I =      10;
 const int C_MENU_CALL_EXIT_I =        12;
 /// <summary>
 /// Return codes of option_menu.ProcessTouch_option_menu, handled in Update_option_menu.
 /// </summary>
 const int C_MENU_OPTION_CLOSE =       3;
 const int C_OPTION_STATE_CALL_SOUNDWORD_I = 22;
 const int C_OPTION_STATE_CALL_PLATFORM_I = 23;
 /// <summary>
 /// Aliases of the base class's sound ids, passed to Sound_bg_play when a screen changes.
 /// </summary>
 const int C_SOUND_BG_INTRO_I =        C_SND_BG_INTRO_I;
 const int C_SOUND_BG_TITLE_I =        C_SND_BG_TITLE_I;
 const int C_SOUND_BG_MAP_I =          C_SND_BG_WORLDMAP_I;
 const int C_SOUND_BG_BOARD_SK_I =     C_SND_BG_POST_SKILL_I;
 const int C_SOUND_BG_BOARD_UN_I =     C_SND_BG_POST_UNIT_I;
 const int C_BACK_STATE_MAP_I =        c.C_BACK_STATE_MAP_I;

 /// <summary>
 /// Added in Awake; Update_inapp_menu calls its BuyItem, and the result comes back through
 /// OnBuyResult.
 /// </summary>
 StoreLib storeLib;

 // define skural_ui7.

 const int C_UI7_OBJ_MAX =             1;

 /// <summary>
 /// The only UI7 slot. UI7_create fills it only when belvito_release.InApp_Purchase() is true, so
 /// every use of ui7_sp checks that first.
 /// </summary>
 const int C_UI7_CASH_BTN_I =          0;

// define skural_ui3.

 GameObject[] ui7_obj = new GameObject[C_UI7_OBJ_MAX];
 SpriteAni_UI7[] ui7_sp = new SpriteAni_UI7[C_UI7_OBJ_MAX];

 /// <summary>
 /// Eleven UI3 slots, indexed 0 to 10 by the constants below; UI_create gives each one its own
 /// animation state and z.
 /// </summary>
 const int C_UI3_OBJ_MAX =             11;

 const int C_UI3_BOARD_PAN_I =         0;
 const int C_UI3_COIN_I =              1;
 const int C_UI3_SKILL_ON_I =          2;
 const int C_UI3_UNIT_ON_I =           3;
 const int C_UI3_MENU_ON_I =           4;
 const int C_UI3_GUIDE_POPUP_I =       5;

 const int C_UI3_GUIDE_POPUP_TXT_BATTLE_I =       6;
 const int C_UI3_GUIDE_POPUP_TXT_UPGRADE_I =      7;
 const int C_UI3_GUIDE_POPUP_CLOSE_I =      8;

 const int C_UI3_NOTICE_I =      9;

 const int C_UI3_GAUGE_I =      10;


 /// <summary>
 /// Cooldown in seconds. Scrolling keeps it at 0.5 while there is horizontal momentum, and castle
 /// presses and releases are ignored until it has counted down to 0, so a drag that ends on a
 /// castle does not open it.
 /// </summary>
 float map_flag_up_delay_f;

 GameObject[] ui3_obj  = new GameObject[C_UI3_OBJ_MAX];
 SpriteAni_UI_map[] ui3_sp  = new SpriteAni_UI_map[C_UI3_OBJ_MAX];

 /// <summary>
 /// Seconds the downgrade notice stays on screen before UI_update starts hiding it.
 /// </summary>
 const float menu_scroll_popup_notice_delay_max_f       = 3.0f;

 Word_downgrade word_downgrade = new Word_downgrade();

 // state

 int menu_state = C_MENU_MAIN_I;
 /// <summary>
 /// Requested state. Handlers write it, and Update moves menu_state to it after ResourceManagement
 /// has run.
 /// </summary>
 int menu_state_r;

 /// <summary>
 /// The state before the last transition. Option close and the popup no/ok handlers read it to go
 /// back where they came from.
 /// </summary>
 int menu_state_bak;

 Menu_Option option_menu;
 Menu_Pause pause_menu;
 Menu_Title title_menu;
 Menu_Intro intro_menu;
 Menu_Popup_Battle popup_battle_menu;
 Menu_SkillUnit skill_unit_menu;
 Menu_InApp inapp_menu;

 /// <summary>
 /// tax_notice_b is set once and never cleared in this class, so the tax popup appears at most once
 /// per instance. tax_sent_sever_b stops Run_SendTax from adding the tax twice.
 /// </summary>
 bool tax_notice_b = false;
 bool tax_sent_sever_b = false;

 /// <summary>
 /// Cleared by Title_Init, so the downgrade check runs on the first entry to the main map after
 /// each visit to the title.
 /// </summary>
 bool check_downgrade_b = false;

 /// <summary>
 /// True once the cash button has started sliding in; it keeps UI_update_arrived_board_pan from
 /// restarting the slide every frame.
 /// </summary>
 bool ui_cash_btn_set_move_b = false;

 /// <summary>
 /// Set when the notice starts hiding, which stops the countdown in UI_update from hiding it again;
 /// Title_Init clears it.
 /// </summary>
 bool menu_scroll_popup_notice_hiding_b = false;
 float menu_scroll_popup_notice_delay_f;

 bool menu_call_b = false;

 // map

 bool menu_guide_popup_b = false;

 /// <summary>
 /// last_map_pos_n is the castle whose guide popup is open and the index used by upgrade and tax.
 /// last_map_pos_dn_n is the castle under the press, and a release must match it.
 /// </summary>
 int last_map_pos_n = 0;
 int last_map_pos_dn_n = 0;

 GameObject map_obj;
 move_scrollmap map_sp;

// num

 cnum level_num;
 cnum gold_num;

// swipe.

 Vector3 last_Touch_drag_pos;

//map_set_scroll

 float dx_max = 0.0f;
 /// <summary>
 /// dx and dy are this frame's pointer delta. dx_max and dy_max carry the scroll velocity from
 /// frame to frame, and dx_ea and dy_ea are the decay step.
 /// </summary>
 float dx     = 0.0f;
 float dx_ea  = 0.0f;

 /// <summary>
 /// The last non-zero delta, cut to an int, kept to detect a change of drag direction.
 /// </summary>
 int dx_lastflow_n = 0;

 float dy_max = 0.0f;
 float dy     = 0.0f;
 float dy_ea  = 0.0f;

 int dy_lastflow_n = 0;


 ////////////////////////////////////////////////////////

 bool IsValidPointRect( GameObject obj , SpriteAni sp )
 {
  // Both overloads test the first touch point multi_last_mp[0] against sp.hit_r; this one also
  // requires obj to be active, so hidden popup buttons cannot be hit.
  return obj.active && c.IsValidPointRect( multi_last_mp[0].x , multi_last_mp[0].y , sp.hit_r );
 }

 bool IsValidPointRect( SpriteAni sp )
 {
  return c.IsValidPointRect( multi_last_mp[0].x , multi_last_mp[0].y , sp.hit_r );
 }

 /// <summary>
 /// Momentum scrolling. While the pointer moves, velocity takes the largest delta seen; while it is
 /// still, velocity decays. The scroll target is pushed by the velocity every frame.
 /// </summary>
 void ProcessTouch_ScrollMap_m()
 {
  Vector3 mp = Input.mousePosition;

  dx = mp.x - last_Touch_drag_pos.x;
  dy = mp.y - last_Touch_drag_pos.y;

  // The decay of 100 units per second is scaled by frame time, so momentum fades at the same rate
  // whatever the frame rate.
  dx_ea = cur_deltatime*100.0f;
  dy_ea = dx_ea;

  if( dx == 0.0f ) {
   // Above 5 units, velocity drops linearly toward zero; at 5 or below it halves each frame and
   // snaps to 0 below 1. Example at 0.016 s per frame: 20 becomes 18.4, and then 5 becomes 2.5,
   // 1.25, 0.625, 0.
   if( c.Abs( dx_max ) > 5.0f ) dx_max += ( dx_max > 0.0f ) ? -dx_ea : dx_ea;
   else {
    dx_max /= 2.0f;
    if( c.Abs( dx_max ) < 1.0f ) dx_max = 0.0f;
   }
  }

  if( dy == 0.0f ) {
   if( c.Abs( dy_max ) > 5.0f ) dy_max += ( dy_max > 0.0f ) ? -dy_ea : dy_ea;
   else {
    dy_max /= 2.0f;
    if( c.Abs( dy_max ) < 1.0f ) dy_max = 0.0f;
   }
  }

  // dx_max & dy_max - set

  if( c.Abs( dx ) > c.Abs( dx_max ) ) dx_max = dx;
  // Velocity only changes to a delta of larger size, and it decays only on frames with no
  // movement, so slow motion after a fast flick keeps the faster value.
  if( c.Abs( dy ) > c.Abs( dy_max ) ) dy_max = dy;

  // The scroll speed is ten times the velocity's size, and the target moves against the drag by
  // the velocity each frame.
  c.bg_distance_x_ea = c.Abs( dx_max )*10.0f;
  c.bg_distance_y_ea = c.Abs( dy_max )*10.0f;

  c.bg_distance_to_x -= dx_max;
  c.bg_distance_to_y -= dy_max;

  if( dx != 0.0f ) {
   // When c.IsDiffSig reports a reversal against the last recorded direction, background motion
   // stops. If the touch is still moving, both velocities are also zeroed so the new direction
   // builds up from rest.
   if( c.IsDiffSig( dx , dx_lastflow_n ) ) {
    c.BgStop();
    c.BgStop_y();
    if( Touch_Is_Move( 0 ) ) {
     dx_max = 0.0f;
     dy_max = 0.0f;
    }
   }

   // The (int) cast truncates, so deltas between -1 and 1 are stored as 0.
   dx_lastflow_n = (int) dx;
  }

  if( dy != 0.0f ) {
   if( c.IsDiffSig( dy , dy_lastflow_n ) ) {
    c.BgStop();
    c.BgStop_y();
    if( Touch_Is_Move( 0 ) ) {
     dx_max = 0.0f;
     dy_max = 0.0f;
    }
   }

   dy_lastflow_n = (int) dy;
  }

  last_Touch_drag_pos = mp;
 }

 bool ProcessTouch_ScrollMap_IsScrolling()
 {
  // Only dx_max keeps scrolling alive after release, so vertical momentum alone does not continue
  // once the finger lifts.
  if( Touch_Is_Dn( 0 ) || dx_max != 0.0f ) return true;
  return false;
 }

 void ProcessTouch_ScrollMap_IsScrolling_reset()
 {
  dx_max = 0.0f;
 }

 void ProcessTouch_ScrollMap()
 {
  // The map does not scroll while the castle guide popup is open.
  if( menu_guide_popup_b ) return;

  // A new press resets horizontal momentum and direction and stops the background, so the drag
  // starts from rest at the current pointer.
  if( Input.GetMouseButtonDown( 0 ) ) {
   dx_max = 0.0f;
   dx_lastflow_n = 0;
   last_Touch_drag_pos = Input.mousePosition;
   c.BgStop();
  }

  if( ProcessTouch_ScrollMap_IsScrolling() ) {
   ProcessTouch_ScrollMap_m();
   // Keeps re-arming the cooldown while there is horizontal momentum; it starts counting down only
   // after the map has stopped.
   if( dx_max != 0.0f ) map_flag_up_delay_f = 0.5f;
  }

  map_flag_up_delay_f = c.Decrease( map_flag_up_delay_f , cur_deltatime , 0.0f );

 }//ProcessTouch_ScrollMap

 // menu key btns

 bool ProcessTouch_PauseBtn_dn()
 {
  // Press handlers only highlight the button; the matching _up handler acts.
  // ProcessTouch_up_common_hide clears the highlight every frame.
  bool valid_b = IsValidPointRect( ui3_sp[ C_UI3_MENU_ON_I ] );

  if( valid_b ) {
   ui3_sp[ C_UI3_MENU_ON_I ].SetZ_view();
   return true;
  } 

  return false;
 }

 bool ProcessTouch_SkillBtn_dn()
 {
  bool valid_b = IsValidPointRect( ui3_sp[ C_UI3_SKILL_ON_I ] );

  if( valid_b ) {
   ui3_sp[ C_UI3_SKILL_ON_I ].SetZ_view();
   return true;
  } 

  return false;
 }

 bool ProcessTouch_UnitBtn_dn()
 {
  bool valid_b = IsValidPointRect( ui3_sp[ C_UI3_UNIT_ON_I ] );

  if( valid_b ) {
   ui3_sp[ C_UI3_UNIT_ON_I ].SetZ_view();
   return true;
  } 

  return false;
 }

 bool ProcessTouch_CashBtn_dn()
 {
  // The InApp_Purchase check comes first because the cash button and its ui7_sp entry only exist
  // when in-app purchase is on.
  bool valid_b = belvito_release.InApp_Purchase() && IsValidPointRect( ui7_sp[ C_UI7_CASH_BTN_I ] );

  if( valid_b ) {
   ui7_sp[ C_UI7_CASH_BTN_I ].ani_i = 0;
   return true;
  }

  return false;
 }

 // map

 bool ProcessTouch_MapFlags_dn()
 {
  // On a press, only a non-negative result counts as a castle.
  int map_pos_n = map_sp.Castle_get_i_and_move_map( multi_last_mp[0].x , multi_last_mp[0].y , true );

  if( map_pos_n >= 0 ) {
   // A press during the cooldown leaves last_map_pos_dn_n at the -1 set in ProcessTouch_map, so
   // the release cannot open the popup.
   if( map_flag_up_delay_f <= 0.0f ) {
    last_map_pos_dn_n = map_pos_n;
    return true;
   }
  }

  return false;
 }//ProcessTouch_MapFlags_dn

 bool ProcessTouch_PauseBtn_up()
 {
  bool valid_b = IsValidPointRect( ui3_sp[ C_UI3_MENU_ON_I ] );

  if( valid_b ) {
   menu_call_b = !menu_call_b;
   ui3_sp[ C_UI3_MENU_ON_I ].SetZ_view();
   // Asks for the pause menu; ResourceManagement shows it on top of the map.
   menu_state_r = C_MENU_PAUSE_I;
   return true;
  }

  return false;
 }//ProcessTouch_PauseBtn_up

 /// <summary>
 /// Opens the skill/unit board in the given view. If the board is already the current request, it
 /// switches view in place and changes the music only when the view really changes. Otherwise it
 /// requests the board state, and ResourceManagement picks the music from view_state_r.
 /// </summary>
 void ProcessTouch_Skill_Unit_set( int state_r )
 {
  skill_unit_menu.view_state_r = state_r;

  if( menu_state_r == C_MENU_SKILL_UNIT_I ) {
   skill_unit_menu.UI_trans();
   if( state_r != skill_unit_menu.view_state ) Sound_bg_play( (state_r == Menu_SkillUnit.C_VIEW_STATE_UNIT_I) ? C_SOUND_BG_BOARD_UN_I : C_SOUND_BG_BOARD_SK_I );
  } else menu_state_r = C_MENU_SKILL_UNIT_I;
 }

 bool ProcessTouch_SkillBtn_up()
 {
  bool valid_b = IsValidPointRect( ui3_sp[ C_UI3_SKILL_ON_I ] );

  if( valid_b ) {
   // Closes any open castle guide popup before the board opens on top of it.
   ProcessTouch_MapFlags_up_close();
   ProcessTouch_Skill_Unit_set( Menu_SkillUnit.C_VIEW_STATE_SKILL_I );
   return true;
  }

  return false;
 }//ProcessTouch_SkillBtn_up

 bool ProcessTouch_UnitBtn_up()
 {
  bool valid_b = IsValidPointRect( ui3_sp[ C_UI3_UNIT_ON_I ] );

  if( valid_b ) {
   ProcessTouch_MapFlags_up_close();
   ProcessTouch_Skill_Unit_set( Menu_SkillUnit.C_VIEW_STATE_UNIT_I );
   return true;
  }

  return false;
 }//ProcessTouch_UnitBtn_up

 bool ProcessTouch_CashBtn_up()
 {
  bool valid_b = belvito_release.InApp_Purchase() && IsValidPointRect( ui7_sp[ C_UI7_CASH_BTN_I ] );

  if( valid_b ) {
   ProcessTouch_MapFlags_up_close();
   menu_state_r = C_MENU_INAPP_I;
   return true;
  } 

  return false;
 }

 /// <summary>
 /// Each Popup_Set_ helper fills the popup through its base _m method and then asks for the general
 /// popup state; ResourceManagement_Popup shows the ok or yes/no layout from popup_gubun_i.
 /// </summary>
 void Popup_Set_Guide_Battle()
 {
  Popup_Set_Guide_Battle_m();

  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }

 void Popup_Set_Notice_Battle()
 {
  // Unlike the general popups, the battle popup closes the guide popup first and uses its own menu
  // state.
  Popup_Set_Notice_Battle_m();

  ProcessTouch_MapFlags_up_close();

  menu_state_r = C_MENU_POPUP_BATTLE_I;
 }

 void Popup_Set_Notice_upgrade()
 {
  Popup_Set_Notice_upgrade_m();
  
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }

 public override void Popup_Set_Noitce_ServerDisconnected()
 {
  Popup_Set_Noitce_ServerDisconnected_m();
  
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }//Popup_Set_Noitce_ServerDisconnected

 public void Popup_Set_Notice_post_upgrade_confirm()
 {
  Popup_Set_Notice_post_upgrade_confirm_m();
  
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }//Popup_Set_Notice_post_upgrade_confirm

 void Popup_Set_Notice_nogold()
 {
  Popup_Set_Notice_nogold_m();
  
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }

 void Popup_Set_Notice_post_aleady_fullupgraded()
 {
  Popup_Set_Notice_post_aleady_fullupgraded_m();
  
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }

 void Popup_Set_Notice_tax()
 {
  Popup_Set_Notice_tax_m();
  
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }//Popup_Set_Notice_tax

 void Popup_Set_Notice_Wait()
 {
  Popup_Set_Notice_ok_m( C_POPUP_NOTICE_WAIT );
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }

 void Popup_Set_Notice_Cant_Bill()
 {
  Popup_Set_Notice_ok_m( 12 );
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }

 void Popup_Set_Notice_Download_To_FullVersion()
 {
  // Code 10 pairs with case 10 in Update_popup_menu_yes, which opens the download URL on yes.
  Popup_Set_Notice_yesno_m( 10 );
  
  menu_state_r = C_MENU_POPUP_GENERAL_I;
 }

 bool ProcessTouch_ask_dn()
 {
  // Clears the three popup button highlights every frame, so only the button under the finger is
  // lit.
  ui3_sp[ C_UI3_GUIDE_POPUP_CLOSE_I ].SetZ_hide();
  ui3_sp[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ].SetZ_hide();
  ui3_sp[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ].SetZ_hide();

  bool battle_valid_b = false;
  bool upgrade_valid_b = false;
  bool close_valid_b = false;

  // The || chain stops at the first hit in the order battle, upgrade, close, so at most one flag
  // becomes true. The assignments sit inside the condition so the branch can tell which button
  // matched.
  bool valid_b = menu_guide_popup_b && (
   (battle_valid_b = IsValidPointRect( ui3_obj[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ] , ui3_sp[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ] )) == true ||
   (upgrade_valid_b = IsValidPointRect( ui3_obj[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ] , ui3_sp[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ] )) == true ||
   (close_valid_b = IsValidPointRect( ui3_obj[ C_UI3_GUIDE_POPUP_CLOSE_I ] , ui3_sp[ C_UI3_GUIDE_POPUP_CLOSE_I ] )) == true
    );

  if( valid_b ) {
   ui3_sp[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ].SetZ_Is_without_active( battle_valid_b );
   ui3_sp[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ].SetZ_Is_without_active( upgrade_valid_b );
   ui3_sp[ C_UI3_GUIDE_POPUP_CLOSE_I ].SetZ_Is_without_active( close_valid_b );
   return true;
  }

  return false;
 }

 void Popup_Check_Gold()
 {
  // Checks are made in order: a fully upgraded castle, a castle that cannot be built yet (which
  // leads to the battle guide), an upgrade fee for which c.Castle_IsUpgrade_fee holds (the upgrade
  // confirmation), and otherwise the no-gold notice.
  if( c.Castle_IsFullupgraded( last_map_pos_n ) ) Popup_Set_Notice_post_aleady_fullupgraded();
  else if( c.castle_enable_build_b[ last_map_pos_n ] == false ) Popup_Set_Guide_Battle();
  else if( c.Castle_IsUpgrade_fee( last_map_pos_n ) ) Popup_Set_Notice_upgrade();
  else Popup_Set_Notice_nogold();
 }

 void ProcessTouch_ask_up_upgrade()
 {
  // When Is_LimitTryVersion holds, castles with an index at or beyond c_stage_limit lead to the
  // download popup instead of the upgrade checks.
  if( belvito_release.Is_LimitTryVersion() && last_map_pos_n >= belvito_release.c_stage_limit ) Popup_Set_Notice_Download_To_FullVersion();
  else Popup_Check_Gold();
 }

 /// <summary>
 /// Release half of the guide popup. It detects the button the same way as ProcessTouch_ask_dn and
 /// then opens the battle popup, runs the upgrade checks or closes the popup. Returning true stops
 /// further touch handling this frame.
 /// </summary>
 bool ProcessTouch_ask_up()
 {
  bool battle_valid_b = false;
  bool upgrade_valid_b = false;
  bool close_valid_b = false;

  bool valid_b = menu_guide_popup_b && (
   (battle_valid_b = IsValidPointRect( ui3_obj[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ] , ui3_sp[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ] )) == true ||
   (upgrade_valid_b = IsValidPointRect( ui3_obj[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ] , ui3_sp[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ] )) == true ||
   (close_valid_b = IsValidPointRect( ui3_obj[ C_UI3_GUIDE_POPUP_CLOSE_I ] , ui3_sp[ C_UI3_GUIDE_POPUP_CLOSE_I ] )) == true
    );

  if( valid_b ) {
   if( battle_valid_b ) Popup_Set_Notice_Battle();
   else if( upgrade_valid_b ) ProcessTouch_ask_up_upgrade();
   else if( close_valid_b ) ProcessTouch_MapFlags_up_close();
   return true;
  }

  return false;
 }//ProcessTouch_ask_up

 void ProcessTouch_MapFlags_up_close()
 {
  // Clearing the flag lets the map scroll again and disables the popup button checks.
  menu_guide_popup_b = false;

  Guide_active( false );
 }

 // num

 void Num_level_set( int n )
 {
  // Called with Hero_Level()+1, so level 0 is shown as 1.
  level_num.active_all();
  level_num.score_set_left( n );
 }

 void Num_score_set( uint un )
 {
  gold_num.active_all();

  int num = gold_num.score_set( un );
  // The coin icon is moved by GetLenX of the value score_set returns, so it follows the width of
  // the gold number.
  ui3_sp[ C_UI3_COIN_I ].Set_Coin_to_dsx( gold_num.GetLenX( num ) );
 }

 // MapFlags

 void Set_Map_castle_img( int n )
 {
  // The argument is not read. The upgrade button object is activated because the
  // IsValidPointRect(obj, sp) overload needs obj.active.
  ui3_obj[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ].active = true;
 }

 bool ProcessTouch_MapFlags_up()
 {
  // The release looks up the castle with false where the press used true.
  int map_pos_n = map_sp.Castle_get_i_and_move_map( multi_last_mp[0].x , multi_last_mp[0].y , false );

  if( map_pos_n >= 0 ) {
   // The popup opens only when the release is on the castle that was pressed and the cooldown is
   // over. Setting c.stage here picks the stage that Run_Battle later loads into.
   if( last_map_pos_dn_n == map_pos_n && map_flag_up_delay_f <= 0.0f ) {
    last_map_pos_n = map_pos_n;
    c.stage = map_pos_n;
    menu_guide_popup_b = true;
    Guide_active( true );
    // Fills the popup with this castle's upgrade fee and tax, and uses the castle index as the
    // name sprite frame.
    ui3_sp[ C_UI3_GUIDE_POPUP_I ].gold_build_num.score_set( c.Castle_Upgrade_fee( last_map_pos_n ) );
    ui3_sp[ C_UI3_GUIDE_POPUP_I ].gold_tax_num.score_set( c.Castle_get_tax( last_map_pos_n ) );
    ui3_sp[ C_UI3_GUIDE_POPUP_I ].name_sp.ani_i = map_pos_n;
    Set_Map_castle_img( map_pos_n );
    return true;
   }
  }

  return false;
 }//ProcessTouch_MapFlags_up

 bool ProcessTouch_map_dn()
 {
  // Priority order: pause, skill, unit and cash buttons first, then the guide popup and castle
  // flags, which are checked only in the main state.
  if( ProcessTouch_PauseBtn_dn() ) return true;

  if( ProcessTouch_SkillBtn_dn() ) return true;

  if( ProcessTouch_UnitBtn_dn() ) return true;

  if( ProcessTouch_CashBtn_dn() ) return true;

  if( menu_state == C_MENU_MAIN_I ) {
   if( ProcessTouch_ask_dn() ) return true;
   // A castle press returns false on purpose so ProcessTouch_map still goes on to scrolling; the
   // popup waits for a matching release.
   if( ProcessTouch_MapFlags_dn() ) return false;
  }

  return false;
 }

 bool ProcessTouch_map_up()
 {
  if( ProcessTouch_PauseBtn_up() ) return true;
  
  if( ProcessTouch_SkillBtn_up() ) return true;

  if( ProcessTouch_UnitBtn_up() ) return true;

  if( ProcessTouch_CashBtn_up() ) return true;
  
  if( menu_state == C_MENU_MAIN_I ) {
   if( ProcessTouch_ask_up() ) return true;
   if( ProcessTouch_MapFlags_up() ) return false;
  }

  return false;
 }

 void ProcessTouch_up_common_hide()
 {
  ui3_sp[ C_UI3_MENU_ON_I ].SetZ_hide();
  ui3_sp[ C_UI3_SKILL_ON_I ].SetZ_hide();
  ui3_sp[ C_UI3_UNIT_ON_I ].SetZ_hide();
 }

 void ProcessTouch_map()
 {
  // Touches are ignored until the board pan animation has arrived.
  if( !ui3_sp[ C_UI3_BOARD_PAN_I ].IsArrived() ) return;

  ProcessTouch_up_common_hide();

  // -1 before the press handler runs, so a press matches only the castle it lands on, and a tap
  // that started as a drag cannot match a castle on release.
  if( Input.GetMouseButtonDown( 0 ) ) last_map_pos_dn_n = -1;

  // multi_touch_n[0] values 0 and 1 go to the _dn handlers and 2 to the _up handlers; any true
  // result ends the frame before scrolling.
  switch( multi_touch_n[0] ) {
   case 0:
   case 1:if( ProcessTouch_map_dn() ) return;break;
   case 2:if( ProcessTouch_map_up() ) return;break;
  }

  // Update_skill_unit_menu also calls this method, so the top buttons keep working under the
  // board, but scrolling runs only in the main state.
  if( menu_state == C_MENU_MAIN_I ) ProcessTouch_ScrollMap();
 }//ProcessTouch_map

 //

 void Guide_active_pos( bool right_b )
 {
  ui3_sp[ C_UI3_GUIDE_POPUP_I ].MapRePos( right_b );
  ui3_sp[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ].MapRePos( right_b );
  ui3_sp[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ].MapRePos( right_b );
  ui3_sp[ C_UI3_GUIDE_POPUP_CLOSE_I ].MapRePos( right_b );
  ui3_sp[ C_UI3_GAUGE_I ].MapRePos( right_b );
 }

 void Guide_active( bool b )
 {
  if( b ) {
   // The popup side depends on the castle's group of ten: 0 to 9 gives right, 10 to 19 left, 20 to
   // 29 right. For example castle 13 gives 13/10=1, which is odd, so it goes left. The side is
   // kept in c.last_guide_pos_right_b.
   c.last_guide_pos_right_b = ( ( last_map_pos_n / 10 ) % 2 == 0 ) ? true : false;
   Guide_active_pos( c.last_guide_pos_right_b );
  }
  ui3_sp[ C_UI3_GUIDE_POPUP_I ].SetZ_Is( b );
  ui3_sp[ C_UI3_GUIDE_POPUP_I ].gold_build_num.SetZ_Is( b );
  ui3_sp[ C_UI3_GUIDE_POPUP_I ].gold_tax_num.SetZ_Is( b );
  ui3_sp[ C_UI3_GUIDE_POPUP_I ].name_sp.SetZ_Is( b );
  // Battle and upgrade highlights always start hidden; the close button and gauge follow b.
  ui3_sp[ C_UI3_GUIDE_POPUP_TXT_BATTLE_I ].SetZ_Is_without_active( false );
  ui3_sp[ C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ].SetZ_Is_without_active( false );
  ui3_sp[ C_UI3_GUIDE_POPUP_CLOSE_I ].SetZ_Is_without_active( b );
  ui3_sp[ C_UI3_GAUGE_I ].SetZ_Is_without_active( b );
 }

 /// <summary>
 /// Instantiates the shared menu_ui prefab at this object's transform, moves it to depth z, then
 /// adds and keeps its SpriteAni_UI_map; ui_state_n selects which element it animates.
 /// </summary>
 void UI3_create( int i , int ui_state_n , int z )
 {
  // create

  ui3_obj[i] = (GameObject) Instantiate( Resources.Load( "Objects/_menu/menu_ui" ) , transform.position , transform.rotation );

  // set pos.

  ui3_obj[i].transform.position = c.SetVector3_z( ui3_obj[i].transform.position , z );

  // link sprite

  ui3_obj[i].AddComponent< SpriteAni_UI_map >();
  ui3_sp[i] = ui3_obj[i].GetComponent< SpriteAni_UI_map >();

  // set ani

  ui3_sp[i].ani_state = ui_state_n;
 }

 /// <summary>
 /// Unlike UI3_create, the component is fetched and not added, so the menu_ui7 prefab must already
 /// carry SpriteAni_UI7.
 /// </summary>
 void UI7_create( int i , int ui_state_n , int z )
 {
  // create

  ui7_obj[i] = (GameObject) Instantiate( Resources.Load( "Objects/_menu/menu_ui7" ) , c.SetVector3_z( transform.position , z ) , transform.rotation );
 
  // link sprite

  ui7_sp[i] = ui7_obj[i].GetComponent< SpriteAni_UI7 >();

  // set ani

  ui7_sp[i].ani_state = ui_state_n;
 }

 /// <summary>
 /// Builds every world-map element and sub-menu once. The z values set the draw order of the
 /// elements. The intro menu is not built here; Start builds it only when the scene opens on the
 /// intro.
 /// </summary>
 void UI_create()
 {
  // main_ui layee

  UI3_create( C_UI3_BOARD_PAN_I ,           0 , -102 );
  UI3_create( C_UI3_COIN_I ,                1 , -104 );

  UI3_create( C_UI3_SKILL_ON_I ,            2 ,  106 );
  UI3_create( C_UI3_UNIT_ON_I ,             3 ,  106 );
  UI3_create( C_UI3_MENU_ON_I ,             4 ,  104 );

  UI3_create( C_UI3_GUIDE_POPUP_I ,         5 ,  104 );

  UI3_create( C_UI3_GUIDE_POPUP_TXT_BATTLE_I ,         6 ,  106 );
  UI3_create( C_UI3_GUIDE_POPUP_TXT_UPGRADE_I ,         7 ,  106 );
  UI3_create( C_UI3_GUIDE_POPUP_CLOSE_I ,         8 ,  106 );

  UI3_create( C_UI3_GAUGE_I ,         13 ,  106 );

  UI3_create( C_UI3_NOTICE_I ,         10 ,  10 );

  level_num.create( transform , "Objects/_num/num_map_level" , 40 , 999u , 90.0f , 600.0f , -104 , 5 , 2 , 250 , 140 , 1.0f );
  gold_num.create( transform , "Objects/_num/num_map_score" , 27 , 99999999u , 236.0f , 600.0f , -104 , 5 , 2 , 160 , 92 , 1.0f );

  pause_menu.UI_create( transform , false );
  option_menu.UI_create( transform );
  title_menu.UI_create( transform );
  popup_menu.UI_create( transform );
  popup_battle_menu.UI_create( transform );
  skill_unit_menu.UI_create( transform );

  // The cash button and store menu are created only when in-app purchase is on, and every later
  // use checks the same condition.
  if( belvito_release.InApp_Purchase() ) {
   UI7_create( C_UI7_CASH_BTN_I , 0 ,  102 );
   inapp_menu.UI_create( transform );
  }
 }//UI_create

 // world_map

 IEnumerator Castle_move_pos( int castle_i )
 {
  // Runs c.Castle_move_pos a second time 0.05 s after WorldMap_Check_Downgrade has already called
  // it directly.
  yield return new WaitForSeconds( 0.05f );
  c.Castle_move_pos( castle_i );
 }

 void WorldMap_Check_Downgrade()
 {
  // c.Castle_event decides whether a downgrade happened; the notice is shown only when
  // menu_downgrade_popup_notice_b is set, and its countdown restarts either way.
  c.Castle_event();
  ui3_sp[ C_UI3_NOTICE_I ].SetZ_Is( c.menu_downgrade_popup_notice_b );

  // set delay.

  menu_scroll_popup_notice_delay_f = menu_scroll_popup_notice_delay_max_f;

  if( c.menu_downgrade_popup_notice_b ) {
   Sound_effect_set( 38 );

   word_downgrade.GetWord_ready( c.castle_build_level_n[ c.castle_downgrade_flag_i ] );

   ui3_sp[ C_UI3_NOTICE_I ].Set_NoticeBoard_Pan_set_txt( 0 , "= " + word_downgrade.CastleTitleName( c.castle_downgrade_flag_i ) + " =" );

   for( int i = 0 ; i < 2 ; i++ )  ui3_sp[ C_UI3_NOTICE_I ].Set_NoticeBoard_Pan_set_txt( i + 1 , word_downgrade.GetWord_by_line( i ) );

   ui3_sp[ C_UI3_NOTICE_I ].Update_NoticeBoard_Pan();
   // Scrolls the map to the downgraded castle.
   c.Castle_move_pos( c.castle_downgrade_flag_i );
   StartCoroutine( Castle_move_pos( c.castle_downgrade_flag_i ) );
  }
 }//WorldMap_Check_Downgrade

 void WorldMap_UI_active( bool active_b )
 {
  ui3_sp[ C_UI3_BOARD_PAN_I ].SetZ_Is( active_b );
  ui3_sp[ C_UI3_COIN_I ].SetZ_Is( active_b );
 }

 // num

 void Score_hide()
 {
  level_num.deactive_all();
  gold_num.deactive_all();
 }

 // cash_btn

 void CashBtn_On()
 {
  // Slides the cash button from x 530 to 410; CashBtn_Off runs the same slide in reverse and
  // clears the flag so it can slide in again.
  if( !belvito_release.InApp_Purchase() ) return;

  ui7_sp[ C_UI7_CASH_BTN_I ].SetZ_Is( true );

  ui7_sp[ C_UI7_CASH_BTN_I ].distance_x = 530.0f;
  ui7_sp[ C_UI7_CASH_BTN_I ].distance_to_x = 410.0f;

  ui_cash_btn_set_move_b = true;
 }

 void CashBtn_Off()
 {
  if( !belvito_release.InApp_Purchase() ) return;

  ui7_sp[ C_UI7_CASH_BTN_I ].distance_x = 410.0f;
  ui7_sp[ C_UI7_CASH_BTN_I ].distance_to_x = 530.0f;

  ui_cash_btn_set_move_b = false;
 }

 void UI_update_arrived_board_pan()
 {
  // Runs every frame once the board pan has arrived, keeping level and gold in step with changes
  // made elsewhere.
  Num_level_set( c.Hero_Level() + 1 );
  Num_score_set( c.gold );

  // check_trans.

  if( tax_notice_b == false ) {
   // The tax popup appears when win_cnt % 5 == 4 (for example 4, 9 or 14) and last_win_i is 1. The
   // tax is computed before the popup shows it, and tax_notice_b limits this to once.
   if( (c.win_cnt % 5) == 4 ) {
    if( c.last_win_i == 1 ) {
     c.Castle_Calc_tax();
     Popup_Set_Notice_tax();
     tax_notice_b = true;
    }
   }
  }

  // cash_btn.

  if( belvito_release.InApp_Purchase() ) if( !ui_cash_btn_set_move_b ) CashBtn_On();
 }

 void UI_update()
 {
  // popup.

  if( ui3_obj[ C_UI3_NOTICE_I ].active &&
      !menu_scroll_popup_notice_hiding_b &&
      ui3_sp[ C_UI3_NOTICE_I ].Set_NoticeBoard_Pan_IsView() ) {

   menu_scroll_popup_notice_delay_f = c.Decrease( menu_scroll_popup_notice_delay_f , cur_deltatime , 0.0f );

   if( menu_scroll_popup_notice_delay_f <= 0.0f ) {
    ui3_sp[ C_UI3_NOTICE_I ].Set_NoticeBoard_Pan_SetHide();
    menu_scroll_popup_notice_hiding_b = true;
   }
  }

  if( ui3_sp[ C_UI3_BOARD_PAN_I ].IsArrived() ) UI_update_arrived_board_pan();
 }

 //

 void Update_main()
 {
  // common_update

  UI_update();

  // process_multitouch

  ProcessTouch_map();
 }

 // menu

 void Update_pause_menu()
 {
  int r_real = pause_menu.ProcessTouch_gamingmenu( multi_last_mp[0] , multi_touch_n[0] );

  switch( r_real ) {
   // The detail entry goes back to the skill/unit board if it is still shown; otherwise it returns
   // to the map.
   case C_MENU_CALL_DETAIL_SKILLUNIT_I:menu_state_r = !skill_unit_menu.IsHideCross() ? C_MENU_SKILL_UNIT_I : C_MENU_MAIN_I;break;
   case C_MENU_CALL_OPTION_I:menu_state_r = C_MENU_OPTION_I;break;
   case C_MENU_CALL_EXIT_I:menu_state_r = C_MENU_TITLE_I;break;
  }//r_real
 }

 void Update_option_menu()
 {
  int r_real = option_menu.ProcessTouch_option_menu( multi_last_mp[0] , multi_touch_n[0] );

  switch( r_real ) {
   // Closing options returns to the title if options were opened from there, and to the pause menu
   // otherwise.
   case C_MENU_OPTION_CLOSE:menu_state_r = (menu_state_bak == C_MENU_TITLE_I) ? C_MENU_TITLE_I : C_MENU_PAUSE_I;break;
   case C_OPTION_STATE_CALL_SOUNDWORD_I:
   // The sound/language and platform codes refresh the board text if the board is shown; any other
   // code, including no touch, reapplies both volumes.
   case C_OPTION_STATE_CALL_PLATFORM_I:if( !skill_unit_menu.IsHideCross() ) skill_unit_menu.Update_txt_by_option();break;
   default:
    Sound_bg_volume_update();
    Sound_effect_volume_update();
    break;
  }
 }

 void Update_title_menu()
 {
  // Title input waits until its units have rendered.
  if( !title_menu.Unit_IsRendered() ) return;

  title_menu.UI_Update( multi_last_mp[0] );

  // A queued title sound plays once and is then cleared to -1. Index 2 is played as background
  // music only if it is new; the others play as effects.
  if( title_menu.cur_snd_i >= 0 ) {
   if( title_menu.cur_snd_i == 2 ) Sound_bg_play_ifnew( 2 );
   else Sound_effect_set( title_menu.cur_snd_i );
   title_menu.cur_snd_i = -1;
  }

  int r_real = title_menu.ProcessTouch_title_menu( multi_last_mp[0] , multi_touch_n[0] );

  switch( r_real ) {
   case Menu_Title.C_TITLE_R_GOTO_MAP_I:menu_state_r = C_MENU_MAIN_I;break;
   case Menu_Title.C_TITLE_R_HELP_I:
    // On web builds help opens a URL chosen by language; elsewhere the in-game help is shown.
    if( c.Platform_IsWeb() ) Application.OpenURL( c.Lang_IsKorean() ? c.help_btn_go_url_kor_s : c.help_btn_go_url_eng_s );
    else title_menu.Help_On();
    break;
   // Return code 15 from the title menu asks for the option screen.
   case 15:menu_state_r = C_MENU_OPTION_I;break;
   case Menu_Title.C_TITLE_R_THE_SECRET_OF_LOTUS:title_menu.insert_all_b=true;break;
  }
 }

 void Update_intro_menu()
 {
  intro_menu.UI_Update();

  // The intro goes to the title either when all of it has been shown or when it is skipped.
  if( intro_menu.Is_All_Displayed() ) {
   Cursor_wait();
   menu_state_r = C_MENU_TITLE_I;
  } else {

   int r_real = intro_menu.ProcessTouch( multi_last_mp[0] , multi_touch_n[0] );

   switch( r_real ) {
    case Menu_Intro.C_INTRO_R_SKIP:
     Cursor_wait();
     menu_state_r = C_MENU_TITLE_I;
     break;
   }
  }
 }

 // outrun

 void Run_Battle()
 {
  // Both scene loads pass -1 as the second argument; index 2 starts the battle and index 0 is used
  // to log in again after a disconnect.
  Run_LoadLevel( 2 , -1 );
 }

 void Run_ReLogin()
 {
  Run_LoadLevel( 0 , -1 );
 }

 void Run_SendTax()
 {
  if( tax_sent_sever_b ) return;

  // Adds the tax computed by Castle_Calc_tax to gold and saves; the guard keeps a second ok press
  // from paying again.
  c.gold += (uint) c.last_tax_n;
  c.Save_SkillUnit();
  
  tax_sent_sever_b = true;
 }

 void Run_Upgrade_castle()
 {
  // Levels up the castle, closes the guide popup and returns to the map.
  c.Castle_build_levelup( last_map_pos_n );
  Set_Map_castle_img( last_map_pos_n );

  ProcessTouch_MapFlags_up_close();

  menu_state_r = C_MENU_MAIN_I;
 }

 void Run_Upgrade_post()
 {
  // Clears post_backup_b and saves the skill/unit state, then returns to the map.
  skill_unit_menu.post_backup_b = false;

  c.Save_SkillUnit();

  ProcessTouch_MapFlags_up_close();
  menu_state_r = C_MENU_MAIN_I;
 }

 void Update_popup_menu_yes()
 {
  Sound_effect_set( C_SND_GAME_AE_POPUP_YES_I );
  // Only the two upgrade cases change menu_state_r; for codes 10 and 11 the popup state is left as
  // it is.
  switch( popup_i ) {
   case C_POPUP_NOTICE_UPGRADE:Run_Upgrade_castle();break;
   case C_POPUP_NOTICE_POST_UPGRADE_CONFIRM:
    Run_Upgrade_post();
    break;
   case 10:
    Application.OpenURL( c.android_full_download_url_s );
    break;
   case 11:break;
  }
 }

 void Update_popup_menu_no()
 {
  Sound_effect_set( C_SND_GAME_AE_POPUP_NO_I );
  // A popup opened over the skill/unit board returns to the board; any other goes back to the map.
  menu_state_r = (menu_state_bak == C_MENU_SKILL_UNIT_I) ? C_MENU_SKILL_UNIT_I : C_MENU_MAIN_I;
 }

 void Update_popup_menu_ok()
 {
  switch( popup_i ) {
   // A disconnect reloads the login scene and returns at once, skipping the sound and state change
   // below.
   case C_POPUP_NOTICE_SERVER_DISCONNECTED: Run_ReLogin(); return;
   case C_POPUP_NOTICE_TAX: Run_SendTax(); break;
  }
  Sound_effect_set( C_SND_GAME_AE_POPUP_OK_I );
  menu_state_r = (menu_state_bak == C_MENU_SKILL_UNIT_I) ? C_MENU_SKILL_UNIT_I : C_MENU_MAIN_I;
 }

 void Update_popup_menu()
 {
  int r_real = popup_menu.ProcessTouch( multi_last_mp[0] , multi_touch_n[0] );

  switch( r_real ) {
   case Menu_Popup_General.C_POPUP_YES_I:Update_popup_menu_yes();break;
   case Menu_Popup_General.C_POPUP_NO_I:Update_popup_menu_no();break;
   case Menu_Popup_General.C_POPUP_OK_I:Update_popup_menu_ok();break;
  }
 }

 void OnBuyResult( bool succeed , int idx )
 {
  if( succeed ) {
   // A successful purchase adds the first gold_price entry of the bought row, saves, plays the
   // effect and returns to the map; a failure replaces the waiting popup with code 12.
   c.Gold_add_m( inapp_menu.gold_price[idx][0] );
   c.Save_UserFile();
   cs.SaveEnv2();

   csound.Sound_effect_set( 32 );
   menu_state_r = C_MENU_MAIN_I;

  } else {
   Popup_Set_Notice_Cant_Bill();
  }
 }

 void Update_inapp_menu()
 {
  int r_real = inapp_menu.ProcessTouch( multi_last_mp[0] , multi_touch_n[0] );

  switch( r_real ) {
   // The waiting popup is requested before BuyItem. The store answer arrives later through
   // OnBuyResult, which sets the next state.
   case ( Menu_InApp.C_INAPP_CALL_ALLBUY_I ):Popup_Set_Notice_Wait();storeLib.BuyItem( inapp_menu.row_selected_i , OnBuyResult );break;

   case Menu_InApp.C_INAPP_CALL_GOTO_MAP_I:menu_state_r = C_MENU_MAIN_I;break;
  }
 }

  // battle run ready.

 void Update_popup_battle_menu()
 {
  int r_real = popup_battle_menu.ProcessTouch( multi_last_mp[0] , multi_touch_n[0] );

  switch( r_real ) {
   // Yes loads the battle scene for the stage set when the castle was chosen; no returns to the
   // map.
   case Menu_Popup_Battle.C_POPUP_YES_I:Sound_effect_set( C_SND_GAME_AE_POPUP_YES_I );Run_Battle();break;

   case Menu_Popup_Battle.C_POPUP_NO_I:Sound_effect_set( C_SND_GAME_AE_POPUP_NO_I );menu_state_r = C_MENU_MAIN_I;break;
  }
 }

 void Update_skill_unit_menu()
 {
  // Map touch handling runs first so the top skill and unit buttons can switch the board view
  // while it is open.
  ProcessTouch_map();

  skill_unit_menu.UI_update();

  int r_real = skill_unit_menu.ProcessTouch( multi_last_mp[0] , multi_touch_n[0] );

  switch( r_real ) {
   case Menu_SkillUnit.C_SKILLUNIT_CALL_SAVE_GAME_I:Popup_Set_Notice_post_upgrade_confirm();break;

   case Menu_SkillUnit.C_SKILLUNIT_CALL_GOTO_MAP_I: // hide!!
    Sound_bg_play( C_SOUND_BG_MAP_I );
    menu_state_r = C_MENU_MAIN_I;break;

   case Menu_SkillUnit.C_SKILLUNIT_CALL_PLUS_I:
   case Menu_SkillUnit.C_SKILLUNIT_CALL_MINUS_I:
    Num_score_set( c.gold );
    // After a plus or minus the gold display is refreshed; a pop_result_n of -1 shows the no-gold
    // notice and any other negative value the fully upgraded notice.
    if( c.pop_result_n < 0 ) {
     if( c.pop_result_n == -1 ) Popup_Set_Notice_nogold();
     else Popup_Set_Notice_post_aleady_fullupgraded();
    }
    break;
  }
 }

 //

 void ResourceManagement_WorldMap( bool active_b ) { WorldMap_UI_active( active_b ); }
 void ResourceManagement_Pause( bool active_b ) {pause_menu.UI_active( active_b );}
 void ResourceManagement_Option( bool active_b ) {option_menu.UI_active( active_b );}
 void ResourceManagement_Title( bool active_b ) {title_menu.UI_active( active_b );}
 void ResourceManagement_Intro( bool active_b ) {
  // The score is hidden whether the intro is being shown or hidden.
  Score_hide();
  if( active_b ) intro_menu.UI_active_view_first();
  else intro_menu.UI_active( active_b );
 }

 void ResourceManagement_Popup( bool active_b ) {
  if( popup_gubun_i == C_POPUP_GUBUN_OK_I ) popup_menu.UI_active_ok( active_b );
  else popup_menu.UI_active_yesno( active_b );
 }//ResourceManagement_Popup

 void ResourceManagement_Popup_Battle( bool active_b ) {popup_battle_menu.UI_active( active_b );}
 void ResourceManagement_SkillUnit( bool active_b ) {skill_unit_menu.UI_active( active_b );}
 void ResourceManagement_InApp( bool active_b ) {
  if( !belvito_release.InApp_Purchase() ) return;
  inapp_menu.UI_active( active_b );
 }

 /// <summary>
 /// True when the requested state is drawn over the map (pause, popups, skill/unit board or store),
 /// so the map UI stays active underneath.
 /// </summary>
 bool ResourceManagement_WorldMap_NotHide_Menu()

 {
  return (
   menu_state_r == C_MENU_PAUSE_I ||
   menu_state_r == C_MENU_POPUP_GENERAL_I ||
   menu_state_r == C_MENU_POPUP_BATTLE_I ||
   menu_state_r == C_MENU_SKILL_UNIT_I ||
   menu_state_r == C_MENU_INAPP_I ) ? true : false;
 }//ResourceManagement_WorldMap_NotHide_Menu

 /// <summary>
 /// Runs once per transition, before menu_state changes. The first switch turns off what the
 /// current state showed, and the second turns on what the requested state needs.
 /// </summary>
 void ResourceManagement()
 {
  // previous menu -; 비활성화.

  switch( menu_state ) {
   case C_MENU_MAIN_I:
    // Leaving the map for an overlay keeps it visible; otherwise the board backup is restored,
    // gold refreshed and the map UI turned off.
    if( !ResourceManagement_WorldMap_NotHide_Menu() ) {
     skill_unit_menu.Post_backup_if_backuped_restored_prev_state();
     Num_score_set( c.gold );
     Sound_bg_play( C_SOUND_BG_MAP_I ); // map - main menu - skill_unit - quit; -> bg_sound stop.

     ResourceManagement_WorldMap( false );
    }
    break;
   case C_MENU_PAUSE_I:
    ResourceManagement_Pause( false );
    ui3_sp[ C_UI3_MENU_ON_I ].SetZ_hide();
    break;
   case C_MENU_OPTION_I:ResourceManagement_Option( false );break;
   // The title stays up when options are opened from it, because option close returns to the
   // title.
   case C_MENU_TITLE_I:if( menu_state_r != C_MENU_OPTION_I ) ResourceManagement_Title( false );break;
   case C_MENU_POPUP_GENERAL_I:ResourceManagement_Popup( false );
    break;
   case C_MENU_INTRO_I:
    ResourceManagement_SkillUnit( false );
    ResourceManagement_Intro( false );
    break;
   case C_MENU_POPUP_BATTLE_I:ResourceManagement_Popup_Battle( false );break;
   case C_MENU_SKILL_UNIT_I:
    if( !ResourceManagement_WorldMap_NotHide_Menu() ) ResourceManagement_SkillUnit( false );
    break;
   case C_MENU_INAPP_I:ResourceManagement_InApp( false );break;
  }//menu_state

  // menu_state_r에 의해 활성화되는것들.

  switch( menu_state_r ) {
   case C_MENU_MAIN_I:
    // 잠시 비활성화.
    Box_hide_all();

    ResourceManagement_Intro( false );
    ResourceManagement_WorldMap( true );

    // A board still shown is closed when returning to the map.
    if( !skill_unit_menu.IsHideCross() ) ResourceManagement_SkillUnit( false );

    if( !check_downgrade_b ) {
     WorldMap_Check_Downgrade();
     check_downgrade_b = true;
    }

    Sound_bg_play( C_SOUND_BG_MAP_I );

    break;
   case C_MENU_PAUSE_I:
    // Each overlay puts its backing box at its own offset behind bg_pausepan_z.
    Box_view_back( c.bg_pausepan_z - 20.0f );
    ResourceManagement_Pause( true );
    break;
   case C_MENU_OPTION_I:
    Box_view_back( c.bg_pausepan_z - 28.0f );
    ResourceManagement_Option( true );
    break;
   case C_MENU_TITLE_I:
    Box_hide_all();

    // The title is rebuilt if needed, then Title_Init resets the map UI, and the cash button is
    // hidden and its slide flag cleared so it slides in again after the title.
    if( !title_menu.created_b ) title_menu.UI_create( transform );

    title_menu.insert_all_b = false;

    Title_Init();
    ProcessTouch_MapFlags_up_close();
    ResourceManagement_WorldMap( false );

    ResourceManagement_InApp( false );
    if( belvito_release.InApp_Purchase() ) {
     ui7_sp[ C_UI7_CASH_BTN_I ].SetZ_Is_without_active( false );
     ui_cash_btn_set_move_b = false;
    }

    ResourceManagement_Title( true );

    Sound_bg_stop();
    Sound_bg_play( C_SOUND_BG_TITLE_I );

    break;

   case C_MENU_POPUP_GENERAL_I:
    Box_view_back( c.bg_pausepan_z - 8.0f );
    ResourceManagement_Popup( true );
    break;
   case C_MENU_INTRO_I:
    Box_hide_all();
    ResourceManagement_Intro( true );
    Sound_bg_play( C_SOUND_BG_INTRO_I );
    break;
   case C_MENU_POPUP_BATTLE_I:
    Box_view_back( c.bg_pausepan_z - 8.0f );
    ResourceManagement_Popup_Battle( true );
    break;
   case C_MENU_SKILL_UNIT_I:
    Box_hide_all();
    c.skillunit_bg_quick_move_on_start_b = false;

    // Coming back from the pause menu or a popup, the board is already active, so it is not
    // rebuilt and the cash button is not moved.
    if( menu_state != C_MENU_PAUSE_I && menu_state != C_MENU_POPUP_GENERAL_I ) {
     CashBtn_Off();
     ResourceManagement_SkillUnit( true );
    }

    Sound_bg_play( (skill_unit_menu.view_state_r == Menu_SkillUnit.C_VIEW_STATE_UNIT_I) ? C_SOUND_BG_BOARD_UN_I : C_SOUND_BG_BOARD_SK_I );
    break;
   case C_MENU_INAPP_I:
    Box_view_back( c.bg_pausepan_z - 8.0f );
    ResourceManagement_InApp( true );
    break;
  }//_menu_state_r
 }//ResourceManagement

 /////////////////////

 void Title_Init()
 {
  // Resets the per-visit flags, hides the score and puts the board pan, coin and notice back to
  // their starting poses so they animate in again.
  check_downgrade_b = false;
  menu_scroll_popup_notice_hiding_b = false;

  Score_hide();

  // 5xx.
  ui3_sp[ C_UI3_BOARD_PAN_I ].Set_Board_Pan();
  ui3_sp[ C_UI3_COIN_I ].Set_Coin();

  ui3_sp[ C_UI3_NOTICE_I ].Set_NoticeBoard_Pan_pos();
  ui3_sp[ C_UI3_NOTICE_I ].SetZ_Is( false );

  ui3_sp[ C_UI3_NOTICE_I ].TXT_active( false );

  c.pauseSW = false;
 }//Title_Init

 public override bool Has_Not_First_Rendered_Ani_Objects()
 {
  // Reports unrendered objects until the board pan has rendered once, then records that in
  // first_rendered_ani_objects.
  if( !ui3_sp[ C_UI3_BOARD_PAN_I ].rendered_b ) return true;

  first_rendered_ani_objects = true;
  return false;
 }//Has_Not_First_Rendered_Ani_Objects

 void OnGUI()
 {
  OnGUI_base();
 }

 void Awake()
 {
  // Adds every menu and number component and loads the user file before Start runs UI_create; the
  // scene object named "map" must exist or map_sp cannot be set.
  c.gaming_b = false;

  Awake_base();

  option_menu = gameObject.AddComponent< Menu_Option >();
  pause_menu = gameObject.AddComponent< Menu_Pause >();
  title_menu = gameObject.AddComponent< Menu_Title >();
  popup_menu = gameObject.AddComponent< Menu_Popup_General >();
  intro_menu = gameObject.AddComponent< Menu_Intro >();
  popup_battle_menu = gameObject.AddComponent< Menu_Popup_Battle >();
  skill_unit_menu = gameObject.AddComponent< Menu_SkillUnit >();
  inapp_menu = gameObject.AddComponent< Menu_InApp >();

  level_num = gameObject.AddComponent< cnum >();
  gold_num = gameObject.AddComponent< cnum >();

  c.Load_UserFile();

  c.BgScroll_SetInfo( C_BACK_STATE_MAP_I );

  c.Castle_move_pos( c.stage );

  map_obj = GameObject.Find( "map" );
  map_sp = map_obj.GetComponent< move_scrollmap >();

  storeLib = gameObject.AddComponent< StoreLib >();

 }

 void Start()
 {
  Start_base();

  UI_create();

  // world start.

  int r;

  // The start state comes from c.menu_state_reserved2; a negative value means the intro.
  r = c.menu_state_reserved2;
  if( r < 0 ) r = C_MENU_INTRO_I;

  menu_state_r = r;

  // When starting on the map, menu_state is set to the title so the first Update sees a change and
  // runs the title-to-map transition. When starting on the intro, the intro is built and shown
  // here.
  if( menu_state_r == C_MENU_MAIN_I ) menu_state = C_MENU_TITLE_I;
  else if( menu_state_r == C_MENU_INTRO_I ) {
   intro_menu.UI_create( transform );
   intro_menu.UI_active_view_first();
  }

  c.skillunit_bg_quick_move_on_start_b = true;

  // Below stage 10, build cost entries 2 and 3 are set to 200 and 300.
  if( c.stage < 10 ) {c.c_castle_build_cost[2] = 200;c.c_castle_build_cost[3] = 300;}
 }

 // Update is called once per frame
 void Update()
 {
  // A true result from Update_base skips this frame's menu handling entirely.
  if( Update_base() ) return;

  // run menu

  switch( menu_state ) {
   case C_MENU_MAIN_I:Update_main();break;
   case C_MENU_PAUSE_I:Update_pause_menu();break;
   case C_MENU_OPTION_I:Update_option_menu();break;
   case C_MENU_TITLE_I:Update_title_menu();break;
   case C_MENU_POPUP_GENERAL_I:Update_popup_menu();break;
   case C_MENU_INTRO_I:Update_intro_menu();break;
   case C_MENU_POPUP_BATTLE_I:Update_popup_battle_menu();break;
   case C_MENU_SKILL_UNIT_I:Update_skill_unit_menu();break;
   case C_MENU_INAPP_I:Update_inapp_menu();break;
  }

  // check diff state.

  if( menu_state != menu_state_r ) {
   Cursor_wait();
   ResourceManagement();
   menu_state_bak = menu_state;
   menu_state = menu_state_r;

   c.woldmap_menu_state_log = menu_state;
  }

  Sound_effect_play();

  belvito_debug.display_important_log();
  belvito_debug.display_fps();
 }

}//Main_WorldMap

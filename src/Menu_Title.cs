/*
 * Builds and runs a title screen. UI_create loads every background, button, particle, unit, help
 * and purchase sprite from Resources and stores each one in an index-addressed array; UI_active
 * then shows or hides the whole set. Each frame, UI_Update reveals unit backgrounds one at a time
 * and lays out the units. ProcessTouch_title_menu sends each touch to the normal, help or purchase
 * handler according to state, and the handler returns a code to the caller. Help_On/Help_Off and
 * BuyFull_On/BuyFull_Off switch state and pause or resume background sound. UI_create must run
 * first, because every other method indexes the arrays it fills.
 */
using UnityEngine;

public class Menu_Title : Menu_Base {
	/// <summary>
	/// These are the values of state. ProcessTouch_title_menu picks its handler by them, and only
	/// Help_On, Help_Off, BuyFull_On and BuyFull_Off change state.
	/// </summary>
	const int C_STATE_NORMAL = 0;
	const int C_STATE_HELP = 1;
	const int C_STATE_BUYINFO = 2;
	/// <summary>
	/// These are return codes of ProcessTouch_title_menu_basic: a release on play gives 13 and a
	/// release on help gives 14. The value 100 equals the literal returned when play is pressed.
	/// </summary>
	public const int C_TITLE_R_GOTO_MAP_I = 13;
	public const int C_TITLE_R_HELP_I = 14;
	public const int C_TITLE_R_THE_SECRET_OF_LOTUS = 100;
	const int C_PARTICLE_HIT_MAX = 4;
	/// <summary>
	/// The indented constants under each _MAX are slot indices into the arrays sized by that _MAX.
	/// </summary>
	const int C_UI7_OBJ_MAX = 4;
		const int C_UI7_BUY_FULL_I = 0;
		const int C_UI7_BUY_I = 1;
		const int C_UI7_CANCEL_I = 2;
		const int C_UI7_LITE_LOGO_I = 3;
	const int C_OBJ_BUYFULL_MAX = 1;
		const int C_BUYFULL_BG_I = 0;
	const int C_OBJ_HELP_MAX = 1;
		const int C_HELP_BG_I = 0;
	const int C_OBJ_HELP_BTNS_MAX = 3;
		const int C_HELP_BTN_PREV_I = 0;
		const int C_HELP_BTN_NEXT_I = 1;
		const int C_HELP_BTN_CLOSE_I = 2;
	const int C_OBJ_MAX = 8;
		const int C_BG_1_I = 0;
		const int C_BG_2_L_I = 1;
		const int C_BG_LOGO_I = 2;
		const int C_ON_PLAY_I = 3;
		const int C_ON_HELP_I = 4;
		const int C_ON_SETTING_I = 5;
		const int C_BG_2_R_I = 6;
		const int C_COPYRIGHT_I = 7;
	/// <summary>
	/// These slot indices are shared by unit_bg_obj, unit_bg_sp, unit_obj, unit_sp, unit_focus_b,
	/// unit_zf and snd_appear_mon. UI_Update reveals backgrounds in the order of these numbers, not
	/// in creation order.
	/// </summary>
	const int C_UNITBG_MAX = 12;
		const int C_CAMELEON_I = 0;
		const int C_PLANT_I = 1;
		const int C_SNAIL_I = 2;
		const int C_BEE_I = 3;
		const int C_SPIDER_I = 4;
		const int C_TOAD_I = 5;
		const int C_UNKNOWN_1_I = 6;
		const int C_FROG_I = 7;
		const int C_SCOLPION_I = 8;
		const int C_REDBUG_I = 9;
		const int C_ANT_I = 10;
		const int C_TURTLE_I = 11;
	
/// <summary>
/// This is set only at the end of UI_create, and UI_active does nothing until then.
/// </summary>
public bool created_b = false;

GameObject[] particle_obj = new GameObject[C_PARTICLE_HIT_MAX];
/// <summary>
/// Each entry is an x, y pair for one particle, in the same order as particle_obj.
/// </summary>
int[][] particle_xy = new int[][] {
	new int[]{530, 320},
	new int[]{200, 300},
	new int[]{330, 250},
	new int[]{330, 300},
};

		GameObject[] ui7_obj = new GameObject[C_UI7_OBJ_MAX];
		SpriteAni_UI7[] ui7_sp = new SpriteAni_UI7[C_UI7_OBJ_MAX];

		GameObject[] bf_obj = new GameObject[C_OBJ_BUYFULL_MAX];
		SpriteAni_menu_buyfull[] bf_sp = new SpriteAni_menu_buyfull[C_OBJ_BUYFULL_MAX];
		
		GameObject[] help_obj = new GameObject[C_OBJ_HELP_MAX];
		SpriteAni_menu_help[] help_sp = new SpriteAni_menu_help[C_OBJ_HELP_MAX];
		GameObject[] help_btn_obj = new GameObject[C_OBJ_HELP_BTNS_MAX];
		SpriteAni_UI_help_btns[] help_btn_sp = new SpriteAni_UI_help_btns[C_OBJ_HELP_BTNS_MAX];
		
		GameObject[] menu_obj = new GameObject[C_OBJ_MAX];
		SpriteAni_Title_bg[] menu_sp = new SpriteAni_Title_bg[C_OBJ_MAX];

/// <summary>
/// These hold the reveal timer and the count of unit backgrounds shown so far. UI_Update raises the
/// count up to C_UNITBG_MAX, and UI_active(true) sets both back to zero.
/// </summary>
float unit_bg_display_f = 0;
int unit_bg_display_i = 0;

int state = C_STATE_NORMAL;

GameObject banner_obj;
SpriteAni_menu_banner banner_sp;

/// <summary>
/// Seconds left before another help page turn is accepted; it is set to 1 after each turn.
/// </summary>
float help_btn_delay_f = 0;
SpriteAni_Title logo_sp;
/// <summary>
/// Holds the snd_appear_mon entry of the most recently revealed background. It is -1 until the
/// first reveal and is not reset in this class.
/// </summary>
public int cur_snd_i = -1;
/// <summary>
/// There is one entry per unit slot, copied into cur_snd_i when that slot's background appears.
/// </summary>
int[] snd_appear_mon = new int[C_UNITBG_MAX]{25,25,11,11,
																						25,25,25,25,25,11,11,25};

/// <summary>
/// When true, UI_Update skips the 0.5 s wait and reveals one background on every call.
/// </summary>
public bool insert_all_b = false;
GameObject[] unit_bg_obj = new GameObject[C_UNITBG_MAX];
SpriteAni_Title_unit[] unit_bg_sp = new SpriteAni_Title_unit[C_UNITBG_MAX];
GameObject[] unit_obj = new GameObject[C_UNITBG_MAX];
SpriteAni_mon[] unit_sp = new SpriteAni_mon[C_UNITBG_MAX];
/// <summary>
/// A focused unit is drawn at the negated unit_zf, and Unit_Update hides its background.
/// </summary>
bool[] unit_focus_b = new bool[C_UNITBG_MAX];
/// <summary>
/// This is the z for each slot. UI_create fills each entry just before the matching Unit_bg_create,
/// which reads it.
/// </summary>
float[] unit_zf = new float[C_UNITBG_MAX];

void Help_create(int i, int ui_state_n, float z)	{
	// The sprite is placed at _trans with only z replaced, so UI_create must already have set
	// _trans.
	help_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_help/help"), c.SetVector3_z(_trans.position, z), _trans.rotation);
	help_sp[i] = help_obj[i].GetComponent<SpriteAni_menu_help>();
	help_sp[i].ani_state = ui_state_n;
	}

void BuyFull_create(int i, int ui_state_n, float z)	{
bf_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_buyfull/buyfull"), c.SetVector3_z(_trans.position, z), _trans.rotation);
bf_sp[i] = bf_obj[i].GetComponent<SpriteAni_menu_buyfull>();
bf_sp[i].ani_state = ui_state_n;
}

void Help_btn_create(int i, int ui_state_n, float z)	{
	help_btn_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_help/btn"), c.SetVector3_z(_trans.position, z), _trans.rotation);
	help_btn_sp[i] = help_btn_obj[i].GetComponent<SpriteAni_UI_help_btns>();
	help_btn_sp[i].ani_state = ui_state_n;
	}

void Menu_create(string menu_s, int i, int ui_state_n, float z)	{
	// Position is set in two steps: spawn at _trans, then replace z.
	menu_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_title/"+menu_s), _trans.position, _trans.rotation);
	menu_obj[i].transform.position = c.SetVector3_z(menu_obj[i].transform.position, z);		
	// The logo uses a SpriteAni_Title kept in logo_sp, so menu_sp[C_BG_LOGO_I] stays null and is
	// never indexed.
	if(i==C_BG_LOGO_I)	{
		logo_sp = menu_obj[i].GetComponent<SpriteAni_Title>();
		logo_sp.ani_state = ui_state_n;		
		}
	else{
		menu_sp[i] = menu_obj[i].GetComponent<SpriteAni_Title_bg>();
		menu_sp[i].ani_state = ui_state_n;		
		}
	}

void Unit_bg_create(int i)	{
	unit_bg_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_title/title_unit"), _trans.position, _trans.rotation);
	unit_bg_obj[i].transform.position = c.SetVector3_z(unit_bg_obj[i].transform.position, unit_zf[i]);
	unit_bg_sp[i] = unit_bg_obj[i].GetComponent<SpriteAni_Title_unit>();
	// The slot index also serves as the animation state, which picks each unit's own background.
	unit_bg_sp[i].ani_state = i;
	}

void Unit_create(bool enemy_b, int i, string mon_char_s, int type_n)	{
	unit_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_game/"+mon_char_s), _trans.position, _trans.rotation);
  // enemy_b decides which c helper receives the prefab and type_n; the SpriteAni_mon component is
  // read after that call.
  if(enemy_b)	c.Mon_AddScrpit(unit_obj[i], type_n);
  else	c.Our_AddScrpit(unit_obj[i], type_n);
	unit_sp[i] = unit_obj[i].GetComponent<SpriteAni_mon>();
	}
		
void UI7_create(int i, int ui_state_n, float z)	{
     // This uses transform rather than _trans, and so does Banner_create.
     ui7_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_menu/menu_ui7"), 
				c.SetVector3_z(transform.position, z), transform.rotation);
		 ui7_sp[i] = ui7_obj[i].GetComponent<SpriteAni_UI7>();
     ui7_sp[i].ani_state = ui_state_n;
}

		void Banner_create(int ui_state_n, float z)	{
			banner_obj = (GameObject)Instantiate(Resources.Load("Objects/_title/title_banner"), 
				c.SetVector3_z(transform.position, z), transform.rotation);
			banner_sp = banner_obj.GetComponent<SpriteAni_menu_banner>();
			banner_sp.ani_state = ui_state_n;
			}

void Particle_create(float z)	{
	for(int i = 0; i < C_PARTICLE_HIT_MAX; i++)	{
		// i/3+1 picks the prefab: slots 0 to 2 load particle_intro1 and slot 3 loads
		// particle_intro2.
		particle_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_title/particle_intro"+(i/3+1)), _trans.position, _trans.rotation);
		particle_obj[i].transform.position = 
		c.SetVector3(particle_obj[i].transform.position, particle_xy[i][0], particle_xy[i][1], z);
		}
		}

public void UI_create(Transform tr)	{
	// _trans and game_pan_v must be set first, because every create call below reads them.
	_trans = tr;
	Start_m();
	Menu_create("title_bg", C_BG_1_I, 0, game_pan_v.z - 10);
	Menu_create("title_bg", C_BG_2_L_I, 1, -(game_pan_v.z - 34));
	Menu_create("title_bg", C_BG_2_R_I, 2, -(game_pan_v.z - 34));
	Menu_create("title_bg", C_ON_PLAY_I, 3, -(game_pan_v.z - 22));
	Menu_create("title_bg", C_ON_HELP_I, 4, -(game_pan_v.z - 22));
	Menu_create("title_bg", C_ON_SETTING_I, 5, -(game_pan_v.z - 22));
	Menu_create("title_bg", C_COPYRIGHT_I, 6, -(game_pan_v.z - 52));
	Menu_create("title_logo", C_BG_LOGO_I, 0, -(game_pan_v.z - 33));

	Particle_create( -(game_pan_v.z - 32));

	// Clearing unit_obj first makes Unit_IsRendered false for any slot that Unit_create skips.
	// C_UNKNOWN_1_I gets no unit, so that slot stays null and is passed over by every unit loop.
	for(int i = 0; i < C_UNITBG_MAX; i++)	{
		unit_focus_b[i]	= false;
		unit_obj[i] = null;
		}

// Each unit_zf entry is assigned just before its Unit_bg_create. For example, if game_pan_v.z is
// 40, the plant gets -(40-26) = -14.
unit_zf[C_PLANT_I]	= -(game_pan_v.z - 26);
unit_zf[C_CAMELEON_I]	= -(game_pan_v.z - 27);
unit_zf[C_SNAIL_I]	= -(game_pan_v.z - 28);
unit_zf[C_BEE_I]	= -(game_pan_v.z - 29);

Unit_bg_create(C_PLANT_I);		Unit_bg_create(C_CAMELEON_I);		Unit_bg_create(C_SNAIL_I);			Unit_bg_create(C_BEE_I);

unit_zf[C_SCOLPION_I]	= -(game_pan_v.z - 26);
unit_zf[C_TOAD_I]	= -(game_pan_v.z - 27);
unit_zf[C_UNKNOWN_1_I]	= -(game_pan_v.z - 28);
unit_zf[C_SPIDER_I]	= -(game_pan_v.z - 29);
unit_zf[C_FROG_I]	= -(game_pan_v.z - 30);
unit_zf[C_REDBUG_I]	= -(game_pan_v.z - 31);

Unit_bg_create(C_SCOLPION_I);	Unit_bg_create(C_TOAD_I);		Unit_bg_create(C_UNKNOWN_1_I);		
																Unit_bg_create(C_SPIDER_I);	Unit_bg_create(C_FROG_I);	Unit_bg_create(C_REDBUG_I);

	unit_zf[C_TURTLE_I]	= -(game_pan_v.z - 26);
	unit_zf[C_ANT_I]		= -(game_pan_v.z - 27);		

Unit_bg_create(C_TURTLE_I);		Unit_bg_create(C_ANT_I);		

// Player units and monsters share the 12 slots. The ant is created first, and its slot later
// serves as the readiness check for the whole set.
Unit_create(false, C_ANT_I		, "char_1", 0);				
Unit_create(false, C_BEE_I		, "char_3", 2);		
Unit_create(false, C_SNAIL_I		, "char_5", 4);		
	
Unit_create(false, C_REDBUG_I		, "char_2", 1);
// Only the red bug gets a reverse_f of -1.
unit_sp[C_REDBUG_I].reverse_f = -1;

Unit_create(true, C_CAMELEON_I		, "mon_1", 0);
Unit_create(true, C_SPIDER_I	, "mon_2", 1);
Unit_create(true, C_PLANT_I		, "mon_3", 2);
Unit_create(true, C_TURTLE_I	, "mon_4", 3);
Unit_create(true, C_SCOLPION_I	, "mon_5",	4);
Unit_create(true, C_TOAD_I		, "mon_6",	5);
Unit_create(true, C_FROG_I, "mon_8",	7);

	Help_create(C_HELP_BG_I, 0, -(game_pan_v.z - 54));
	
	Help_btn_create(C_HELP_BTN_PREV_I, 0, -(game_pan_v.z - 56));
	Help_btn_create(C_HELP_BTN_NEXT_I, 1, -(game_pan_v.z - 56));
	Help_btn_create(C_HELP_BTN_CLOSE_I, 2, -(game_pan_v.z - 56));

	// The purchase buttons and panel exist only in the limited try version. UI_active and the
	// BuyFullBtn touch handlers make the same check before using ui7_sp.
	if(belvito_release.Is_LimitTryVersion())	{
		UI7_create(C_UI7_BUY_FULL_I, 3, -(game_pan_v.z - 33));
		// C_UI7_OBJ_MAX - 1 is slot 3, which is C_UI7_LITE_LOGO_I.
		UI7_create(C_UI7_OBJ_MAX - 1, 8, -(game_pan_v.z - 33));
		UI7_create(C_UI7_BUY_I, 6, -(game_pan_v.z - 56));
		UI7_create(C_UI7_CANCEL_I, 7, -(game_pan_v.z - 56));

		BuyFull_create(C_BUYFULL_BG_I, 0, -(game_pan_v.z - 54));
		}

		// banner_sp stays null when the banner is disabled, so UI_active calls EnableBanner again
		// before using it.
		if(belvito_release.EnableBanner())	{
Banner_create(0, -(game_pan_v.z - 53));
}

created_b = true;
}

public void Particle_active(bool active_b)	{
	for(int i = 0; i < C_PARTICLE_HIT_MAX; i++)	{
		particle_obj[i].active = active_b;
		c.SetZ_Is(active_b, particle_obj[i].transform);
		}
	}

bool Unit_IsRendered(int i)	{
	// The null check runs first, so unit_sp is read only for slots that were created; the unit
	// must also report rendered_b.
	return unit_obj[i] != null && unit_sp[i].rendered_b ? true : false;
	}
/// <summary>
/// The ant slot stands in for the whole set, and UI_Update waits on the same check.
/// </summary>
public bool Unit_IsRendered()	{
	return Unit_IsRendered(C_ANT_I);
	}

/// <summary>
/// Toggles the title layer. The three highlight sprites are switched off in both cases, and only a
/// later press on a button shows its highlight again.
/// </summary>
public void UI_active(bool active_b)	{
if(!created_b)	return;
menu_sp[C_BG_1_I].SetZ_Is(active_b);
menu_sp[C_BG_2_L_I].SetZ_Is(active_b);
menu_sp[C_BG_2_R_I].SetZ_Is(active_b);
menu_sp[C_COPYRIGHT_I].SetZ_Is(active_b);
logo_sp.SetZ_Is(active_b);
menu_sp[C_ON_PLAY_I].SetZ_Is_without_active(false);
menu_sp[C_ON_HELP_I].SetZ_Is_without_active(false);
menu_sp[C_ON_SETTING_I].SetZ_Is_without_active(false);

Particle_active(active_b);

// Every background is hidden and its alpha reset, so UI_Update can reveal them again from slot 0
// once the counters below are cleared.
for(int i = 0; i < C_UNITBG_MAX; i++)	{
	unit_bg_sp[i].SetZ_hide();
	unit_bg_sp[i].ResetAlpha();
	if(Unit_IsRendered(i))	unit_sp[i].SetZ_Is_without_active(active_b);
	}

	// Only activation restarts the reveal; deactivation leaves the count as it was.
	if(active_b)	{
unit_bg_display_f = 0;
unit_bg_display_i = 0;
	}

	if(belvito_release.Is_LimitTryVersion())	{
		ui7_sp[C_UI7_BUY_FULL_I].SetZ_Is(active_b);
		ui7_sp[C_UI7_OBJ_MAX - 1].SetZ_Is(active_b);
}

		if(belvito_release.EnableBanner())	{
			banner_sp.SetZ_Is(active_b);
			}
	}
	
bool ProcessTouch_title_play_valid()	{
	if(c.IsValidPointRect(last_mp.x, last_mp.y, menu_sp[C_ON_PLAY_I].hit_r))
		return true;
	else	return false;
  }

		/// <summary>
		/// Pressing on play shows its highlight, sets the logo to repeat and shows the particles.
		/// Any press that misses play turns the repeat and the particles off.
		/// </summary>
		bool ProcessTouch_title_play_dn()	{
			if(ProcessTouch_title_play_valid()
        && c.IsValidPointRect(last_mp.x, last_mp.y, menu_sp[C_ON_PLAY_I].hit_r))   {
          		menu_sp[C_ON_PLAY_I].ani_i = 0;
					menu_sp[C_ON_PLAY_I].SetZ_Is(true);
         		logo_sp.repeatSW = true;
					Particle_active(true);
				return true;
 				}
			else	{
				logo_sp.repeatSW = false;
				Particle_active(false);
				return false;
            }  
		}

/// <summary>
/// Releasing on play plays no sound, unlike releasing on help or setting.
/// </summary>
bool ProcessTouch_title_play_up()	{
	if(ProcessTouch_title_play_valid())	{
					return true;
    }
  else  return false;
				}


bool ProcessTouch_title_help_valid()	{
	if(c.IsValidPointRect(last_mp.x, last_mp.y, menu_sp[C_ON_HELP_I].hit_r))
		return	true;
	else	return false;
	}

bool ProcessTouch_title_help_dn()	{
	if(ProcessTouch_title_help_valid())   {
          menu_sp[C_ON_HELP_I].ani_i = 0;
					menu_sp[C_ON_HELP_I].SetZ_Is(true);
					return true;
 				}
	else	return false;
  }

bool ProcessTouch_title_help_up()	{
	if(ProcessTouch_title_help_valid())	{
		csound.Sound_effect_set_popup_ok();
      return true;
    }
  else  return false;
				}
	
bool ProcessTouch_title_setting_valid()	{
	if(c.IsValidPointRect(last_mp.x, last_mp.y, menu_sp[C_ON_SETTING_I].hit_r))
		return true;
	else	return false;
	}

bool ProcessTouch_title_setting_dn()	{
	if(ProcessTouch_title_setting_valid())   {
          menu_sp[C_ON_SETTING_I].ani_i = 0;
					menu_sp[C_ON_SETTING_I].SetZ_Is(true);
					return true;
 				}
	else								return false;
  }

bool ProcessTouch_title_setting_up()	{
	if(ProcessTouch_title_setting_valid())	{
		csound.Sound_effect_set_popup_ok();
      return true;
    }
  else  return false;
				}
	
bool ProcessTouch_title_btn_close_valid()	{
	if(c.IsValidPointRect(last_mp.x, last_mp.y, help_btn_sp[C_HELP_BTN_CLOSE_I].hit_r))
		return true;
	else	return false;
	}

	bool IsValidPointRect(SpriteAni sp)	{
	if(c.IsValidPointRect(last_mp.x, last_mp.y, sp.hit_r))
		return true;
	else	return false;
		}
	
		bool ProcessTouch_BuyFullBtn_dn()	{
			// The && short-circuits, so outside the try version ui7_sp is never read, because its
			// slots were never filled.
			bool valid_b = belvito_release.Is_LimitTryVersion() && IsValidPointRect(ui7_sp[C_UI7_BUY_FULL_I]);
			if(valid_b)	{
         			ui7_sp[C_UI7_BUY_FULL_I].ani_i = 0;
				return true;
				}
			else
				return false;						
		}

		bool ProcessTouch_BuyFullBtn_buy_dn()	{
			bool valid_b = belvito_release.Is_LimitTryVersion() && IsValidPointRect(ui7_sp[C_UI7_BUY_I]);
			if(valid_b)	{
					ui7_sp[C_UI7_BUY_I].SetZ_Is(true);
				return true;
				}
			else
				return false;						
		}

		bool ProcessTouch_BuyFullBtn_cancel_dn()	{
			bool valid_b = belvito_release.Is_LimitTryVersion() && IsValidPointRect(ui7_sp[C_UI7_CANCEL_I]);
			if(valid_b)	{
				ui7_sp[C_UI7_CANCEL_I].SetZ_Is(true);
				return true;
				}
			else
				return false;						
		}

		/// <summary>
		/// Releasing on the buy-full button opens the purchase panel through BuyFull_On, which
		/// moves state to C_STATE_BUYINFO.
		/// </summary>
		bool ProcessTouch_BuyFullBtn_up()	{
			bool valid_b = belvito_release.Is_LimitTryVersion() && IsValidPointRect(ui7_sp[C_UI7_BUY_FULL_I]);
			if(valid_b)	{
				csound.Sound_effect_set_popup_ok();
				BuyFull_On();
				return true;
				}
			else
				return false;						
		}

		/// <summary>
		/// Opens c.android_full_download_url_s with Application.OpenURL and leaves the panel and
		/// state unchanged.
		/// </summary>
		bool ProcessTouch_BuyFullBtn_buy_up()	{
			bool valid_b = belvito_release.Is_LimitTryVersion() && IsValidPointRect(ui7_sp[C_UI7_BUY_I]);
			if(valid_b)	{
					csound.Sound_effect_set_popup_yes();
					Application.OpenURL(c.android_full_download_url_s);
				return true;
				}
			else
				return false;						
		}

		bool ProcessTouch_BuyFullBtn_cancel_up()	{
			bool valid_b = belvito_release.Is_LimitTryVersion() && IsValidPointRect(ui7_sp[C_UI7_CANCEL_I]);
			if(valid_b)	{
				csound.Sound_effect_set_popup_no();
				BuyFull_Off();
				return true;
				}
			else
				return false;						
		}

		/// <summary>
		/// Sprites are shown only when opening. Closing only sets the panel's distance_to_y to -320
		/// and does not call SetZ_Is on the buttons.
		/// </summary>
		public void BuyFull_active(bool active_b)	{
  	if(active_b)	{
			bf_sp[C_BUYFULL_BG_I].SetZ_Is(active_b);
						 ui7_sp[C_UI7_BUY_I].SetZ_Is(active_b);
						 ui7_sp[C_UI7_CANCEL_I].SetZ_Is(active_b);
			}	
					bf_sp[C_BUYFULL_BG_I].distance_to_y = active_b ? 320 : -320;
				}

		/// <summary>
		/// The order is: pause the music, load the panel texture, show the panel, then switch state
		/// so the next touch goes to ProcessTouch_title_menu_buyfull.
		/// </summary>
		public void BuyFull_On()	{
	csound.Sound_bg_pause();
		
		bf_sp[C_BUYFULL_BG_I].LoadTexture_set();
		
		BuyFull_active(true);

  state = C_STATE_BUYINFO;
  }

		public void BuyFull_Off()	{
csound.Sound_bg_resume();

BuyFull_active(false);

      state = C_STATE_NORMAL;
    }

/// <summary>
/// Works like BuyFull_active: SetZ_Is runs only when opening. Open and closed targets are -420/-520
/// in x for previous, 420/520 in x for next, and 40/-60 in y for close.
/// </summary>
public void Help_active(bool active_b)	{
  if(active_b)	{
		help_sp[C_HELP_BG_I].SetZ_Is(active_b);
		help_btn_sp[C_HELP_BTN_PREV_I].SetZ_Is(active_b);
		help_btn_sp[C_HELP_BTN_NEXT_I].SetZ_Is(active_b);
		help_btn_sp[C_HELP_BTN_CLOSE_I].SetZ_Is(active_b);
		}	
	help_sp[C_HELP_BG_I].distance_to_y = active_b ? 320 : -320;
	help_btn_sp[C_HELP_BTN_PREV_I].distance_to_x = active_b ? - 420 : - 520;
	help_btn_sp[C_HELP_BTN_NEXT_I].distance_to_x = active_b ? 420 : 520;
		help_btn_sp[C_HELP_BTN_CLOSE_I].distance_to_y = active_b ? 40 : -60;
	}

public void Help_On()	{
		csound.Sound_bg_pause();
		
		// The help panel always reopens on page 0.
		help_sp[C_HELP_BG_I].LoadTexture_set(0);

		Help_active(true);

  state = C_STATE_HELP;
  }

		public void Help_Off()	{
csound.Sound_bg_resume();

		Help_active(false);
		
      state = C_STATE_NORMAL;
    }

/// <summary>
/// Runs every frame for each unit, and slots that are not rendered return at once. z is unit_zf
/// with its sign flipped while the unit is focused, so -14 becomes 14. last_trans_position is
/// updated after the move.
/// </summary>
public void Unit_display(int i, float dsx, float dsy, float scale_f, bool org_b)	{
	if(!Unit_IsRendered(i))	return;
	unit_sp[i].increase_aniSW = true;
	unit_sp[i].move_scroll_but_no_set_yz = true;
	unit_sp[i].move_scroll_b = false;
	unit_sp[i].ResetToX(dsx);
	c.SetPosition_yz(unit_sp[i]._trans, dsy, unit_zf[i]*(unit_focus_b[i] ? -1 : 1));
	unit_sp[i].last_trans_position = unit_sp[i]._trans.position;
	unit_sp[i].SpriteScale_x = unit_sp[i].SpriteScale_y = scale_f;
	if(org_b)
		unit_sp[i].org_reverse_f = 1;
	}

/// <summary>
/// Each slot has a fixed x, y and scale, and a flag for whether org_reverse_f is forced to 1. The
/// final loop shows each revealed background unless its unit is focused.
/// </summary>
public void Unit_Update()	{
	Unit_display(C_ANT_I, -124, 40, 1.2f, false);

Unit_display(C_BEE_I, -234, 20, 1.6f, false);
Unit_display(C_SNAIL_I, -444, 30, 1.6f, false);
Unit_display(C_REDBUG_I, 30, 30, 0.9f, false);

	Unit_display(C_CAMELEON_I, -380, 30, 1.8f, true);
	
Unit_display(C_PLANT_I, -300, 66, 1.8f, false);
	Unit_display(C_TURTLE_I, -200, 56, 1.95f, true);

Unit_display(C_SPIDER_I, 370, 36, 1.2f, false);

Unit_display(C_SCOLPION_I, 210, 66, 1.6f, false);
Unit_display(C_TOAD_I, 210, 66, 0.8f, false);
Unit_display(C_FROG_I, 90, 46, 0.65f, false);

for(int i = 0; i < unit_bg_display_i; i++)
	unit_bg_sp[i].SetZ_Is_without_active(!unit_focus_b[i]);
	}

/// <summary>
/// Called when play is pressed: every revealed, rendered unit switches to its attack animation and
/// is marked focused.
/// </summary>
void Unit_Motion_Attack()	{
	for(int i = 0; i < unit_bg_display_i; i++)	{
		if(Unit_IsRendered(i))	{
		unit_sp[i].SetAni_attack();
		unit_focus_b[i] = true;
		}
		}
		}

	/// <summary>
	/// A unit returns to stand only after its current animation reaches its end frame.
	/// </summary>
	void Unit_Motion_Return_Stand()	{
	for(int i = 0; i < unit_bg_display_i; i++)	{
		if(Unit_IsRendered(i) && unit_sp[i].IsEndFrame())
		unit_sp[i].SetAni_stand();
		}
		}

/// <summary>
/// Recomputed for all 12 slots on every UI_Update. A unit can be focused only after all backgrounds
/// are revealed, and then only while the pointer is over its hit_r or its ani_state is non-zero.
/// </summary>
void Unit_CheckFocus()	{
	for(int i = 0; i < C_UNITBG_MAX; i++)
		unit_focus_b[i] = Unit_IsRendered(i) 
			 && unit_bg_display_i >= C_UNITBG_MAX && (c.IsValidPointRect(last_mp.x, last_mp.y, unit_sp[i].hit_r) || unit_sp[i].ani_state != 0)
				? true : false;
				}

/// <summary>
/// Runs focus, layout and animation first, then reveals at most one background per call. For
/// example, at 60 frames per second without insert_all_b, a new background appears about every 30
/// calls, so all 12 take about 6 seconds.
/// </summary>
public void UI_Update(Vector3 v)	{
if(!Unit_IsRendered(C_ANT_I))	return;
last_mp = v;

Unit_CheckFocus();
Unit_Update();
Unit_Motion_Return_Stand();

	unit_bg_display_f += Time.deltaTime;
	// Before the 0.5 s mark the method returns here. Once all 12 backgrounds are shown, the timer
	// keeps growing but nothing more happens.
	if(!insert_all_b && unit_bg_display_f < 0.5f)		return;
	if(unit_bg_display_i < C_UNITBG_MAX)		{
		unit_bg_sp[unit_bg_display_i].ResetAlpha();
		unit_bg_sp[unit_bg_display_i].SetZ_Is(true);
		cur_snd_i = snd_appear_mon[unit_bg_display_i];
		unit_bg_display_f = 0;
		unit_bg_display_i++;
		}
}

/// <summary>
/// Highlights are cleared on every call, so a highlight shows only while its press handler keeps
/// setting it. Touch values 0 and 1 run the press checks and 2 runs the release checks, and the
/// first hit wins. Presses return 100 for play or -2 for another button. Releases return 13, 14 or
/// 15, or -2 for the buy-full button. A miss returns -1.
/// </summary>
public int ProcessTouch_title_menu_basic(Vector3 v, int mtouch_n)	{
last_mp = v;
touch_n = mtouch_n;

menu_sp[C_ON_PLAY_I].SetZ_Is(false);
menu_sp[C_ON_HELP_I].SetZ_Is(false);
menu_sp[C_ON_SETTING_I].SetZ_Is(false);

switch(touch_n)   {
  case 0: case 1:
  	if(ProcessTouch_title_play_dn())	{
  		Unit_Motion_Attack();
  		return 100;
  		}
  	else if(ProcessTouch_title_help_dn()) return -2;
	else if(ProcessTouch_title_setting_dn()) 
		return -2;
	else if(ProcessTouch_title_setting_dn()) 
		return -2;
	else if(ProcessTouch_BuyFullBtn_dn()) 
		return -2;
		break;
  case 2:
		if(ProcessTouch_title_play_up())	return C_TITLE_R_GOTO_MAP_I;
		else if(ProcessTouch_title_help_up())	return C_TITLE_R_HELP_I;
		else if(ProcessTouch_title_setting_up())	return 15;
		else if(ProcessTouch_BuyFullBtn_up()) 
			return -2;
		break;
  }
 return -1;
	
	}

/// <summary>
/// The previous arrow hides on page 0 and the next arrow on page 4. Touches right of x = 480 aim at
/// next (index 1), and others at previous (index 0). For example, a release at x = 600 outside the
/// close button turns one page forward, then help_btn_delay_f = 1 blocks further turns until it is
/// back to 0 or below. This method always returns -1.
/// </summary>
public int ProcessTouch_title_menu_help(Vector3 v, int mtouch_n)	{
last_mp = v;
touch_n = mtouch_n;
int texture_i = help_sp[C_HELP_BG_I].texture_i;
help_btn_sp[C_HELP_BTN_PREV_I].SetZ_Is(texture_i != 0 ? true : false);
help_btn_sp[C_HELP_BTN_NEXT_I].SetZ_Is(texture_i != 4 ? true : false);

int dt_i = last_mp.x > 480 ? 1 : 0;

help_btn_delay_f = c.Decrease(help_btn_delay_f, Time.deltaTime, 0f);
switch(touch_n)   {
  case 1:
					if(ProcessTouch_title_btn_close_valid())	help_btn_sp[C_HELP_BTN_CLOSE_I].ani_i = 0;
					else										help_btn_sp[dt_i].ani_i = 0;
  			break;
  case 2:
					if(ProcessTouch_title_btn_close_valid())	{
						Help_Off();
						csound.Sound_effect_set_popup_no();
						}
					else if(help_btn_delay_f <= 0)	{
					help_sp[C_HELP_BG_I].LoadTexture_updn(dt_i == C_HELP_BTN_NEXT_I ? true : false);
					csound.Sound_effect_set_popup_no();
					help_btn_delay_f = 1;
					}
  			break;
  }
return -1;
}

/// <summary>
/// Both button highlights clear on every call. Presses on a button return -2, and every other path
/// returns -1, including releases that act.
/// </summary>
public int ProcessTouch_title_menu_buyfull(Vector3 v, int mtouch_n)	{
last_mp = v;
touch_n = mtouch_n;

ui7_sp[C_UI7_BUY_I].SetZ_Is(false);
ui7_sp[C_UI7_CANCEL_I].SetZ_Is(false);

switch(touch_n)   {
  case 0: case 1:
	if(ProcessTouch_BuyFullBtn_buy_dn())	return -2;
	if(ProcessTouch_BuyFullBtn_cancel_dn())	return -2;
  break;
	case 2:
	if(ProcessTouch_BuyFullBtn_buy_up())	return -1;
	if(ProcessTouch_BuyFullBtn_cancel_up())	return -1;
  break;
	}
	return -1;
	}

/// <summary>
/// This is the single entry point for touches: state picks the handler, and an unknown state
/// returns -1.
/// </summary>
public int ProcessTouch_title_menu(Vector3 v, int mtouch_n)	{
switch(state)	{
  case C_STATE_NORMAL:
	return ProcessTouch_title_menu_basic(v, mtouch_n);
	case C_STATE_HELP:
  	return ProcessTouch_title_menu_help(v, mtouch_n);
	case C_STATE_BUYINFO:
  	return ProcessTouch_title_menu_buyfull(v, mtouch_n);
	}
	return -1;
	}		
	
		/// <summary>
		/// game_pan_v feeds every z offset used in UI_create.
		/// </summary>
		void Start_m()	{
			game_pan_v = new Vector3(c.bg_start_x, c.bg_start_y, c.bg_gamepan_z);
}
}

/*
 * Runs an options popup: a background, up and down volume buttons for music and effects, two
 * gauges, a selection highlight, two language text buttons and a close button. UI_create fills
 * menu2_sp slots 0, 1, 3–9 and 12–14 with menu_ui4 objects carrying SpriteAni_UI6; slots 2, 10 and
 * 11 stay empty. ProcessTouch_option_menu tests last_mp against each sprite's hit_r. A press sets
 * the pressed button's ani_i to 0 and moves the highlight. A release changes a volume through
 * c.Increase or c.Decrease, sets c.lang_mode_n, or closes. Return codes: 3 close, 5–8 volume, 22
 * and 23 language, -2 a press that hit, -1 nothing.
 */
using UnityEngine;

public class Menu_Option : Menu_Base
{
	/// <summary>
	/// Step passed to c.Increase and c.Decrease for each volume release, with limits 1.0 and 0
	/// respectively.
	/// </summary>
	const float c_volume_ea = 0.1f;
	const int C_GM2_OBJ_MAX = 15;
	const int C_GM2_POPUP2_BGM_DN_I = 3;
	const int C_GM2_POPUP2_SFX_DN_I = 4;
	const int C_GM2_POPUP2_BGM_UP_I = 5;
	const int C_GM2_POPUP2_SFX_UP_I = 6;
	/// <summary>
	/// The highlight's row is chosen by Update_UpDn_SelectedPos_by_user and reset to icon_i 0 by
	/// UI_create and UI_active.
	/// </summary>
	const int C_GM2_POPUP2_SELECT_BG_I = 7; // 0 : bgm, 1 : sfx
	const int C_GM2_POPUP2_GUAGE_I = 8;
	const int C_GM2_POPUP2_BOARD_BTN_CLOSE_I = 12;
	/// <summary>
	/// Korean and English must stay in consecutive slots, because ProcessTouch_option_menu indexes
	/// TXT_KOR_I + c.lang_mode_n.
	/// </summary>
	const int C_GM2_POPUP2_TXT_KOR_I = 0; // 언어텍스트 0 : 한국어
	const int C_GM2_POPUP2_TXT_ENG_I = 1; // 언어텍스트 1 : 영어
	const int C_GM2_POPUP2_BGM_BG_I = 13;
	const int C_GM2_POPUP2_SFX_BG_I = 14;

	GameObject pause_bg_obj;
	SpriteAni_bg_pause_option pause_bg_sp;

	GameObject[] menu2_obj = new GameObject[C_GM2_OBJ_MAX];
	SpriteAni_UI6[] menu2_sp = new SpriteAni_UI6[C_GM2_OBJ_MAX];

	/// <summary>
	/// Places the sprite at the anchor's position with z replaced. Menu_bg_create uses this
	/// component's own position instead.
	/// </summary>
	void Menu2_create(int i, int ui_state_n, float z)
	{
		menu2_obj[i] = Instantiate(Resources.Load("Objects/_menu/"+"menu_ui4"),
		                           c.SetVector3_z(_trans.position, z),
		                           this._trans.rotation) as GameObject;

		menu2_obj[i].AddComponent<SpriteAni_UI6>();
		menu2_sp[i] = menu2_obj[i].GetComponent<SpriteAni_UI6>();
		menu2_sp[i].ani_state = ui_state_n;
	}

	void Menu_bg_create(int ui_state_n, float z)
	{
		pause_bg_obj = Instantiate(Resources.Load("Objects/_menu/"+"menu_ui4_option"),
		                           c.SetVector3_z(this.transform.position, z),
		                           this._trans.rotation) as GameObject;		

		pause_bg_obj.AddComponent<SpriteAni_bg_pause_option>();
		pause_bg_sp = pause_bg_obj.GetComponent<SpriteAni_bg_pause_option>();
		pause_bg_sp.ani_state = ui_state_n;
	}

	public void UI_create(Transform tr)
	{
		this._trans = tr;

		Start_m();

		// Start_m has set game_pan_v.z to c.bg_pausepan_z. The offsets then layer the sprites as
		// background 30, highlight 32, buttons and language text 34, and gauges and close 36.
		Menu_bg_create(0, -(game_pan_v.z - 30.0f));
		Menu2_create(C_GM2_POPUP2_BGM_DN_I, 19, -(game_pan_v.z - 34.0f));
		Menu2_create(C_GM2_POPUP2_SFX_DN_I, 20, -(game_pan_v.z - 34.0f));
		Menu2_create(C_GM2_POPUP2_BGM_UP_I, 21, -(game_pan_v.z - 34.0f));
		Menu2_create(C_GM2_POPUP2_SFX_UP_I, 22, -(game_pan_v.z - 34.0f));
		Menu2_create(C_GM2_POPUP2_BGM_BG_I, 37, -(game_pan_v.z - 34.0f));
		Menu2_create(C_GM2_POPUP2_SFX_BG_I, 38, -(game_pan_v.z - 34.0f));
		Menu2_create(C_GM2_POPUP2_TXT_KOR_I, 0, -(game_pan_v.z - 34.0f));
		Menu2_create(C_GM2_POPUP2_TXT_ENG_I, 1, -(game_pan_v.z - 34.0f));

		Menu2_create(C_GM2_POPUP2_SELECT_BG_I, 23, -(game_pan_v.z - 32.0f));
		menu2_sp[C_GM2_POPUP2_SELECT_BG_I].icon_i = 0;
		for (int i = 0; i < 2; ++i)
		{
			// The gauge in slot 8 gets icon_i 0 and the one in slot 9 gets 1, the same 0 for music
			// and 1 for effects split used by the highlight.
			Menu2_create(C_GM2_POPUP2_GUAGE_I+i, 27, -(game_pan_v.z - 36.0f));
			menu2_sp[C_GM2_POPUP2_GUAGE_I+i].icon_i = i;
		}
		Menu2_create(C_GM2_POPUP2_BOARD_BTN_CLOSE_I, 30, -(game_pan_v.z - 36.0f));
	}

	public void UI_active(bool active_b)
	{
		// Touches every created slot. The highlight's icon_i is reset to 0 on each call, so
		// reopening starts on the music row.
		pause_bg_sp.SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_BGM_DN_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_SFX_DN_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_BGM_UP_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_SFX_UP_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_BGM_BG_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_SFX_BG_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_SELECT_BG_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_SELECT_BG_I].icon_i = 0;
		for (int i = 0; i < 2; ++i)
		{
			menu2_sp[C_GM2_POPUP2_GUAGE_I+i].SetZ_Is(active_b);
		}
		menu2_sp[C_GM2_POPUP2_BOARD_BTN_CLOSE_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_TXT_KOR_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_POPUP2_TXT_ENG_I].SetZ_Is(active_b);
	}

	bool ProcessTouch_option_txt_kor_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_POPUP2_TXT_KOR_I].hit_r) ? true : false;
	}

	bool ProcessTouch_option_txt_kor_dn()
	{
		if (ProcessTouch_option_txt_kor_valid())
		{
			// Pressing a language text only sets its ani_i to 0; the language changes on release
			// in ProcessTouch_option_menu.
			menu2_sp[C_GM2_POPUP2_TXT_KOR_I].ani_i = 0;
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_txt_kor_up()
	{
		if (ProcessTouch_option_txt_kor_valid())
		{
			csound.Sound_effect_set_popup_click();
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_txt_eng_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_POPUP2_TXT_ENG_I].hit_r) ? true : false;
	}

	bool ProcessTouch_option_txt_eng_dn()
	{
		if (ProcessTouch_option_txt_eng_valid())
		{
			menu2_sp[C_GM2_POPUP2_TXT_ENG_I].ani_i = 0;
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_txt_eng_up()
	{
		if (ProcessTouch_option_txt_eng_valid())
		{
			csound.Sound_effect_set_popup_click();
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_close_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_POPUP2_BOARD_BTN_CLOSE_I].hit_r) ? true : false;
	}

	bool ProcessTouch_option_close_dn()
	{
		if (ProcessTouch_option_close_valid())
		{
			menu2_sp[C_GM2_POPUP2_BOARD_BTN_CLOSE_I].ani_i = 0;
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_close_up()
	{
		// The release does nothing here; ProcessTouch_option_menu calls cs.SaveEnv2 and csound
		// when this returns true.
		if (ProcessTouch_option_close_valid())
		{
			return true;
		}
		return false;
	}

	//option: bgm	that up	volume
	bool ProcessTouch_option_bgm_to_up_vol_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_POPUP2_BGM_UP_I].hit_r) ? true : false;
	}

	bool ProcessTouch_option_bgm_to_up_vol_dn()
	{
		// A press only moves the highlight to the music row and sets the button's ani_i; the
		// volume changes on release.
		if (ProcessTouch_option_bgm_to_up_vol_valid())
		{
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(0);
			menu2_sp[C_GM2_POPUP2_BGM_UP_I].ani_i = 0;
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_bgm_to_up_vol_up()
	{
		if (ProcessTouch_option_bgm_to_up_vol_valid())
		{
			// c.Increase receives the current music volume, the 0.1 step and a limit of 1.0, and
			// its result replaces c.snd_volume_bgm.
			c.snd_volume_bgm = c.Increase(c.snd_volume_bgm, c_volume_ea, 1.0f);
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(0);
			csound.Sound_effect_set_popup_click();
			return true;
		}
		return false;
	}

	//option: sfx	that up	volume
	bool ProcessTouch_option_sfx_to_up_vol_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_POPUP2_SFX_UP_I].hit_r) ? true : false;
	}

	bool ProcessTouch_option_sfx_to_up_vol_dn()
	{
		// The order of the two calls is swapped here, but both still run before returning true.
		if (ProcessTouch_option_sfx_to_up_vol_valid())
		{
			menu2_sp[C_GM2_POPUP2_SFX_UP_I].ani_i = 0;
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(1);
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_sfx_to_up_vol_up()
	{
		if (ProcessTouch_option_sfx_to_up_vol_valid())
		{
			c.snd_volume_sfx = c.Increase(c.snd_volume_sfx, c_volume_ea, 1.0f);
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(1);
			csound.Sound_effect_set_popup_click();
			return true;
		}
		return false;
	}

	//option: bgm	that dn	volume
	bool ProcessTouch_option_bgm_to_dn_vol_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_POPUP2_BGM_DN_I].hit_r) ? true : false;
	}

	bool ProcessTouch_option_bgm_to_dn_vol_dn()
	{
		if (ProcessTouch_option_bgm_to_dn_vol_valid())
		{
			menu2_sp[C_GM2_POPUP2_BGM_DN_I].ani_i = 0;
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(0);
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_bgm_to_dn_vol_up()
	{
		if (ProcessTouch_option_bgm_to_dn_vol_valid())
		{
			// c.Decrease receives the step and a limit of 0, the lower end paired with the 1.0
			// used for increases.
			c.snd_volume_bgm = c.Decrease(c.snd_volume_bgm, c_volume_ea, 0f);
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(0);
			csound.Sound_effect_set_popup_click();
			return true;
		}
		return false;
	}

	//option: sfx	that dn	volume
	bool ProcessTouch_option_sfx_to_dn_vol_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_POPUP2_SFX_DN_I].hit_r) ? true : false;
	}

	bool ProcessTouch_option_sfx_to_dn_vol_dn()
	{
		if (ProcessTouch_option_sfx_to_dn_vol_valid())
		{
			menu2_sp[C_GM2_POPUP2_SFX_DN_I].ani_i = 0;
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(1);
			return true;
		}
		return false;
	}

	bool ProcessTouch_option_sfx_to_dn_vol_up()
	{
		if (ProcessTouch_option_sfx_to_dn_vol_valid())
		{
			c.snd_volume_sfx = c.Decrease(c.snd_volume_sfx, c_volume_ea, 0f);
			menu2_sp[C_GM2_POPUP2_SELECT_BG_I].Update_UpDn_SelectedPos_by_user(1);
			csound.Sound_effect_set_popup_click();
			return true;
		}
		return false;
	}

	public int ProcessTouch_option_menu(Vector3 v, int mtouch_n)
	{
		// Every hit test reads last_mp, so it is stored before any check runs.
		last_mp = v;
		touch_n = mtouch_n;

		// Resets the animation of the current language's text sprite. With lang_mode_n 0 that is
		// slot 0 and with 1 it is slot 1, so values outside 0–1 would index another slot.
		c.SP_AniState_reset(menu2_sp[C_GM2_POPUP2_TXT_KOR_I+c.lang_mode_n]);

		switch(touch_n)
		{
		case 0:
		case 1:
			// Close is checked first, then volume, then language; the first hit ends the press.
			if (ProcessTouch_option_close_dn()) return -2;
			if (ProcessTouch_option_bgm_to_up_vol_dn()) return -2;
			if (ProcessTouch_option_sfx_to_up_vol_dn()) return -2;
			if (ProcessTouch_option_bgm_to_dn_vol_dn()) return -2;
			if (ProcessTouch_option_sfx_to_dn_vol_dn()) return -2;
			if (ProcessTouch_option_txt_kor_dn()) return -2;
			if (ProcessTouch_option_txt_eng_dn()) return -2;

			break;
		case 2:
			if (ProcessTouch_option_close_up())
			{	
				// cs.SaveEnv2 runs only when the popup closes, not after each volume or language
				// change.
				cs.SaveEnv2();
				csound.Sound_effect_set_popup_close();
				return 3;
			}
			if (ProcessTouch_option_bgm_to_up_vol_up()) return 5;
			if (ProcessTouch_option_sfx_to_up_vol_up()) return 6;
			if (ProcessTouch_option_bgm_to_dn_vol_up()) return 7;
			if (ProcessTouch_option_sfx_to_dn_vol_up()) return 8;
			if (ProcessTouch_option_txt_kor_up())
			{
				// The language is written to c.lang_mode_n on release. Returning 22 or 23 lets the
				// caller react to the change.
				c.lang_mode_n = 0;
				return 22;
			}
			if (ProcessTouch_option_txt_eng_up())
			{
				c.lang_mode_n = 1;
				return 23;
			}
			break;
		
		default:
			break;
		}

		return -1;
	}

	void Start_m()
	{
		// Uses the pause-pan z, like the in-app and pause menus.
		game_pan_v.x = c.bg_start_x;
		game_pan_v.y = c.bg_start_y;
		game_pan_v.z = c.bg_pausepan_z;
	}
}

/*
 * Runs a pause menu with resume, option, and either give-up (in game) or return-to-main buttons.
 * Each button is a pair of sprites: a BG sprite whose hit_r is tested, and an ON sprite shown only
 * while pressed. UI_create's min_game_b decides which of the last two pairs is created, and
 * in_game_b then guards every access to those slots. ProcessTouch_gamingmenu hides all ON sprites,
 * shows the one over a pressed button, and on release returns 9 resume, 10 option, 11 give up or
 * 12 return to main.
 */
using UnityEngine;

public class Menu_Pause : Menu_Base
{
	/// <summary>
	/// Only slots 5–12 are used and slots 0–4 stay empty. Of slots 9–12, only the give-up pair or
	/// the return-to-main pair is ever created.
	/// </summary>
	const int C_GM2_OBJ_MAX = 13;
	const int C_GM2_RESUME_BG_I = 5;
	const int C_GM2_RESUME_ON_I = 6;
	const int C_GM2_OPTION_BG_I = 7;
	const int C_GM2_OPTION_ON_I = 8;
	const int C_GM2_GIVEUP_BG_I = 9;
	const int C_GM2_GIVEUP_ON_I = 10;
	const int C_GM2_RETURNTOTHEMAIN_BG_I = 11;
	const int C_GM2_RETURNTOTHEMAIN_ON_I = 12;

	GameObject pause_bg_obj;
	SpriteAni_bg_pause_option pause_bg_sp;

	GameObject[] menu2_obj = new GameObject[C_GM2_OBJ_MAX];
	SpriteAni_UI6[] menu2_sp = new SpriteAni_UI6[C_GM2_OBJ_MAX];

	/// <summary>
	/// Set once in UI_create. It selects which button pair exists, so it must not change afterward.
	/// </summary>
	bool in_game_b;

	void Menu2_create(int i, int ui_state_n, float z)
	{
		// Sprites are placed at this component's position with z replaced and take the anchor's
		// rotation.
		menu2_obj[i] = Instantiate(Resources.Load("Objects/_menu/"+"menu_ui4"),
		                           c.SetVector3_z(this.transform.position, z),
		                           this._trans.rotation) as GameObject;

		menu2_obj[i].AddComponent<SpriteAni_UI6>();
		menu2_sp[i] = menu2_obj[i].GetComponent<SpriteAni_UI6>();
		menu2_sp[i].ani_state = ui_state_n;
	}

	void Menu_bg_create(int ui_state_n, float z)
	{
		pause_bg_obj = Instantiate(Resources.Load("Objects/_menu/"+"menu_ui4_pause"),
		                           c.SetVector3_z(this.transform.position, z),
		                           this._trans.rotation) as GameObject;		
		
		pause_bg_obj.AddComponent<SpriteAni_bg_pause_option>();		
		pause_bg_sp = pause_bg_obj.GetComponent<SpriteAni_bg_pause_option>();
		pause_bg_sp.ani_state = ui_state_n;
	}

	public void UI_create(Transform tr, bool min_game_b)
	{
		this._trans = tr;
		this.in_game_b = min_game_b;

		Start_m();

		// Background at offset 22, BG sprites at 24 and ON sprites at 26, so each ON sprite lies 2
		// units past its BG sprite.
		Menu_bg_create(1, -(game_pan_v.z - 22.0f));
		//resume
		Menu2_create(C_GM2_RESUME_BG_I, 5, -(game_pan_v.z - 24.0f));
		// mode is set to 1 on the resume and option sprites only; the give-up and return-to-main
		// sprites keep their default.
		menu2_sp[C_GM2_RESUME_BG_I].mode = 1;
		Menu2_create(C_GM2_RESUME_ON_I, 6, -(game_pan_v.z - 26.0f));
		menu2_sp[C_GM2_RESUME_ON_I].mode = 1;
		//option
		Menu2_create(C_GM2_OPTION_BG_I, 7, -(game_pan_v.z - 24.0f));
		menu2_sp[C_GM2_OPTION_BG_I].mode = 1;
		Menu2_create(C_GM2_OPTION_ON_I, 8, -(game_pan_v.z - 26.0f));
		menu2_sp[C_GM2_OPTION_ON_I].mode = 1;
		//giveup or returntothemain
		if (in_game_b)
		{
			// The give-up pair fills slots 9 and 10 in game; otherwise the return-to-main pair
			// fills 11 and 12. The other pair's slots stay null.
			Menu2_create(C_GM2_GIVEUP_BG_I, 9, -(game_pan_v.z - 24.0f));
			Menu2_create(C_GM2_GIVEUP_ON_I, 13, -(game_pan_v.z - 26.0f));
		}
		else
		{
			Menu2_create(C_GM2_RETURNTOTHEMAIN_BG_I, 14, -(game_pan_v.z - 24.0f));
			Menu2_create(C_GM2_RETURNTOTHEMAIN_ON_I, 15, -(game_pan_v.z - 26.0f));
		}
	}

	public void UI_active(bool active_b)
	{
		pause_bg_sp.SetZ_Is(active_b);
		menu2_sp[C_GM2_RESUME_BG_I].SetZ_Is(active_b);
		// ON sprites are hidden whatever active_b is, so the menu always opens with no button
		// pressed.
		menu2_sp[C_GM2_RESUME_ON_I].SetZ_Is(false);
		menu2_sp[C_GM2_OPTION_BG_I].SetZ_Is(active_b);
		menu2_sp[C_GM2_OPTION_ON_I].SetZ_Is(false);
		if (in_game_b)
		{
			menu2_sp[C_GM2_GIVEUP_BG_I].SetZ_Is(active_b);
			menu2_sp[C_GM2_GIVEUP_ON_I].SetZ_Is(false);
		}
		else
		{
			menu2_sp[C_GM2_RETURNTOTHEMAIN_BG_I].SetZ_Is(active_b);
			menu2_sp[C_GM2_RETURNTOTHEMAIN_ON_I].SetZ_Is(false);
		}
	}

	bool ProcessTouch_gamingmenu_resume_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_RESUME_BG_I].hit_r) ? true : false;
	}

	bool ProcessTouch_gamingmenu_resume_dn()
	{
		if (ProcessTouch_gamingmenu_resume_valid())
		{
			menu2_sp[C_GM2_RESUME_ON_I].SetZ_Is(true);
			return true;
		}
		return false;
	}

	bool ProcessTouch_gamingmenu_resume_up()
	{
		if (ProcessTouch_gamingmenu_resume_valid())
		{
			return true;
		}
		return false;
	}

	bool ProcessTouch_gamingmenu_option_valid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_OPTION_BG_I].hit_r) ? true : false;
	}

	bool ProcessTouch_gamingmenu_option_dn()
	{
		if (ProcessTouch_gamingmenu_option_valid())
		{
			menu2_sp[C_GM2_OPTION_ON_I].SetZ_Is(true);
			return true;
		}
		return false;
	}

	bool ProcessTouch_gamingmenu_option_up()
	{
		if (ProcessTouch_gamingmenu_option_valid())
		{
			csound.Sound_effect_set_popup_ok();
			return true;
		}
		return false;
	}

	bool ProcessTouch_gamingmenu_giveup_valid()
	{
		// && stops before reading slot 9's hit_r when not in game, where that slot is null.
		return (in_game_b && c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_GIVEUP_BG_I].hit_r)) ? true : false;
	}

	bool ProcessTouch_gamingmenu_giveup_dn()
	{
		if (ProcessTouch_gamingmenu_giveup_valid())
		{
			menu2_sp[C_GM2_GIVEUP_ON_I].SetZ_Is(true);
			return true;
		}
		return false;
	}

	bool ProcessTouch_gamingmenu_giveup_up()
	{
		if (ProcessTouch_gamingmenu_giveup_valid())
		{
			return true;
		}
		return false;
	}

	bool ProcessTouch_gamingmenu_returntothemain_valid()
	{
		// Same guard in reverse: slot 11 is only read when not in game.
		return (!in_game_b && c.IsValidPointRect(last_mp.x, last_mp.y, menu2_sp[C_GM2_RETURNTOTHEMAIN_BG_I].hit_r)) ? true : false;
	}
	
	bool ProcessTouch_gamingmenu_returntothemain_dn()
	{
		if (ProcessTouch_gamingmenu_returntothemain_valid())
		{
			menu2_sp[C_GM2_RETURNTOTHEMAIN_ON_I].SetZ_Is(true);
			return true;
		}
		return false;
	}
	
	bool ProcessTouch_gamingmenu_returntothemain_up()
	{
		if (ProcessTouch_gamingmenu_returntothemain_valid())
		{
			return true;
		}
		return false;
	}

	public int ProcessTouch_gamingmenu(Vector3 v, int mtouch_n)
	{
		// Every hit test reads last_mp, so it is stored before any check runs.
		last_mp = v;
		touch_n = mtouch_n;

		// Hiding all ON sprites first means a press highlight lasts only until the next touch
		// event. A release off the button therefore leaves nothing lit.
		menu2_sp[C_GM2_RESUME_ON_I].SetZ_Is(false);
		menu2_sp[C_GM2_OPTION_ON_I].SetZ_Is(false);
		if (in_game_b)
		{
			menu2_sp[C_GM2_GIVEUP_ON_I].SetZ_Is(false);
		}
		else
		{
			menu2_sp[C_GM2_RETURNTOTHEMAIN_ON_I].SetZ_Is(false);
		}

		switch(touch_n)
		{
		case 0:
		case 1:
			// Resume, option, give-up and return-to-main are tested in that order, and the first
			// hit ends the press with -2.
			if (ProcessTouch_gamingmenu_resume_dn()) return -2;
			if (ProcessTouch_gamingmenu_option_dn()) return -2;
			if (ProcessTouch_gamingmenu_giveup_dn()) return -2;
			if (ProcessTouch_gamingmenu_returntothemain_dn()) return -2;

			break;
		case 2:
			// A release over no button falls through to -1. Only the option release calls csound,
			// in ProcessTouch_gamingmenu_option_up.
			if (ProcessTouch_gamingmenu_resume_up()) return 9;
			if (ProcessTouch_gamingmenu_option_up()) return 10;
			if (ProcessTouch_gamingmenu_giveup_up()) return 11;
			if (ProcessTouch_gamingmenu_returntothemain_up()) return 12;

			break;
		
		default:
			break;
		}

		return -1;
	}

	void Start_m()
	{
		// game_pan_v.z comes from c.bg_pausepan_z, and every z offset in UI_create is taken from
		// it.
		game_pan_v.x = c.bg_start_x;
		game_pan_v.y = c.bg_start_y;
		game_pan_v.z = c.bg_pausepan_z;
	}
}

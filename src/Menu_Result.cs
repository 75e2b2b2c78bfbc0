/*
 * Builds the game result screen and handles its OK button. UI_create spawns sprites from one
 * prefab into fixed slots: panel, hero form, win/lose, two gauges and the OK button. When a
 * survival or time-attack record flag is set, it also adds a record sprite, two medals and the
 * grade sprite for each flagged mode. ProcessTouch_result_menu tests only the OK button and
 * returns 2 when a touch is released over it.
 */
using UnityEngine;

public class Menu_Result : Menu_Base
{
	/// <summary>
	/// Slots that UI_create never fills, such as the title, time grade and combo grade slots, stay
	/// null. Code indexing menu_sp must only use slots created for this result.
	/// </summary>
	private const int C_GAME_MENU_MAX = 15;
	
	private const int	C_GM_RESULT_PAN_I = 0;
	private const int	C_GM_RESULT_WIN_LOSE_I = 1;
	private const int	C_GM_RESULT_ST_TITLE_I = 2;
	private const int	C_GM_RESULT_GUAGE_EXP_I = 3;
	private const int	C_GM_RESULT_GUAGE_KILLED_I = 4;
	private const int	C_GM_RESULT_HERO_FORM_I = 5;
	private const int	C_GM_RESULT_RECORD_I = 6;
	private const int	C_GM_RESULT_MEDAL_I = 7;
	private const int	C_GM_RESULT_GRADE_SERVIVE_I = 8;
	private const int	C_GM_RESULT_GRADE_TIME_I = 9;
	private const int	C_GM_RESULT_GRADE_SCORE_I = 10;
	private const int	C_GM_RESULT_GRADE_COMBO_I = 11;
	
	private const int	C_GM_RESULT_BTN_OK = 12;
	private const int	C_GM_RESULT_MEDAL_TIME_I = 13;
	
	GameObject[] menu_obj = new GameObject[C_GAME_MENU_MAX];
	SpriteAni_UI_result[] menu_sp = new SpriteAni_UI_result[C_GAME_MENU_MAX];
	
	/// <summary>
	/// Places each sprite at this component's own transform, then overrides only its z.
	/// </summary>
	void Menu_create(int i, int ui_state_n, float z)
	{
		menu_obj[i] = (GameObject) Instantiate(Resources.Load("Objects/_game/game_ui3"),
										this.transform.position, this.transform.rotation);
		menu_obj[i].AddComponent<SpriteAni_UI_result>();
		menu_obj[i].transform.position = c.SetVector3_z(menu_obj[i].transform.position, z);
		menu_sp[i] = (SpriteAni_UI_result)menu_obj[i].GetComponent("SpriteAni_UI_result");
		menu_sp[i].ani_state = ui_state_n;
	}
	public void UI_create(Transform tr)
	{
		Start_m();
		
		Menu_create(C_GM_RESULT_PAN_I,	2,	(game_pan_v.z - 10));
		
		Menu_create(C_GM_RESULT_HERO_FORM_I,	7,	(game_pan_v.z - 14));
		
		// Hero form and win/lose both show variant 0 when c.last_win_i is 1, and variant 1 for any
		// other value, e.g. 0 or 2 both give 1.
		menu_sp[C_GM_RESULT_HERO_FORM_I].ani_i_will = c.last_win_i == 1 ? 0 : 1;
		
		Menu_create(C_GM_RESULT_WIN_LOSE_I,	3,	(game_pan_v.z - 16));
		menu_sp[C_GM_RESULT_WIN_LOSE_I].ani_i_will = c.last_win_i == 1 ? 0 : 1;
		
		Menu_create(C_GM_RESULT_GUAGE_EXP_I,	5,	(game_pan_v.z - 12));
		Menu_create(C_GM_RESULT_GUAGE_KILLED_I,	6,	(game_pan_v.z - 12));
		
		// The record sprite and both medals appear if either mode set a record. Each grade sprite
		// needs its own mode's flag, and the time-attack grade goes into the score slot with state
		// 14.
		if(c.new_record_b[c.C_SURVIVAL_I] || c.new_record_b[c.C_TIMEATTACK_I])
		{
			Menu_create(C_GM_RESULT_RECORD_I,	8,	(game_pan_v.z - 14));
            // Two medals fill slots 7 and 13, with states 9 and 10 and depths one unit apart.
            for (int i = 0; i < 2; i++)
			{
				Menu_create((i == 0) ? C_GM_RESULT_MEDAL_I : C_GM_RESULT_MEDAL_TIME_I, 9 + i, (game_pan_v.z - 16) + i);
			}

            if (c.new_record_b[c.C_SURVIVAL_I])
			{
				Menu_create(C_GM_RESULT_GRADE_SERVIVE_I,	12,	(game_pan_v.z - 18));
			}

            if (c.new_record_b[c.C_TIMEATTACK_I])
			{
				Menu_create(C_GM_RESULT_GRADE_SCORE_I,	14, (game_pan_v.z - 18));
			}
		}
		
		// Only the OK button negates its depth expression. With a pan z of 30, the panel sits at
		// 20 but the button at -14, on the other side of z 0 from the rest.
		Menu_create(C_GM_RESULT_BTN_OK,	16,	-(game_pan_v.z - 16));
	}
	
	bool ProcessTouch_result_valid()
	{
		// There is no active check here; only the OK sprite's hit_r decides, and that slot is
		// created on every UI_create path.
		return c.IsValidPointRect(last_mp.x, last_mp.y, menu_sp[C_GM_RESULT_BTN_OK].hit_r);
	}
	bool ProcessTouch_result_ok_dn()
	{
		if(ProcessTouch_result_valid())
		{
			menu_sp[C_GM_RESULT_BTN_OK].SetZ_Is(true);
			return true;
		}
		return false;
	}
	bool ProcessTouch_result_ok_up()
	{
		if(ProcessTouch_result_valid())
		{
			menu_sp[C_GM_RESULT_BTN_OK].SetZ_Is(true);
			return true;
		}
		return false;
	}
	
	public int ProcessTouch_result_menu(Vector3 v, int mtouch_n)
	{
		last_mp = v;
		touch_n = mtouch_n;
		
		// OK is switched off first and turned back on only when this touch hits it, so its state
		// reflects the current touch alone.
		menu_sp[C_GM_RESULT_BTN_OK].SetZ_Is(false);
		
		switch(touch_n)
		{
			case 0:
			case 1:
				if(ProcessTouch_result_ok_dn()) return -2;	// result_begin_btn add
				break;
			case 2:
				if(ProcessTouch_result_ok_up()) return 2;	// result_begin_btn add
				break;
		}
		
		// 반응 없음
		return -1;
	}
	void	Start_m()
	{
		// The result panel's base depth is six units below c.bg_gamepan_z, and every offset in
		// UI_create is taken from it.
		game_pan_v = new Vector3(c.bg_start_x,  c.bg_start_y, c.bg_gamepan_z-6);
	}
	
}

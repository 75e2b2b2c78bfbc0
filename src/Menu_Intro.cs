/*
 * Plays an intro as five picture frames, each with a text sprite, revealed one after another.
 * UI_create loads intro1–intro5 and intro_txt from the asset bundle, stacks them in z and hides
 * them. UI_Update moves bg_i on when the current text reports done or a skip has set
 * bg_next_btn_b, then shows frames 0..bg_i. ProcessTouch accepts a release as a skip only after
 * more than one second of accumulated time since the last accepted skip.
 */
using UnityEngine;

public class Menu_Intro : Menu_Base
{
	const int C_OBJ_MAX = 5;
	const int C_STORY_1_I = 0;
	const int C_STORY_2_I = 1;
	const int C_STORY_3_I = 2;
	const int C_STORY_4_I = 3;
	const int C_STORY_5_I = 4;
	public const int C_INTRO_R_SKIP = 4;
	const float c_touch_disable_delay_skip_f = 1.0f;

	GameObject[] obj = new GameObject[C_OBJ_MAX];
	SpriteAni_Intro[] sp = new SpriteAni_Intro[C_OBJ_MAX];

	GameObject[] txt_obj = new GameObject[C_OBJ_MAX];
	SpriteAni_Intro_txt[] txt_sp = new SpriteAni_Intro_txt[C_OBJ_MAX];

	public int cur_snd_i = -1;

	bool created_b;
	/// <summary>
	/// bg_i is the index of the newest shown frame. It keeps rising past 4, the last valid index.
	/// </summary>
	int bg_i;

	bool bg_next_btn_b;
	float touch_disable_delay_f;

	void UI_create(string s, int i, int ui_state_n, float z)
	{
		obj[i] = Instantiate(c.AssetBundle_Load("Objects/_intro/", s), _trans.position, _trans.rotation) as GameObject;
		obj[i].AddComponent<SpriteAni_Intro>();
		obj[i].transform.position = c.SetVector3_z(obj[i].transform.position, z);

		sp[i] = obj[i].GetComponent<SpriteAni_Intro>();
		sp[i].ani_state = ui_state_n;
	}

	void UI_create_txt(int i, int ui_state_n, float z)
	{
		txt_obj[i] = Instantiate(c.AssetBundle_Load("Objects/_intro/", "intro_txt"), _trans.position, _trans.rotation) as GameObject;
		txt_obj[i].AddComponent<SpriteAni_Intro_txt>();
		txt_obj[i].transform.position = c.SetVector3_z(txt_obj[i].transform.position, z);

		txt_sp[i] = txt_obj[i].GetComponent<SpriteAni_Intro_txt>();
		txt_sp[i].ani_i = ui_state_n;
	}

	public void UI_create(Transform tr)
	{
		this._trans = tr;

		Start_m();

		for (int i = 0; i < C_OBJ_MAX; ++i)
		{
			// Frame i sits at game_pan_v.z - 50 - 2i, and its text one unit lower. For i = 2 that
			// is z - 54 and z - 55, so each text lies just past its frame.
			UI_create("intro"+(i+1), C_STORY_1_I+i, i, game_pan_v.z-50.0f-i*2);
			UI_create_txt(C_STORY_1_I+i, i, game_pan_v.z-51.0f-i*2);
		}

		// created_b is set first because UI_active returns early while it is false.
		created_b = true;
		UI_active(false);
	}

	public void UI_active(bool active_b)
	{
		if (created_b == false)
			return;

		for (int i = 0; i < C_OBJ_MAX; ++i)
		{
			sp[i].SetZ_Is(active_b);
			txt_sp[i].SetZ_Is(active_b);
		}
	}

	public void UI_active_view(int n)
	{
		for (int i = 0; i < C_OBJ_MAX; ++i)
		{
			// Shows frames 0..n and hides the rest; n = 2 shows frames 0, 1 and 2.
			bool b = (i <= n) ? true : false;
			sp[i].SetZ_Is(b);
			txt_sp[i].SetZ_Is(b);
		}
	}

	public void UI_active_hide_prev_frames()
	{
		// The bound is 4, so frames 0–3 are hidden and the fifth frame stays.
		for (int i = 0; i < -1+C_OBJ_MAX; ++i)
		{
			sp[i].SetZ_Is(false);
			txt_sp[i].SetZ_Is(false);
		}
	}

	public void UI_active_view()
	{
		this.UI_active_view(bg_i);
	}

	public void UI_active_view_first()
	{
		bg_i = 0;
		this.UI_active_view(bg_i);
	}

	bool ProcessTouch_skip_up()
	{
		if (touch_disable_delay_f > c_touch_disable_delay_skip_f)
		{
			// Resetting the timer means each further skip needs another second to build up.
			touch_disable_delay_f = 0;
			bg_next_btn_b = true;
			return true;
		}
		return false;
	}

	//처음 animation 이 다 나온경우 true
	public bool Is_All_Displayed()
	{
		// True only once bg_i has reached index 4 and the fifth frame reports its last frame done.
		if (bg_i >= C_OBJ_MAX-1 && sp[C_STORY_5_I].Is_done_last_frame_for_call_title())
		{
			return true;
		}
		return false;
	}

	public void UI_Update()
	{
		if (bg_next_btn_b == false && txt_sp[(int)c.MaxL(bg_i, (C_OBJ_MAX-1))].Is_Done_Displayed() == true)
		{
			bg_next_btn_b = true;
		}
		if (bg_next_btn_b)
		{
			// Clearing the flag below makes each trigger advance exactly one frame. The view stops
			// changing once bg_i passes 4.
			++bg_i;
			if (bg_i <= C_OBJ_MAX-1)
				UI_active_view(bg_i);
			bg_next_btn_b = false;
		}
		if (sp[C_STORY_5_I].Is_done_last_frame_for_call_hide_prev_frames())
		{
			UI_active_hide_prev_frames();
		}
	}

	// return: -1 is do nothing.
	public int ProcessTouch(Vector3 v, int mtouch_n)
	{
		touch_n = mtouch_n;

		// The timer only grows while ProcessTouch is being called, not in UI_Update.
		touch_disable_delay_f += Time.deltaTime;

		switch(touch_n)
		{
			case 2:
				if (ProcessTouch_skip_up())
				{
					// Skip returns 4 (C_INTRO_R_SKIP), on which Main_WorldMap ends the intro
					// and goes to the title.
					bg_next_btn_b = true;
					csound.Sound_effect_set_popup_skip();
					return C_INTRO_R_SKIP;
				}
				break;
			
			default:
				break;
		}
		return -1;
	}

	void Start_m()
	{
		// Uses the game-pan z, whereas the other menus use the pause-pan z.
		game_pan_v.x = c.bg_start_x;
		game_pan_v.y = c.bg_start_y;
		game_pan_v.z = c.bg_gamepan_z;
	}
}

/*
 * Builds and runs a purchase popup: a background, buy and cancel buttons, and four selectable
 * price rows, each with a dot sprite. UI_create must run first, because UI_active and ProcessTouch
 * index the sprites it creates. ProcessTouch stores the touch point and phase and resets
 * highlights. It then tests the point against each sprite's hit_r through c.IsValidPointRect:
 * presses only highlight, and releases pick a row or return 24 for buy and 25 for cancel.
 */
using UnityEngine;

public class Menu_InApp : Menu_Base
{
	/// <summary>
	/// Four rows fill slots 2–5 (row backgrounds) and 6–9 (dots). With buy at 0 and cancel at 1,
	/// that uses all ten slots of ui7_obj and ui7_sp.
	/// </summary>
	const int row_cnt = 4;

	const int C_UI7_OBJ_MAX = 10;
	const int C_UI7_BUY_I = 0;
	const int C_UI7_CANCEL_I = 1;
	const int C_UI7_ROW_BG_ON_I = 2;
	const int C_UI7_DOT_I = 6;
	/// <summary>
	/// ProcessTouch returns the literals 24 and 25, which equal these two constants, so a change
	/// here has to be matched there.
	/// </summary>
	public const int C_INAPP_CALL_ALLBUY_I = 24;
	public const int C_INAPP_CALL_GOTO_MAP_I = 25;

	GameObject bg_obj;
	SpriteAni_UI7_bg bg_sp;

	public int row_selected_i;
	/// <summary>
	/// One entry per row, read as {gold, us_dollar_1, us_dollar_2}. Row i reads gold_price[i], so
	/// at least row_cnt entries are needed; row 1, for example, gets 15000, 3 and 99.
	/// </summary>
	public uint[][] gold_price = new uint[][]{
		new uint[]{ 2500, 0, 99 },
		new uint[]{ 15000, 3, 99 },
		new uint[]{ 35000, 9, 99 },
		new uint[]{ 90000, 19, 99 }
	};

	GameObject[] ui7_obj = new GameObject[C_UI7_OBJ_MAX];
	SpriteAni_UI7[] ui7_sp = new SpriteAni_UI7[C_UI7_OBJ_MAX];

	void UI7_create(int i, int ui_state_n, float z)
	{
		ui7_obj[i] = Instantiate(Resources.Load("Objects/_menu/menu_ui7"),
		                         c.SetVector3_z(this.transform.position, z),
		                         this.transform.rotation) as GameObject;

		ui7_sp[i] = ui7_obj[i].GetComponent<SpriteAni_UI7>();
		ui7_sp[i].ani_state = ui_state_n;
	}

	public void UI_create(Transform tr)
	{
		this._trans = tr;

		Start_m();

		// The background sits at -(c.bg_pausepan_z - 10), row backgrounds at offset 12, and
		// buttons and dots at offset 14, so the layers are 2 and 4 units apart in z.
		bg_obj = Instantiate(Resources.Load("Objects/_menu/menu_ui7_bg"),
		                     c.SetVector3_z(tr.position, -(c.bg_pausepan_z - 10f)),
		                     this.transform.rotation) as GameObject;
		bg_sp = bg_obj.GetComponent<SpriteAni_UI7_bg>();

		UI7_create(C_UI7_BUY_I, 1, -(c.bg_pausepan_z - 14));
		UI7_create(C_UI7_CANCEL_I, 2, -(c.bg_pausepan_z - 14));
		for (int i = 0; i < row_cnt; ++i)
		{
			UI7_create(C_UI7_DOT_I+i, 5, -(c.bg_pausepan_z - 14));
			ui7_sp[C_UI7_DOT_I+i].ResetToXY_Dot(i);

			UI7_create(C_UI7_ROW_BG_ON_I+i, 4, -(c.bg_pausepan_z - 12));
			ui7_sp[C_UI7_ROW_BG_ON_I + i].ResetToXY_RowOn(i);
			ui7_sp[C_UI7_ROW_BG_ON_I + i].ani_i = 1;
			ui7_sp[C_UI7_ROW_BG_ON_I + i].num_pos_i = i;
			ui7_sp[C_UI7_ROW_BG_ON_I + i].gold = gold_price[i][0];
			ui7_sp[C_UI7_ROW_BG_ON_I + i].us_dollar_1 = gold_price[i][1];
			ui7_sp[C_UI7_ROW_BG_ON_I + i].us_dollar_2 = gold_price[i][2];

		}
	}

	public void UI_active(bool active_b)
	{
		Post_active(active_b);
	}

	void Post_active(bool b)
	{
		// Row backgrounds use SetZ_Is_without_active rather than SetZ_Is; when hiding, each row
		// also gets num_view_b false and Score_hide.
		bg_sp.SetZ_Is(b);
		ui7_sp[C_UI7_ROW_BG_ON_I].SetZ_Is_without_active(b);
		ui7_sp[C_UI7_BUY_I].SetZ_Is(b);
		ui7_sp[C_UI7_CANCEL_I].SetZ_Is(b);
		for (int i = 0; i < row_cnt; ++i)
		{
			ui7_sp[C_UI7_DOT_I + i].SetZ_Is(b);
			ui7_sp[C_UI7_ROW_BG_ON_I + i].SetZ_Is_without_active(b);
			ui7_sp[C_UI7_ROW_BG_ON_I + i].num_view_b = b;
			if (!b)
			{
				ui7_sp[C_UI7_ROW_BG_ON_I + i].Score_hide();
			}
		}
	}

	bool ProcessTouch_Buy_IsValid()
	{
		// These tests read last_mp, so they only reflect the current touch after ProcessTouch has
		// stored it.
		return c.IsValidPointRect(last_mp.x, last_mp.y, ui7_sp[C_UI7_BUY_I].hit_r) ? true : false;
	}

	bool ProcessTouch_Cancel_IsValid()
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, ui7_sp[C_UI7_CANCEL_I].hit_r) ? true : false;
	}

	bool ProcessTouch_RowBg_IsValid(int i)
	{
		return c.IsValidPointRect(last_mp.x, last_mp.y, ui7_sp[C_UI7_ROW_BG_ON_I + i].hit_r) ? true : false;
	}

	bool ProcessTouch_Buy_dn()
	{
		if (ProcessTouch_Buy_IsValid())
		{
			ui7_sp[C_UI7_BUY_I].SetZ_Is(true);
			return true;
		}
		return false;
	}

	bool ProcessTouch_Cancel_dn()
	{
		if (ProcessTouch_Cancel_IsValid())
		{
			ui7_sp[C_UI7_CANCEL_I].SetZ_Is(true);
			return true;
		}
		return false;
	}

	bool ProcessTouch_RowBg_dn()
	{
		// Rows are tried from 0 to 3 and the first hit wins, so overlapping rectangles favour the
		// lower row.
		for(int i = 0; i < row_cnt; ++i)
		{
			if (ProcessTouch_RowBg_IsValid(i))
			{
				ui7_sp[C_UI7_ROW_BG_ON_I + i].SetZ_Is_without_active(true);
				return true;
			}
		}
		return false;
	}

	bool ProcessTouch_Buy_up()
	{
		if (ProcessTouch_Buy_IsValid())
		{
			csound.Sound_effect_set_popup_yes();
			return true;
		}
		return false;
	}

	bool ProcessTouch_Cancel_up()
	{
		if (ProcessTouch_Cancel_IsValid())
		{
			csound.Sound_effect_set_popup_no();
			return true;
		}
		return false;
	}

	bool ProcessTouch_RowBg_up()
	{
		for(int i = 0; i < row_cnt; ++i)
		{
			if (ProcessTouch_RowBg_IsValid(i))
			{
				csound.Sound_effect_set_popup_click();
				// ProcessTouch keeps the recorded row lit on every later call.
				row_selected_i = i;
				return true;
			}
		}
		return false;
	}

	public int ProcessTouch(Vector3 v, int mtouch_n)
	{
		last_mp = v;
		touch_n = mtouch_n;

		// Each call clears the button highlights and lights only row_selected_i, so a press
		// highlight lasts only until the next touch event.
		ui7_sp[C_UI7_BUY_I].SetZ_Is(false);
		ui7_sp[C_UI7_CANCEL_I].SetZ_Is(false);
		for (int i = 0; i < row_cnt; ++i)
		{
			ui7_sp[C_UI7_ROW_BG_ON_I + i].SetZ_Is_without_active((i == row_selected_i) ? true : false);
		}

		switch(touch_n)
		{
		case 0:
		case 1:
			if (ProcessTouch_Buy_dn()) return -2;
			if (ProcessTouch_Cancel_dn()) return -2;
			// Rows react to press phase 1 only; phase 0 can still highlight buy or cancel.
			if (touch_n == 1 && ProcessTouch_RowBg_dn()) return -2;
			break;
		case 2:
			// Buy is tested before cancel and before the rows, so the earlier check decides where
			// rectangles overlap. A hit press or a row release returns -2, and a miss returns -1.
			if (ProcessTouch_Buy_up()) return 24;
			if (ProcessTouch_Cancel_up()) return 25;
			if (ProcessTouch_RowBg_up()) return -2;
			break;
	
		default:
			break;
		}
		return -1;
	}

	void Start_m()
	{
		// game_pan_v is filled here, but the sprite z values above read c.bg_pausepan_z directly.
		game_pan_v.x = c.bg_start_x;
		game_pan_v.y = c.bg_start_y;
		game_pan_v.z = c.bg_pausepan_z;
	}
}

/*
 * Runs a general notice popup that shows one message with either yes and no buttons or a single OK
 * button. UI_create spawns four sprites from one prefab into the background, yes, no and OK slots.
 * The SetTxt_ helpers choose the message by writing an index into the background sprite's
 * txt_i_will, and UI_active_yesno or UI_active_ok then shows the matching button set. ProcessTouch
 * hit-tests touches and reports the button released over.
 */
using UnityEngine;

public class Menu_Popup_General : Menu_Base
{
	private const int C_OBJ_MAX = 4;
	private const int C_BG_I = 0;
	private const int C_YES_I = 1;
	private const int C_NO_I = 2;
	private const int C_OK_I = 3;
	public const int C_POPUP_YES_I = 0;
	public const int C_POPUP_NO_I = 1;
	public const int C_POPUP_OK_I = 2;
	
	/// <summary>
	/// These are message indices that SetTxt_m hands to the background sprite through txt_i_will.
	/// </summary>
	private const int C_POPUP_NOTICE_BATTLE = 0;
	private const int C_POPUP_NOTICE_UPGRADE = 1;
	private const int C_POPUP_NOTICE_NO_GOLD = 2;
	private const int C_POPUP_NOTICE_BATTLE_FIRST = 3;
	private const int C_POPUP_NOTICE_SERVER_DISCONNECTED = 4;
	private const int C_POPUP_NOTICE_GIVEUP = 5;
	private const int C_POPUP_NOTICE_POST_UPGRADE_CONFIRM = 6;
	private const int C_POPUP_NOTICE_POST_ALEADY_FULL_UPGRADED = 7;
	private const int C_POPUP_NOTICE_TAX = 8;
	private const int C_POPUP_NOTICE_WAIT = 9;
	private const int C_POPUP_NOTICE_FULL_DOWNLOAD = 10;
	private const int C_POPUP_NOTICE_FULL_UPGRADE = 11;

    private const int C_POPUP_NOTICE_CANT_BILL = 12;
	// 잔고부족시 게임 시작불가알림
	
	GameObject[] obj = new GameObject[C_OBJ_MAX];
	SpriteAni_UI_Popup_general2[] sp = new SpriteAni_UI_Popup_general2[C_OBJ_MAX];
	
	/// <summary>
	/// Only the background sprite carries text. SetTxt_m is public, so callers can pass an index
	/// directly as well as through the named helpers.
	/// </summary>
	public void SetTxt_m(int n) {sp[0].txt_i_will = n;}
	public void SetTxt_battle_guide() {SetTxt_m(C_POPUP_NOTICE_BATTLE_FIRST);}
	public void SetTxt_upgrade_notice() {SetTxt_m(C_POPUP_NOTICE_UPGRADE);}
	public void SetTxt_nogold_notice() {SetTxt_m(C_POPUP_NOTICE_NO_GOLD);}
	public void SetTxt_notice_server_disconnected() {SetTxt_m(C_POPUP_NOTICE_SERVER_DISCONNECTED);}
	public void SetTxt_notice_giveup() {SetTxt_m(C_POPUP_NOTICE_GIVEUP);}
	public void SetTxt_notice_post_upgrade_confirm() {SetTxt_m(C_POPUP_NOTICE_POST_UPGRADE_CONFIRM);}
	public void SetTxt_post_aleady_fullupgraded() {SetTxt_m(C_POPUP_NOTICE_POST_ALEADY_FULL_UPGRADED);}
	public void SetTxt_tax() {SetTxt_m(C_POPUP_NOTICE_TAX);}
	
	void Create(int i, int ui_state_n, float z)
	{
		obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_menu/menu_ui6"), _trans.position, _trans.rotation);
		obj[i].transform.position = c.SetVector3_z(obj[i].transform.position, z);
		obj[i].AddComponent<SpriteAni_UI_Popup_general2>();
		sp[i] = (SpriteAni_UI_Popup_general2)obj[i].GetComponent("SpriteAni_UI_Popup_general2");
		sp[i].ani_state = ui_state_n;
	}
	
	public void UI_create(Transform tr)
	{
		_trans = tr;
		Start_m();
		// Creation follows the slot constants, so sp[i] matches C_BG_I through C_OK_I. The three
		// buttons share one depth, two units from the background.
		Create(C_BG_I, 0, -(game_pan_v.z - 10));
		Create(C_YES_I, 1, -(game_pan_v.z - 12));
		Create(C_NO_I, 2, -(game_pan_v.z - 12));
		Create(C_OK_I, 3, -(game_pan_v.z - 12));
	}
	public void UI_active_yesno(bool active_b)
	{
		// The background, its text, yes and no follow active_b, while OK is hidden in every case.
		// Passing false therefore hides the whole popup.
		sp[0].SetZ_Is(active_b);
		sp[0].TXT_active(active_b);
		sp[1].SetZ_Is(active_b);
		sp[2].SetZ_Is(active_b);
		sp[3].SetZ_Is(false);
	}
	public void UI_active_ok(bool active_b)
	{
		// This mirrors UI_active_yesno with OK as the only button, and it always hides yes and no.
		sp[0].SetZ_Is(active_b);
		sp[0].TXT_active(active_b);
		sp[1].SetZ_Is(false);
		sp[2].SetZ_Is(false);
		sp[3].SetZ_Is(active_b);
	}
	
	bool ProcessTouch_yes_valid()
	{
		return obj[C_YES_I].active && c.IsValidPointRect(last_mp.x, last_mp.y, sp[C_YES_I].hit_r);
	}
	bool ProcessTouch_yes_dn()
	{
		if(ProcessTouch_yes_valid())
		{
			// A press sets the touched button's ani_i back to 0. Nothing is reset at the start of
			// ProcessTouch, so the value persists between touches.
			sp[C_YES_I].ani_i = 0;
			return true;
		}
		return false;
	}
	bool ProcessTouch_yes_up()
	{
		if(ProcessTouch_yes_valid())
		{
			return true;
		}
		return false;
	}
	bool ProcessTouch_no_valid()
	{
		return obj[C_NO_I].active && c.IsValidPointRect(last_mp.x, last_mp.y, sp[C_NO_I].hit_r);
	}
	bool ProcessTouch_no_dn()
	{
		if(ProcessTouch_no_valid())
		{
			sp[C_NO_I].ani_i = 0;
			return true;
		}
		return false;
	}
	bool ProcessTouch_no_up()
	{
		if(ProcessTouch_no_valid())
		{
			return true;
		}
		return false;
	}
	bool ProcessTouch_ok_valid()
	{
		// OK uses the same test of active object plus last touch point inside hit_r.
		return obj[C_OK_I].active && c.IsValidPointRect(last_mp.x, last_mp.y, sp[C_OK_I].hit_r);
	}
	bool ProcessTouch_ok_dn()
	{
		if(ProcessTouch_ok_valid())
		{
			sp[C_OK_I].ani_i = 0;
			return true;
		}
		return false;
	}
	bool ProcessTouch_ok_up()
	{
		if(ProcessTouch_ok_valid())
		{
			return true;
		}
		return false;
	}
	
	// 리턴값: 선택 처리(-2 : 터치처리 중(move, dn)(refresh 처리x), -1: 선택 없음, 0:ok, 1:cancel, 2:)
	public int ProcessTouch(Vector3 v, int mtouch_n)
	{
		last_mp = v;
		touch_n = mtouch_n;
		
		// Buttons are tested in the order yes, no, OK. A press over one returns -2, and a release
		// returns C_POPUP_YES_I, C_POPUP_NO_I or C_POPUP_OK_I (0, 1 or 2).
		switch(touch_n)
		{
			case 0:
			case 1:
				if(ProcessTouch_yes_dn()) return -2;
				if(ProcessTouch_no_dn()) return -2;
				if(ProcessTouch_ok_dn()) return -2;
				break;
			case 2:
				if(ProcessTouch_yes_up()) return C_POPUP_YES_I;
				if(ProcessTouch_no_up()) return C_POPUP_NO_I;
				if(ProcessTouch_ok_up()) return C_POPUP_OK_I;
				break;
		}
		
		// 반응 없음
		return -1;
	}
	
	void	Start_m()
	{
		// This uses the same c.bg_pausepan_z and offsets as the battle popup, so the two derive
		// their depths identically.
		game_pan_v = new Vector3(c.bg_start_x,  c.bg_start_y, c.bg_pausepan_z);
	}
}

/*
 * Runs a yes/no popup. UI_create spawns a background, two button sprites and a glow sprite,
 * UI_active shows or hides them, and ProcessTouch hit-tests touches against the two buttons.
 * Start_m sets game_pan_v inside UI_create, and every sprite depth comes from its z, so UI_create
 * must run before the other calls.
 */
using UnityEngine;

public class Menu_Popup_Battle : Menu_Base
{
	private const int C_OBJ_MAX = 3;
	private const int C_BG_I = 0;
	private const int C_YES_I = 1;
	private const int C_NO_I = 2;
	public const int C_POPUP_YES_I = 0;
	public const int C_POPUP_NO_I = 1;
	
	private const int C_OBJ2_MAX = 1;
	private const int	C_GROW_I = 0;
	
	GameObject[] obj = new GameObject[C_OBJ_MAX];
	SpriteAni_UI_Popup_Battle[] sp = new SpriteAni_UI_Popup_Battle[C_OBJ_MAX];
	
	GameObject[] grow_obj = new GameObject[C_OBJ2_MAX];
	SpriteAni_UI_Popup_Battle_grow[] grow_sp = new SpriteAni_UI_Popup_Battle_grow[C_OBJ2_MAX];
	
	/// <summary>
	/// Spawns the shared prefab at _trans and changes only its z. It then attaches an animator
	/// whose ani_state picks which popup part this instance draws, and reads that animator back
	/// into sp[i] so it can be reached by index.
	/// </summary>
	void obj_create(int i, int ui_state_n, float z)
	{
        obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_menu/menu_ui5"), _trans.position, _trans.rotation);
		obj[i].transform.position = c.SetVector3_z(obj[i].transform.position, z);
		obj[i].AddComponent<SpriteAni_UI_Popup_Battle>();
		sp[i] = (SpriteAni_UI_Popup_Battle)obj[i].GetComponent("SpriteAni_UI_Popup_Battle");
		sp[i].ani_state = ui_state_n;
	}
	
	void obj_grow_create(int i, int ui_state_n, float z)
	{
		grow_obj[i] = (GameObject)Instantiate(Resources.Load("Objects/_menu/menu_ui5_grow"), _trans.position, _trans.rotation);
		grow_obj[i].transform.position = c.SetVector3_z(grow_obj[i].transform.position, z);
		grow_obj[i].AddComponent<SpriteAni_UI_Popup_Battle_grow>();
		grow_sp[i] = (SpriteAni_UI_Popup_Battle_grow)grow_obj[i].GetComponent("SpriteAni_UI_Popup_Battle_grow");
		grow_sp[i].ani_state = ui_state_n;
	}
	
	public void UI_create(Transform tr)
	{
		_trans = tr;
		Start_m();
		// Depths are offsets from game_pan_v.z: with a pan z of 20, the background lands at -10
		// and the buttons and glow at -8, two units from the background.
		obj_create(0, 0, -(game_pan_v.z - 10));
		obj_create(1, 1, -(game_pan_v.z - 12));
		obj_create(2, 2, -(game_pan_v.z - 12));		
		obj_grow_create(0, 0, -(game_pan_v.z - 12));
	}
	public void UI_active(bool active_b)
	{
		sp[0].SetZ_Is(active_b);
		sp[1].SetZ_Is(active_b);
		sp[2].SetZ_Is(active_b);
		// Opening the popup puts both buttons back into their hidden state, so neither looks
		// pressed when it appears.
		if(active_b)
		{
			sp[1].SetZ_hide();
			sp[2].SetZ_hide();
		}
		
		grow_sp[0].SetZ_Is(active_b);
	}
	
	/// <summary>
	/// A hit counts only while the yes object is active and the last touch point lies inside its
	/// sprite's hit_r. The no button uses the same test.
	/// </summary>
	bool ProcessTouch_yes_valid()
	{
		return obj[C_YES_I].active && c.IsValidPointRect(last_mp.x, last_mp.y, sp[C_YES_I].hit_r);
	}
	bool ProcessTouch_yes_dn()
	{
		if(ProcessTouch_yes_valid())
		{
			sp[C_YES_I].SetZ_view();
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
			sp[C_NO_I].SetZ_view();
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
	
	// 리턴값: 선택 처리(-2 : 터치처리 중(move, dn)(refresh 처리x), -1: 선택 없음, 0:ok, 1:cancel)
	public int ProcessTouch(Vector3 v, int mtouch_n)
	{
		last_mp = v;
		touch_n = mtouch_n;
		
		// Both highlights are cleared on every call, so a button stays lit only while down or move
		// touches keep landing on it.
		sp[C_YES_I].SetZ_hide();
		sp[C_NO_I].SetZ_hide();
		
		switch(touch_n)
		{
			case 0:
			case 1:
				// Yes is tested before no, so yes wins where the two hit rectangles overlap.
				if(ProcessTouch_yes_dn()) return -2;
				if(ProcessTouch_no_dn()) return -2;
				break;
			case 2:
				if(ProcessTouch_yes_up()) return C_POPUP_YES_I;
				if(ProcessTouch_no_up()) return C_POPUP_NO_I;
				break;
		}
		
		// 반응 없음
		return -1;
	}
	
	/// <summary>
	/// Only the z of this vector feeds the sprite depths in this class.
	/// </summary>
	void	Start_m()
	{
		game_pan_v = new Vector3(c.bg_start_x,  c.bg_start_y, c.bg_pausepan_z);
	}
}

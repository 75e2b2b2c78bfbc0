using UnityEngine;

/// <summary>
/// Back of a unit's hp bar, as wide as the unit's hp_width_f, above the unit's hp hotspot. It is
/// shown by SetViewCnt when the unit's hp changes and hides itself C_VIEW_TIME_F seconds after the
/// last change, or at once when display_bg_b is cleared; Main_Game then hides the bar too.
/// </summary>
public class SpriteAni_hp_bar_bg : SpriteAni {
	const float C_VIEW_TIME_F = 3.0f;
	
	/// <summary>
	/// Shown; cleared from outside to hide it.
	/// </summary>
	public bool display_bg_b;
	/// <summary>
	/// Sized by SetViewCnt, so it may be placed.
	/// </summary>
	public bool make_sp_b;
	
	float view_time_f;

	void Init() {
		move_scroll_b = false;
		increase_aniSW = false;
		
		ani_no = new int[][] {
			new int[] {0},		//0 our
			new int[] {1},		//1 mon
		};
		
		sp_img_width = 64;
		sp_img_height = 16;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,64,8,0,0},		//0 our
			new float[] {0,8,64,8,0,0},		//1 mon
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	
	/// <summary>
	/// Shows the back hp_width_f wide; a change of hp (last_damage not 0) shows it for
	/// C_VIEW_TIME_F seconds more.
	/// </summary>
	public void SetViewCnt(float hp_width_f, int last_damage, bool enemy_b) {
		ani_state = enemy_b ? 1 : 0;
		SpriteScale_x = hp_width_f / sp_frame[ani_no[ani_state][0]][_f_sp_w];
		c.SetCurTextureFrame_update(this);
		
		if (last_damage != 0) {
			view_time_f = C_VIEW_TIME_F;
		}
		display_bg_b = true;
		make_sp_b = true;
		gameObject.active = true;
	}
	
	/// <summary>
	/// Above the unit at its hp hotspot, just in front of it.
	/// </summary>
	public void SetPos(SpriteAni_mon sp) {
		Vector3 v = sp._trans.position;
		c.SetPosition(_trans, v.x + sp.hp_hotspot_x, v.y + sp.hp_hotspot_y, v.z - 2);
	}
	
	void Update () {
		// The time does not run out while the battle is paused.
		if (c.unit_pauseSW) {
			return;
		}
		
		view_time_f = c.Decrease(view_time_f, Time.deltaTime, 0);
		if (view_time_f <= 0) {
			display_bg_b = false;
		}
		
		if (!display_bg_b) {
			make_sp_b = false;
			gameObject.active = false;
		}
	}
}

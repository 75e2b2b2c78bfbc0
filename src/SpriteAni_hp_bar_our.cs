using UnityEngine;

/// <summary>
/// Hp bar of one of our units: mon_width (the unit's hp_width_f) at full hp, shorter as hp falls. Main_Game
/// places it left-aligned on its SpriteAni_hp_bar_bg.
/// </summary>
public class SpriteAni_hp_bar_our : SpriteAni {
	/// <summary>
	/// Sized by SetViewCnt, so it may be placed.
	/// </summary>
	public bool make_sp_b;
	/// <summary>
	/// Width at full hp.
	/// </summary>
	public float mon_width;

	void Init() {
		move_scroll_b = false;
		increase_aniSW = false;
		
		ani_no = new int[][] {
			new int[] {0},
		};
		
		sp_img_width = 64;
		sp_img_height = 16;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,64,8,0,0},
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	
	/// <summary>
	/// Width hp / hp_max of hp_width_f.
	/// </summary>
	public void SetViewCnt(float hp_width_f, float hp, float hp_max) {
		mon_width = hp_width_f;
		float rate_f = (hp_max > 0) ? Mathf.Clamp(hp / hp_max, 0, 1) : 0;
		SpriteScale_x = mon_width * rate_f / sp_frame[0][_f_sp_w];
		c.SetCurTextureFrame_update(this);
		
		make_sp_b = true;
		gameObject.active = true;
	}
	
	public void deactive_all() {
		make_sp_b = false;
		gameObject.active = false;
	}
}

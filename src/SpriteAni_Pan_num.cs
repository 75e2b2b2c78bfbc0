using UnityEngine;

/// <summary>
/// One digit of the creator point count: char_n 0..9 from a row of ten cells, below 0 nothing.
/// Placed by Main_Game; set each frame through Update_by_user, like cnum_ui.
/// </summary>
public class SpriteAni_Pan_num : SpriteAni {
	public int char_n;
	
	// 10 cells of 32x32 in one row.
	const int C_TIE_WIDTH_CNT = 10;
	const int C_TIE_HEIGHT_CNT = 1;
	const int C_TIE_WIDTH = 320;
	const int C_TIE_HEIGHT = 32;

	void Init() {
		move_scroll_b = false;
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	
	void Start () {
		Update_by_user(char_n);
	}
	
	public void Update_by_user(int mchar_n) {
		char_n = mchar_n;
		c.SetCurTextureFrame_FixUV(this, char_n, C_TIE_WIDTH_CNT, C_TIE_HEIGHT_CNT, C_TIE_WIDTH, C_TIE_HEIGHT);
	}
}

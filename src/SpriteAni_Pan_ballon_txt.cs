using UnityEngine;

/// <summary>
/// One letter of the word in the hero's text balloon: char_n 0..25 (a..z), drawn plain or, once
/// typed, in the typed style, at the scale Main_Game picks for the word's length. Placed by
/// Main_Game.
/// </summary>
public class SpriteAni_Pan_ballon_txt : SpriteAni {
	public int char_n;
	
	// 26 letters a row pair: rows 0-1 plain, rows 2-3 typed; cells of 32x32.
	const int C_ALPHABET_CNT = 26;
	const int C_TIE_WIDTH_CNT = 13;
	const int C_TIE_HEIGHT_CNT = 4;
	const int C_TIE_WIDTH = 416;
	const int C_TIE_HEIGHT = 128;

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
		Update_by_user(0, char_n, 1.0f);
		// Made behind (z 100) until the balloon shows the word.
		SetZ_Is_without_active(_trans.position.z <= 0.0f);
	}
	
	/// <summary>
	/// typed_n 1 draws the letter as typed; scale_f sizes the 32x32 cell.
	/// </summary>
	public void Update_by_user(int typed_n, int mchar_n, float scale_f) {
		SetZ_view();
		char_n = mchar_n;
		SpriteScale_x = scale_f;
		SpriteScale_y = scale_f;
		c.SetCurTextureFrame_FixUV(this, typed_n * C_ALPHABET_CNT + char_n, C_TIE_WIDTH_CNT, C_TIE_HEIGHT_CNT, C_TIE_WIDTH, C_TIE_HEIGHT);
	}
}

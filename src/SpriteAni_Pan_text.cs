using UnityEngine;

/// <summary>
/// The letter on a word pan: char_n 0..25 (a..z). Main_Game sets char_n (also when it shuffles
/// the pans) and the pan's x from the screen's left edge (ResetToX); y and z stay as it made them.
/// </summary>
public class SpriteAni_Pan_text : SpriteAni {
	public int char_n;
	
	// 26 letters in cells of 64x64, 13 a row.
	const int C_TIE_WIDTH_CNT = 13;
	const int C_TIE_HEIGHT_CNT = 2;
	const int C_TIE_WIDTH = 832;
	const int C_TIE_HEIGHT = 128;
	
	int char_n_bak = -1;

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
		Display_Alphabet();
	}
	
	/// <summary>
	/// Shows the letter char_n now.
	/// </summary>
	public void Display_Alphabet() {
		c.SetCurTextureFrame_FixUV(this, char_n, C_TIE_WIDTH_CNT, C_TIE_HEIGHT_CNT, C_TIE_WIDTH, C_TIE_HEIGHT);
		char_n_bak = char_n;
	}
	
	void Update () {
		c.CharPos_noscroll(_trans, distance_x);
		
		// The letter cell is only reset when char_n changes.
		if (char_n != char_n_bak) {
			Display_Alphabet();
		}
	}
}

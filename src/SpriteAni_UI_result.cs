using UnityEngine;

/// <summary>
/// Pieces of the battle's ready screen (states 0, 1) and of the result screen (2..16), shown as
/// menu sprites: x from the screen's centre, y from its bottom. Only the ready text (1) animates;
/// it plays once and Main_Game starts the battle at its last frame.
/// </summary>
public class SpriteAni_UI_result : SpriteAni {
	/// <summary>
	/// Frame to show for the pieces with a choice (3 win/lose, 7 hero form), set before Start.
	/// </summary>
	public int ani_i_will;
	
	const int C_READY_I = 1;
	const int C_WIN_LOSE_I = 3;
	const int C_HERO_FORM_I = 7;
	const int C_BTN_OK_I = 16;
	
	float[][] pos_xy;

	void Init() {
		move_scroll_b = false;
		repeatSW = false;
		increase_aniSW = false;
		
		ani_no = new int[][] {
			new int[] {0},			//0 ready_pan
			new int[] {1,2,3,4},	//1 ready (ready, 3, 2, go)
			new int[] {5},			//2 result_pan
			new int[] {6,7},		//3 win, lose
			new int[1],				//4
			new int[] {8},			//5 guage_exp
			new int[] {9},			//6 guage_killed
			new int[] {10,11},		//7 hero_form win, lose
			new int[] {12},			//8 new record
			new int[] {13},			//9 medal survival
			new int[] {14},			//10 medal time attack
			new int[1],				//11
			new int[] {15},			//12 grade survival
			new int[1],				//13
			new int[] {16},			//14 grade score
			new int[1],				//15
			new int[] {17},			//16 btn_ok
		};
		
		sp_img_width = 1024;
		sp_img_height = 1024;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {  0,  0,512,256,0,0},	//0 ready_pan
			new float[] {512,  0,256,128,0,0},	//1 ready
			new float[] {768,  0,256,128,0,0},	//2 3
			new float[] {512,128,256,128,0,0},	//3 2
			new float[] {768,128,256,128,0,0},	//4 go
			new float[] {  0,256,640,448,0,0},	//5 result_pan
			new float[] {640,256,256, 96,0,0},	//6 win
			new float[] {640,352,256, 96,0,0},	//7 lose
			new float[] {  0,704,256, 32,0,0},	//8 guage_exp
			new float[] {  0,736,256, 32,0,0},	//9 guage_killed
			new float[] {256,704,128,128,0,0},	//10 hero_form win
			new float[] {384,704,128,128,0,0},	//11 hero_form lose
			new float[] {512,704,256, 64,0,0},	//12 new record
			new float[] {768,704, 64, 64,0,0},	//13 medal survival
			new float[] {832,704, 64, 64,0,0},	//14 medal time attack
			new float[] {512,768,128, 64,0,0},	//15 grade survival
			new float[] {640,768,128, 64,0,0},	//16 grade score
			new float[] {768,768,160, 64,0,0},	//17 btn_ok
		};
		
		// Place of each state: x from the screen's centre, y from its bottom.
		pos_xy = new float[][] {
			new float[] {   0, 320},	//0 ready_pan
			new float[] {   0, 320},	//1 ready
			new float[] {   0, 320},	//2 result_pan
			new float[] {   0, 490},	//3 win, lose
			new float[] {   0, 320},	//4
			new float[] {-100, 360},	//5 guage_exp
			new float[] {-100, 310},	//6 guage_killed
			new float[] { 200, 340},	//7 hero_form
			new float[] {   0, 420},	//8 new record
			new float[] {-150, 220},	//9 medal survival
			new float[] { 150, 220},	//10 medal time attack
			new float[] {   0, 320},	//11
			new float[] {-150, 170},	//12 grade survival
			new float[] {   0, 320},	//13
			new float[] { 150, 170},	//14 grade score
			new float[] {   0, 320},	//15
			new float[] {   0, 130},	//16 btn_ok
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
		
		// Counts the row now, so IsLastAniFrame2 is false until the ready text has played even if
		// it is asked before Start.
		c.SP_AniState_reset(this);
	}
	
	void Start () {
		switch (ani_state) {
		case C_READY_I:
			// Four frames of half a second: the battle starts two seconds after the ready screen.
			FrameDelayTime = 0.5f;
			increase_aniSW = true;
			break;
		case C_BTN_OK_I:
			// Taller touch area for the ok button.
			hit_r_bojung_h = 30;
			hit_r_bojung_y = -15;
			break;
		}
		
		ResetToXY(pos_xy[ani_state][0], pos_xy[ani_state][1]);
		
		c.SP_Start_menu(this);
		
		switch (ani_state) {
		case C_WIN_LOSE_I:
		case C_HERO_FORM_I:
			ani_i = ani_i_will;
			break;
		}
	}
	
	void Update () {
		c.SP_Update_menu(this);
	}
}

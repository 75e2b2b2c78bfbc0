using UnityEngine;

/// <summary>
/// Title screen parts: 0 background, 1 and 2 the left and right foreground, 3..5 the play, help and
/// setting highlights (their hit_r is the button), 6 the copyright line.
/// </summary>
public class SpriteAni_Title_bg : SpriteAni {
	/// <summary>
	/// Place of each ani_state as x from the screen's centre, y from its bottom.
	/// </summary>
	int[][] pos = new int[][] {
		new int[]{   0, 320},     //0 bg
		new int[]{-330, 150},     //1 bg2 left
		new int[]{ 330, 150},     //2 bg2 right
		new int[]{   0, 190},     //3 play
		new int[]{-360,  70},     //4 help
		new int[]{ 360,  70},     //5 setting
		new int[]{   0,  16},     //6 copyright
	};

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = true;
		FrameDelayTime = 0.1f;

		// The highlights flash (first frame) and then stay lit (second frame).
		ani_no = new int[][] {
			new int[]{0},                 //0 bg
			new int[]{1},                 //1 bg2 left
			new int[]{2},                 //2 bg2 right
			new int[]{3,4},               //3 play ON
			new int[]{5,6},               //4 help ON
			new int[]{7,8},               //5 setting ON
			new int[]{9},                 //6 copyright
		};

		sp_img_width = 1024;
		sp_img_height = 1024;

		sp_frame = new float[][] {
			new float[] {  0,  0, 960,640, 0, 0},    //0 bg
			new float[] {  0,642, 300,300, 0, 0},    //1 bg2 left
			new float[] {302,642, 300,300, 0, 0},    //2 bg2 right
			new float[] {604,642, 260,100, 0, 0},    //3 play
			new float[] {604,744, 260,100, 0, 0},    //4 
			new float[] {604,846, 160, 80, 0, 0},    //5 help
			new float[] {766,846, 160, 80, 0, 0},    //6 
			new float[] {604,928, 160, 80, 0, 0},    //7 setting
			new float[] {766,928, 160, 80, 0, 0},    //8 
			new float[] {  0,944, 600, 20, 0, 0},    //9 copyright
		};
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}

	void Start () {
		ResetToXY(pos[ani_state][0], pos[ani_state][1]);
		c.SP_Start_menu(this);
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);
	}
}

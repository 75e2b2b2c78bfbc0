using UnityEngine;

/// <summary>
/// Help window buttons: 0 previous page, 1 next page, 2 close. They wait off screen; the title menu
/// slides prev and next in on x (distance_to_x) and close in on y (distance_to_y).
/// </summary>
public class SpriteAni_UI_help_btns : SpriteAni {
	/// <summary>
	/// Resting place off screen of each button (x from the screen's centre, y from its bottom).
	/// </summary>
	int[][] pos = new int[][] {
		new int[]{-520, 320},     //0 prev
		new int[]{ 520, 320},     //1 next
		new int[]{   0, -60},     //2 close
	};

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = true;
		FrameDelayTime = 0.1f;
		speed_f = 800.0f;

		// A press sets ani_i to 0: the pressed frame, then back to the normal one.
		ani_no = new int[][] {
			new int[]{1,0},               //0 prev
			new int[]{3,2},               //1 next
			new int[]{5,4},               //2 close
		};

		sp_img_width = 256;
		sp_img_height = 256;

		sp_frame = new float[][] {
			new float[] {  0,  0,  80,120, 0, 0},    //0 prev
			new float[] { 80,  0,  80,120, 0, 0},    //1 prev pressed
			new float[] {  0,120,  80,120, 0, 0},    //2 next
			new float[] { 80,120,  80,120, 0, 0},    //3 next pressed
			new float[] {160,  0,  90, 60, 0, 0},    //4 close
			new float[] {160, 60,  90, 60, 0, 0},    //5 close pressed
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

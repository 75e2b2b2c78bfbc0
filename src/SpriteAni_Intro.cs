using UnityEngine;

/// <summary>
/// One panel of the intro story (intro1..intro5); ani_state is the panel 0..4. A panel plays its
/// row once when first shown; the last panel's end hides the others and then leads to the title.
/// </summary>
public class SpriteAni_Intro : SpriteAni {
	const int C_LAST_PANEL_I = 4;
	/// <summary>
	/// Seconds the last panel stays on its last frame before the title is called.
	/// </summary>
	const float C_TITLE_DELAY_F = 2.0f;

	float last_frame_time_f;

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = true;
		FrameDelayTime = 0.2f;

		// Panels 0..3 play four frames, the last panel six.
		ani_no = new int[][] {
			new int[]{0,1,2,3},           //0 
			new int[]{0,1,2,3},           //1 
			new int[]{0,1,2,3},           //2 
			new int[]{0,1,2,3},           //3 
			new int[]{0,1,2,3,4,5},       //4 last
		};

		// Each panel has its own 1024x1024 sheet of 480x320 frames, drawn twice as large to fill
		// the 960x640 screen.
		sp_img_width = 1024;
		sp_img_height = 1024;

		SpriteScale_x = 2.0f;
		SpriteScale_y = 2.0f;

		sp_frame = new float[][] {
			new float[] {  0,  0, 480,320, 0, 0},    //0 
			new float[] {480,  0, 480,320, 0, 0},    //1 
			new float[] {  0,320, 480,320, 0, 0},    //2 
			new float[] {480,320, 480,320, 0, 0},    //3 
			new float[] {  0,640, 480,320, 0, 0},    //4 
			new float[] {480,640, 480,320, 0, 0},    //5 
		};
	}

	/// <summary>
	/// The last panel has played all its frames, so the panels under it can be hidden. ani_end_b
	/// is set only by playing, so a panel not yet shown has not ended.
	/// </summary>
	public bool Is_done_last_frame_for_call_hide_prev_frames()
	{
		return ani_state == C_LAST_PANEL_I && ani_end_b;
	}

	/// <summary>
	/// The last panel has stood on its last frame for C_TITLE_DELAY_F seconds.
	/// </summary>
	public bool Is_done_last_frame_for_call_title()
	{
		return Is_done_last_frame_for_call_hide_prev_frames() && last_frame_time_f >= C_TITLE_DELAY_F;
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}

	void Start () {
		// Centre of the screen.
		ResetToXY(0, 320);
		c.SP_Start_menu(this);
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);

		if( ani_end_b ) {
			last_frame_time_f += Time.deltaTime;
		}
	}
}

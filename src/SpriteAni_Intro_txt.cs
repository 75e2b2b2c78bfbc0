using UnityEngine;

/// <summary>
/// Story text under an intro panel; the caller sets ani_i to the panel 0..4, which picks the text
/// frame. The text fades in and counts as displayed after C_DISPLAY_TIME_F seconds on screen.
/// </summary>
public class SpriteAni_Intro_txt : SpriteAni {
	const float C_FADE_TIME_F = 1.0f;
	const float C_DISPLAY_TIME_F = 3.0f;

	float display_time_f;
	int txt_i;

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		// The frame is the panel's text, set from outside.
		increase_aniSW = false;

		ani_no = new int[][] {
			new int[]{0,1,2,3,4},
		};

		sp_img_width = 1024;
		sp_img_height = 512;

		sp_frame = new float[][] {
			new float[] {  0,  0, 800,96, 0, 0},    //0 
			new float[] {  0, 96, 800,96, 0, 0},    //1 
			new float[] {  0,192, 800,96, 0, 0},    //2 
			new float[] {  0,288, 800,96, 0, 0},    //3 
			new float[] {  0,384, 800,96, 0, 0},    //4 
		};
	}

	/// <summary>
	/// The text has been on screen long enough to be read.
	/// </summary>
	public bool Is_Done_Displayed()
	{
		return display_time_f >= C_DISPLAY_TIME_F;
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}

	void Start () {
		// SP_Start_menu resets ani_i, so the panel index set by the caller is kept aside.
		txt_i = ani_i;

		// Bottom of the screen, under the picture.
		ResetToXY(0, 80);
		c.SP_Start_menu(this);

		ani_i = txt_i;
		c.SetAlpha(_spriteMaterial, 0.0f);
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);

		// Counts only while shown, so a text starts when its panel does.
		display_time_f += Time.deltaTime;
		c.SetAlpha(_spriteMaterial, Mathf.Min(display_time_f / C_FADE_TIME_F, 1.0f));
	}
}

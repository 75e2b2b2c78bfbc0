using UnityEngine;

/// <summary>
/// Backdrop behind a title creature; ani_state is the creature slot 0..11 of Menu_Title. It fades
/// in from ResetAlpha.
/// </summary>
public class SpriteAni_Title_unit : SpriteAni {
	/// <summary>
	/// Seconds to fade in from clear.
	/// </summary>
	const float C_FADE_TIME_F = 0.5f;

	/// <summary>
	/// Place of each slot, around where Menu_Title.Unit_Update shows its creature (x from the
	/// screen's centre, y from its bottom).
	/// </summary>
	int[][] pos = new int[][] {
		new int[]{-380, 110},     //0 cameleon
		new int[]{-300, 146},     //1 plant
		new int[]{-444, 110},     //2 snail
		new int[]{-234, 100},     //3 bee
		new int[]{ 370, 116},     //4 spider
		new int[]{ 210, 146},     //5 toad
		new int[]{   0, 110},     //6 
		new int[]{  90, 126},     //7 frog
		new int[]{ 210, 146},     //8 scolpion
		new int[]{  30, 110},     //9 redbug
		new int[]{-124, 120},     //10 ant
		new int[]{-200, 136},     //11 turtle
	};

	float alpha_f;

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = false;

		ani_no = new int[][] {
			new int[]{ 0},                //0 
			new int[]{ 1},                //1 
			new int[]{ 2},                //2 
			new int[]{ 3},                //3 
			new int[]{ 4},                //4 
			new int[]{ 5},                //5 
			new int[]{ 6},                //6 
			new int[]{ 7},                //7 
			new int[]{ 8},                //8 
			new int[]{ 9},                //9 
			new int[]{10},                //10 
			new int[]{11},                //11 
		};

		sp_img_width = 1024;
		sp_img_height = 512;

		// Six 160x160 backdrops a row.
		sp_frame = new float[][] {
			new float[] {  0,  0, 160,160, 0, 0},    //0 
			new float[] {160,  0, 160,160, 0, 0},    //1 
			new float[] {320,  0, 160,160, 0, 0},    //2 
			new float[] {480,  0, 160,160, 0, 0},    //3 
			new float[] {640,  0, 160,160, 0, 0},    //4 
			new float[] {800,  0, 160,160, 0, 0},    //5 
			new float[] {  0,160, 160,160, 0, 0},    //6 
			new float[] {160,160, 160,160, 0, 0},    //7 
			new float[] {320,160, 160,160, 0, 0},    //8 
			new float[] {480,160, 160,160, 0, 0},    //9 
			new float[] {640,160, 160,160, 0, 0},    //10 
			new float[] {800,160, 160,160, 0, 0},    //11 
		};
	}

	/// <summary>
	/// Clear again; Update fades it back in.
	/// </summary>
	public void ResetAlpha()
	{
		alpha_f = 0.0f;
		c.SetAlpha(_spriteMaterial, alpha_f);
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

		alpha_f = Mathf.Min(alpha_f + Time.deltaTime / C_FADE_TIME_F, 1.0f);
		c.SetAlpha(_spriteMaterial, alpha_f);
	}
}

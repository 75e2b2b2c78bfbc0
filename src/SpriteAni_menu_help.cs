using UnityEngine;

/// <summary>
/// Help window with five pages (texture_i 0..4). It rests below the screen and slides up to
/// distance_to_y 320 when the title menu opens it, back to -320 when closed.
/// </summary>
public class SpriteAni_menu_help : SpriteAni {
	const int C_PAGE_MAX = 5;

	public int texture_i;

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		// The page is the frame, set by LoadTexture_set.
		increase_aniSW = false;
		speed_f = 1600.0f;

		ani_no = new int[][] {
			new int[]{0,1,2,3,4},         //0 pages
		};

		// 400x280 pages drawn twice as large, so the window is 800x560.
		sp_img_width = 1024;
		sp_img_height = 1024;

		SpriteScale_x = 2.0f;
		SpriteScale_y = 2.0f;

		sp_frame = new float[][] {
			new float[] {  0,  0, 400,280, 0, 0},    //0 
			new float[] {400,  0, 400,280, 0, 0},    //1 
			new float[] {  0,280, 400,280, 0, 0},    //2 
			new float[] {400,280, 400,280, 0, 0},    //3 
			new float[] {  0,560, 400,280, 0, 0},    //4 
		};
	}

	/// <summary>
	/// Shows page n.
	/// </summary>
	public void LoadTexture_set(int n)
	{
		texture_i = n;
		ani_i = texture_i;
	}

	/// <summary>
	/// Next page (up_b) or previous one, kept within the five pages.
	/// </summary>
	public void LoadTexture_updn(bool up_b)
	{
		LoadTexture_set(c.ValidN(texture_i + (up_b ? 1 : -1), 0, C_PAGE_MAX - 1));
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}

	void Start () {
		// Waits below the screen.
		ResetToXY(0, -320);
		c.SP_Start_menu(this);

		ani_i = texture_i;
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);
	}
}

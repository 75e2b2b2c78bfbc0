using UnityEngine;

/// <summary>
/// Full version offer of the trial edition. It rests below the screen and slides up to
/// distance_to_y 320 when the title menu opens it.
/// </summary>
public class SpriteAni_menu_buyfull : SpriteAni {

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		// The page is the frame, set by LoadTexture_set.
		increase_aniSW = false;
		speed_f = 1600.0f;

		ani_no = new int[][] {
			new int[]{0,1},               //0 korean, english
		};

		// 400x280 pages drawn twice as large.
		sp_img_width = 1024;
		sp_img_height = 512;

		SpriteScale_x = 2.0f;
		SpriteScale_y = 2.0f;

		sp_frame = new float[][] {
			new float[] {  0,  0, 400,280, 0, 0},    //0 korean
			new float[] {400,  0, 400,280, 0, 0},    //1 english
		};
	}

	/// <summary>
	/// Shows the page in the language in use.
	/// </summary>
	public void LoadTexture_set()
	{
		ani_i = c.Lang_IsKorean() ? 0 : 1;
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

		LoadTexture_set();
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);
	}
}

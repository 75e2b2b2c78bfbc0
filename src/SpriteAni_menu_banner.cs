using UnityEngine;

/// <summary>
/// Banner strip at the bottom of the title screen.
/// </summary>
public class SpriteAni_menu_banner : SpriteAni {

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = false;

		ani_no = new int[][] {
			new int[]{0},                 //0 banner
		};

		sp_img_width = 512;
		sp_img_height = 128;

		sp_frame = new float[][] {
			new float[] {  0,  0, 480, 75, 0, 0},    //0 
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
		ResetToXY(0, 38);
		c.SP_Start_menu(this);
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);
	}
}

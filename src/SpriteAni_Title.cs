using UnityEngine;

/// <summary>
/// Title logo. Its shine plays once; the title menu turns repeatSW on while play is held, which
/// loops it.
/// </summary>
public class SpriteAni_Title : SpriteAni {

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = true;
		FrameDelayTime = 0.1f;

		ani_no = new int[][] {
			new int[]{0,1,2,3},           //0 logo shine
		};

		sp_img_width = 512;
		sp_img_height = 512;

		sp_frame = new float[][] {
			new float[] {  2,  2, 400,120, 0, 0},    //0 
			new float[] {  2,124, 400,120, 0, 0},    //1 
			new float[] {  2,246, 400,120, 0, 0},    //2 
			new float[] {  2,368, 400,120, 0, 0},    //3 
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
		// Upper middle of the screen.
		ResetToXY(0, 470);
		c.SP_Start_menu(this);
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);
	}
}

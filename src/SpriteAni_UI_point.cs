using UnityEngine;

/// <summary>
/// A unit's dot on the mini map at the top of the battle screen: state 0 ours, state 1 a monster.
/// </summary>
public class SpriteAni_UI_point : SpriteAni {
	// The mini map is centred on screen x 480; lane x 640 (the value Set_Distance gets as 0) is its
	// centre and 8 lane units make one map unit, so the lane 250..2000 stays between the two top bars.
	const float C_MAP_CENTER_X = 480.0f;
	const float C_MAP_RATIO_F = 0.125f;

	void Init() {
		move_scroll_b = false;
		increase_aniSW = false;
		
		ani_no = new int[][] {
			new int[] {0},		//0 our
			new int[] {1},		//1 mon
		};
		
		sp_img_width = 16;
		sp_img_height = 8;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,8,8,0,0},		//0 our
			new float[] {8,0,8,8,0,0},		//1 mon
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	
	void Start () {
		// Same height as the mini map base, in front of it and of its two bars.
		c.SetPosition_yz(_trans, c.bg_start_y + 226, c.bg_gamepan_z - 6);
		
		c.SP_Start(this);
	}
	
	/// <summary>
	/// x is the unit's lane x less 640.
	/// </summary>
	public void Set_Distance(float x) {
		ResetToX(C_MAP_CENTER_X + x * C_MAP_RATIO_F);
	}
	
	void Update () {
		c.SP_Update(this);
	}
}

using UnityEngine;

/// <summary>
/// A ranged unit's shot on the lane: flies in a straight line from where ResetToXY put it to the
/// SetToXY target. ani_state (bullet_N prefab number less 1) picks the look and, in Main_Game, the
/// impact effect. Main_Game destroys it on a hit or once IsArrived.
/// </summary>
public class SpriteAni_ef_bullets : SpriteAni {
	public int at;
	/// <summary>
	/// How near the target counts as arrived (0: on it).
	/// </summary>
	public int bullet_distance_min_x;
	public int bullet_distance_min_y;
	public bool bullet_type_is_enable_at_fly_unit_b;
	public bool bullet_type_is_enemy_b;

	void Init() {
		speed_f = 600.0f;
		FrameDelayTime = 0.1f;
		
		// Moved in a straight line by Update_fly, not axis by axis.
		ani_move_b = false;
		
		ani_no = new int[][] {
			new int[] { 0, 1},		//0 bullet_1 our arrow
			new int[] { 2, 3},		//1 bullet_2 web
			new int[] { 4, 5},		//2 bullet_3 water bomb
			new int[] { 6, 7},		//3 bullet_4 mon stone
			new int[] { 8, 9},		//4 bullet_5 dung
			new int[] {10,11},		//5 bullet_6 lightning
			new int[] {12,13},		//6 bullet_7 ice
		};
		
		sp_img_width = 256;
		sp_img_height = 64;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {  0, 0,32,32,0,0},
			new float[] { 32, 0,32,32,0,0},
			new float[] { 64, 0,32,32,0,0},
			new float[] { 96, 0,32,32,0,0},
			new float[] {128, 0,32,32,0,0},
			new float[] {160, 0,32,32,0,0},
			new float[] {192, 0,32,32,0,0},
			new float[] {224, 0,32,32,0,0},
			new float[] {  0,32,32,32,0,0},
			new float[] { 32,32,32,32,0,0},
			new float[] { 64,32,32,32,0,0},
			new float[] { 96,32,32,32,0,0},
			new float[] {128,32,32,32,0,0},
			new float[] {160,32,32,32,0,0},
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	
	void Start () {
		c.SP_Start(this);
	}
	
	/// <summary>
	/// Target on the lane, after ResetToXY gave the start.
	/// </summary>
	public void SetToXY(float x, float y) {
		distance_to_x = x;
		distance_to_y = y;
	}
	
	public bool IsArrived() {
		return c.Abs(distance_to_x - distance_x) <= bullet_distance_min_x &&
			c.Abs(distance_to_y - distance_y) <= bullet_distance_min_y;
	}
	
	void Update_fly() {
		float dx = distance_to_x - distance_x;
		float dy = distance_to_y - distance_y;
		float len = Mathf.Sqrt(dx * dx + dy * dy);
		float d = speed_f * Time.deltaTime;
		
		if (len <= d) {
			distance_x = distance_to_x;
			distance_y = distance_to_y;
			return;
		}
		distance_x += dx / len * d;
		distance_y += dy / len * d;
	}
	
	void Update () {
		if (c.unit_pauseSW || c.pauseSW) {
			return;
		}
		
		Update_fly();
		
		c.SP_Update(this);
	}
}

using UnityEngine;

/// <summary>
/// The hero's magic ball: flies in an arc from its start (ResetToX/Y) to distance_to_x/y in
/// distance_cnt steps of 1/30 s, power high, then bursts. The burst's second frame is the one
/// damage frame (IsValid_Damage_i); Main_Game hides the ball after the burst's last frame.
/// </summary>
public class SpriteAni_ef_magicball : SpriteAni {
	const int C_ANI_FLY_I = 0;
	const int C_ANI_BOMB_I = 1;
	const int C_DAMAGE_ANI_I = 1;
	const float C_FLY_STEP_TIME_F = 1.0f / 30.0f;
	
	/// <summary>
	/// Flying or bursting; set and cleared by Main_Game.
	/// </summary>
	public bool fly_b;
	/// <summary>
	/// Steps of the flight.
	/// </summary>
	public int distance_cnt;
	/// <summary>
	/// Height of the arc.
	/// </summary>
	public int power;
	
	float org_x;
	float org_y;
	float fly_f;		// 0 at the start, 1 at the target
	bool damage_b;		// the damage frame was reported

	void Init() {
		SpriteScale_x = 1.0f;
		SpriteScale_y = 1.0f;
		FrameDelayTime = 0.1f;
		
		// Moved along its arc by Update_set_positon, not toward distance_to_x/y.
		ani_move_b = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3},			//0 fly
			new int[] {4,5,6,7,8,9},		//1 bomb
		};
		
		sp_img_width = 512;
		sp_img_height = 256;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {  0,  0, 64, 64,0,0},	//0 fly
			new float[] { 64,  0, 64, 64,0,0},
			new float[] {128,  0, 64, 64,0,0},
			new float[] {192,  0, 64, 64,0,0},
			new float[] {  0,128,128,128,0,0},	//4 bomb
			new float[] {128,128,128,128,0,0},
			new float[] {256,128,128,128,0,0},
			new float[] {384,128,128,128,0,0},
			new float[] {256,  0,128,128,0,0},
			new float[] {384,  0,128,128,0,0},
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
		
		// No SP_Start: until its first flight the ball stays where Main_Game put it (z 100, out
		// of sight), so it is not drawn there.
		SetZ_hide();
	}
	
	/// <summary>
	/// A new flight from where ResetToX/Y put it.
	/// </summary>
	public void Reset() {
		SetZ_view();
		org_x = distance_x;
		org_y = distance_y;
		fly_f = 0;
		damage_b = false;
		
		ani_state = C_ANI_FLY_I;
		repeatSW = true;
		c.SP_AniState_reset(this);
	}
	
	/// <summary>
	/// Place on the arc for the flight done so far (lane y grows downward, so the arc rises by
	/// subtracting).
	/// </summary>
	public void Update_set_positon() {
		distance_x = org_x + (distance_to_x - org_x) * fly_f;
		distance_y = org_y + (distance_to_y - org_y) * fly_f - power * Mathf.Sin(Mathf.PI * fly_f);
		
		c.CharPos(this);
	}
	
	/// <summary>
	/// True once, on the burst's damage frame.
	/// </summary>
	public bool IsValid_Damage_i() {
		if (ani_state != C_ANI_BOMB_I || ani_i != C_DAMAGE_ANI_I || damage_b) {
			return false;
		}
		damage_b = true;
		return true;
	}
	
	/// <summary>
	/// The burst has played its last frame.
	/// </summary>
	public bool IsValid_LastAniFrame() {
		return ani_state == C_ANI_BOMB_I && IsLastAniFrame2();
	}
	
	void Update () {
		if (!fly_b || c.unit_pauseSW || c.pauseSW) {
			return;
		}
		
		if (ani_state == C_ANI_FLY_I) {
			fly_f = c.Increase(fly_f, Time.deltaTime / (distance_cnt * C_FLY_STEP_TIME_F), 1.0f);
			Update_set_positon();
			
			// At the target it bursts, once.
			if (fly_f >= 1.0f) {
				ani_state = C_ANI_BOMB_I;
				repeatSW = false;
				c.SP_AniState_reset(this);
			}
		}
		
		c.SP_Update(this);
	}
}

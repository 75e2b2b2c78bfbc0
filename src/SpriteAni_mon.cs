using UnityEngine;

/*=======================================================================//
//	SpriteAni_mon : base of the unit and monster scripts
//	Rows of ani_no are the states: 0 walk/stand, 1 attack, 2 hit, 3 die.
//	Our units walk right (to our_distance_x_max), monsters walk left (to
//	our_distance_x_min); org_reverse_f is the facing a script is drawn with.
//=======================================================================*/
public class SpriteAni_mon : SpriteAni
{
	// states (= rows of ani_no)
	public const int _ani_stop_1 = 0;		// walk, or stand when not moving
	public const int _ani_at_2 = 1;			// attack
	public const int _ani_hit_3 = 2;		// hit
	public const int _ani_dead_4 = 3;		// die

	/// <summary>
	/// Seconds between two attacks.
	/// </summary>
	public const float C_AT_DELAY2_F = 1.0f;

	// kind
	public int type_n;
	public int obj_i;
	public bool enemy_b;
	public bool hero_b;
	public int attr2_n;						// 0 ground, 1 fly
	public bool faraway_b;					// ranged attack
	public float farway_at_distance_x;		// range of the ranged attack
	public bool enable_at_fly_unit_b;		// can attack flying units

	// stats
	public int at;
	public int at_org;
	public float df;
	public float hp;
	public float hp_max;
	public float speed_org_f;

	// attack
	public int ani_at_i;					// frame of the attack row that hits
	public bool at_i_done;					// the hit of this attack was dealt
	public int at_target_mon_n = -1;
	public float at_delay2_f;				// time left before the next attack
	public float at_delay2_end_time_f;

	// look
	public float reverse_f = 1.0f;
	public float org_reverse_f = 1.0f;
	public POSITION at_hit_prefap_hp;		// where hits land, from the feet
	public float hp_width_f;
	public float hp_hotspot_x;
	public float hp_hotspot_y;
	public Rect click_r;
	public bool rendered_b;
	public Vector3 last_trans_position;

	// skill effects on this unit
	public bool heal_particle_b;
	public int heal_particle_i;
	public bool wind_particle_b;
	public int wind_particle_i;

	//---------------------------------------------------
	// frame
	//---------------------------------------------------
	/// <summary>
	/// Animates, moves and places the unit. True when the caller's Update has nothing to do:
	/// not started yet or the units are paused (the skill panel, or the game's pause menu).
	/// </summary>
	public bool Update_base()
	{
		if (_trans == null || ani_no == null)
			return true;
		if (c.unit_pauseSW || c.pauseSW)
			return true;

		c.SP_Update(this);
		click_r = new Rect(hit_r.x - 20, hit_r.y - 20, hit_r.width + 40, hit_r.height + 40);
		return false;
	}

	void OnWillRenderObject()
	{
		rendered_b = true;
	}

	public void Sound_effect_set(int snd_i)
	{
		csound.Sound_effect_set(snd_i);
	}

	//---------------------------------------------------
	// states
	//---------------------------------------------------
	// Once in its die row a unit plays it out and Our_AI_stand_endframe removes it: nothing puts
	// it back to stand, walk, attack or hit.
	void SetAni_state(int n, bool repeat_b)
	{
		if (IsAni_die())
			return;
		repeatSW = repeat_b;
		if (ani_state == n)
			return;
		ani_state = n;
		c.SP_AniState_reset(this);
	}

	public void SetAni_stand()
	{
		SetAni_state(_ani_stop_1, true);
		ani_move_b = false;
	}

	public void SetAni_walk()
	{
		SetAni_state(_ani_stop_1, true);
		ani_move_b = !IsAni_die();
	}

	// The hero walks by the arrows, a frame's step each frame an arrow is held, so its
	// distance_to_x stays by it (the camera follows that) and it stops when the arrow is let go.
	public void SetAni_walk_left()
	{
		distance_to_x = c.MinL(distance_x - speed_f * Time.deltaTime, c.our_distance_x_min);
		reverse_f = enemy_b ? org_reverse_f : -org_reverse_f;
		SetAni_walk();
	}

	public void SetAni_walk_right()
	{
		distance_to_x = c.MaxL(distance_x + speed_f * Time.deltaTime, c.our_distance_x_max);
		reverse_f = enemy_b ? -org_reverse_f : org_reverse_f;
		SetAni_walk();
	}

	/// <summary>
	/// A unit heading left turns back to the right; the walk itself is left as it is.
	/// </summary>
	public void SetAni_walk_if_left_turn_right()
	{
		if (distance_to_x < distance_x) {
			distance_to_x = c.our_distance_x_max;
			reverse_f = enemy_b ? -org_reverse_f : org_reverse_f;
		}
	}

	public void SetAni_walk_stop()
	{
		distance_to_x = distance_x;
		SetAni_stand();
	}

	public void SetAni_attack()
	{
		SetAni_state(_ani_at_2, false);
		ani_move_b = false;
		at_i_done = false;
	}

	public void SetAni_hit()
	{
		SetAni_state(_ani_hit_3, false);
		ani_move_b = false;
	}

	public void SetAni_die()
	{
		SetAni_state(_ani_dead_4, false);
		ani_move_b = false;
	}

	public bool IsAni_attack()
	{
		return ani_state == _ani_at_2;
	}

	public bool IsAni_die()
	{
		return ani_state == _ani_dead_4;
	}

	/// <summary>
	/// The row came to its end: a walk loop wrapped this frame, or the attack / hit / die row
	/// played its last frame.
	/// </summary>
	public bool IsEndFrame()
	{
		return ani_end_b;
	}

	/// <summary>
	/// Once per attack, on the attack row's hit frame.
	/// </summary>
	public bool IsAT_HitFrame()
	{
		return ani_state == _ani_at_2 && ani_i == ani_at_i && !at_i_done;
	}

	/// <summary>
	/// Alive and not dying, so it can attack and be attacked.
	/// </summary>
	public bool IsAT_Enable_anistate()
	{
		return ani_state != _ani_dead_4 && !IsNothingHP();
	}

	//---------------------------------------------------
	// attack delay
	//---------------------------------------------------
	public void AT_delay2_full()
	{
		at_delay2_f = C_AT_DELAY2_F;
		at_delay2_end_time_f = Time.time + C_AT_DELAY2_F;
	}

	/// <summary>
	/// Brings the time left up to now.
	/// </summary>
	public void AT_delay2_calc()
	{
		at_delay2_f = c.MinL(at_delay2_end_time_f - Time.time, 0);
	}

	public bool AT_delay2_IsOk()
	{
		return at_delay2_f <= 0.0f;
	}

	public void AT_delay2_reset()
	{
		at_delay2_f = 0.0f;
		at_delay2_end_time_f = Time.time;
	}

	//---------------------------------------------------
	// hp
	//---------------------------------------------------
	public bool IsNothingHP()
	{
		return hp <= 0.0f;
	}

	/// <summary>
	/// Keeps hp within 0..hp_max after a change.
	/// </summary>
	public void HP_reset()
	{
		hp = c.MaxL(c.MinL(hp, 0), hp_max);
	}

	public bool HP_IsView_Enable()
	{
		return !IsNothingHP() && ani_state != _ani_dead_4;
	}

	//---------------------------------------------------
	// kind
	//---------------------------------------------------
	public bool IsUnitAttr2_Fly()
	{
		return attr2_n == 1;
	}

	public bool IsUnitAttr2_Ground()
	{
		return attr2_n == 0;
	}

	/// <summary>
	/// x of the point the unit hits from, on the side it faces.
	/// </summary>
	public float HotSpot_get_x()
	{
		return at_hit_prefap_hp.x * reverse_f * org_reverse_f;
	}

	/// <summary>
	/// The blank placeholder sheet of the creatures that have no art: rows walk, attack (hits on
	/// ani_at_i), hit, die (ends on the lying frame 0).
	/// </summary>
	protected void Frames_placeholder()
	{
		ani_no = new int[][] 
			{ 
			new int[] {  1,  2,  3,  4 },			//	_ani_stop_1
			new int[] {  5,  6,  7,  8,  9 },		//	_ani_right_2
			new int[] { 10, 11 },					//	_ani_at_hit_3
			new int[] { 12, 13, 14, 0 }			//	_ani_dead_3
			};

		// Placeholder sheet: 64x64 cells in a 4x4 grid.
		sp_img_width  = 256;
		sp_img_height = 256;

		//{ x, y, w, h, cx, cy},
		//{  0,  1,  2,  3,  4,  5},
		//
		sp_frame = new float[][] 
			{ 
			new float[] {  0,   0, 64, 64, 0, 0 },
			new float[] { 64,   0, 64, 64, 0, 0 },
			new float[] {128,   0, 64, 64, 0, 0 },
			new float[] {192,   0, 64, 64, 0, 0 },
			new float[] {  0,  64, 64, 64, 0, 0 },
			new float[] { 64,  64, 64, 64, 0, 0 },
			new float[] {128,  64, 64, 64, 0, 0 },
			new float[] {192,  64, 64, 64, 0, 0 },
			new float[] {  0, 128, 64, 64, 0, 0 },
			new float[] { 64, 128, 64, 64, 0, 0 },
			new float[] {128, 128, 64, 64, 0, 0 },
			new float[] {192, 128, 64, 64, 0, 0 },
			new float[] {  0, 192, 64, 64, 0, 0 },
			new float[] { 64, 192, 64, 64, 0, 0 },
			new float[] {128, 192, 64, 64, 0, 0 }
			};
	}
}

/*
 * Plays a one-shot fire skill effect: the object is a sprite whose frame tables Init fills, and
 * Start spawns a bullet object and a hidden floor object from resources. Update runs two clocks
 * side by side: the sprite animation handled by c.SP_Update, and a private step counter,
 * bullet_ani_i, that advances at most once per Update and only after 0.05 s have passed. Steps 0
 * to 10 slide the bullet toward the effect, step 11 removes it and shows the floor, and step 80
 * destroys the floor and the effect. On the one Update where ani_i first equals ani_at_i, it
 * raises the shared hit flag at index 0 and copies hit_r into the shared rectangle.
 */
using UnityEngine;

public class SpriteAni_skill_ef_fire : SpriteAni {
	/// <summary>
	/// Slot of this skill in c.skill_check_hit_r_b and c.skill_check_hit_r.
	/// </summary>
	const int C_SKILL_1_FIRE = 0;
	GameObject bullet_obj;
	GameObject floor_obj;
	/// <summary>
	/// Private step counter, separate from ani_i; Update compares it with 11 and 80 to switch
	/// phases.
	/// </summary>
	int bullet_ani_i;
	float bullet_FrameDelayTime=0.05f;
	float bullet_Beftime;
	/// <summary>
	/// Value of ani_i at which the single hit check fires; Init assigns the same 4 again.
	/// </summary>
	int ani_at_i = 4;
	/// <summary>
	/// Latches after the hit is raised, so the flag is up for one Update only and never again for
	/// this effect.
	/// </summary>
	bool at_i_b;

	void Init() {
		SpriteScale_x = 10.0f;
		SpriteScale_y = 7.0f;
		
		char_hy = 14.0f;
		
		FrameDelayTime = 0.1f;
		ani_at_i = 4;
		increase_aniSW = false;
		repeatSW = false;
		bullet_ani_i = 0;
		
		int f_ani_no_32=32;		int f_ani_no_1=1;		int f_ani_no_2=2;		int f_ani_no_3=3;		int f_ani_no_4=4;		int f_ani_no_5=5;		int f_ani_no_6=6;		int f_ani_no_7=7;		int f_ani_no_8=8;		int f_ani_no_9=9;		int f_ani_no_10=10;		int f_ani_no_11=11;		int f_ani_no_12=12;		int f_ani_no_13=13;		int f_ani_no_14=14;		int f_ani_no_15=15;		int f_ani_no_16=16;		int f_ani_no_17=17;		int f_ani_no_18=18;		int f_ani_no_19=19;		int f_ani_no_20=20;		int f_ani_no_21=21;		int f_ani_no_22=22;		int f_ani_no_23=23;		int f_ani_no_24=24;		int f_ani_no_25=25;		int f_ani_no_26=26;		int f_ani_no_27=27;		int f_ani_no_28=28;		int f_ani_no_29=29;		int f_ani_no_30=30;		int f_ani_no_31=31;		int f_ani_no_0=0;
		// One row of 33 entries: 32 first, then 1 to 31, then 0.
		ani_no = new int[][] {
		new int[] {f_ani_no_32,f_ani_no_1,f_ani_no_2,f_ani_no_3,f_ani_no_4,f_ani_no_5,f_ani_no_6,f_ani_no_7,f_ani_no_8,f_ani_no_9,f_ani_no_10,f_ani_no_11,f_ani_no_12,f_ani_no_13,f_ani_no_14,f_ani_no_15,f_ani_no_16,f_ani_no_17,f_ani_no_18,f_ani_no_19,f_ani_no_20,f_ani_no_21,f_ani_no_22,f_ani_no_23,f_ani_no_24,f_ani_no_25,f_ani_no_26,f_ani_no_27,f_ani_no_28,f_ani_no_29,f_ani_no_30,f_ani_no_31,f_ani_no_0},
		
		};
		
		sp_img_width=512;
		sp_img_height=512;
		float[] frame_32 = new float[]  {1.0f,1.0f,64,62, -1.0f,-6.0f};		float[] frame_1 = new float[]  {89,413,83,95, 1.5f,-4.5f};		float[] frame_2 = new float[]  {255,210,90,94, 0.0f,-5.0f};		float[] frame_3 = new float[]  {4,405,83,104, 3.5f,0.0f};		float[] frame_4 = new float[]  {254,105,97,104, -3.5f,0.0f};		float[] frame_5 = new float[]  {280,410,96,102, -3.0f,1.0f};		float[] frame_6 = new float[]  {409,205,103,102, 0.5f,1.0f};		float[] frame_7 = new float[]  {401,307,102,102, -1.0f,1.0f};		float[] frame_8 = new float[]  {174,410,104,102, 0.0f,1.0f};		float[] frame_9 = new float[]  {322,0,99,102, -2.5f,1.0f};		float[] frame_10 = new float[]  {378,410,97,102, -3.5f,1.0f};		float[] frame_11 = new float[]  {298,305,99,102, -2.5f,1.0f};		float[] frame_12 = new float[]  {353,103,101,102, -1.5f,1.0f};		float[] frame_13 = new float[]  {219,1,102,102, -1.0f,1.0f};		float[] frame_14 = new float[]  {148,239,104,102, 0.0f,1.0f};		float[] frame_15 = new float[]  {148,135,104,103, 0.0f,0.5f};		float[] frame_16 = new float[]  {422,0,90,102, 0.0f,1.0f};		float[] frame_17 = new float[]  {147,68,70,66, 0.0f,-3.0f};		float[] frame_18 = new float[]  {147,1,71,66, -1.5f,-3.0f};		float[] frame_19 = new float[]  {221,342,71,65, -0.5f,-5.5f};		float[] frame_20 = new float[]  {74,317,72,64, -1.0f,-5.0f};		float[] frame_21 = new float[]  {74,253,72,63, -1.0f,-4.5f};		float[] frame_22 = new float[]  {74,186,70,66, 0.0f,-5.0f};		float[] frame_23 = new float[]  {74,126,72,59, 0.0f,-7.5f};		float[] frame_24 = new float[]  {74,64,72,61, -1.0f,-5.5f};		float[] frame_25 = new float[]  {74,1,71,62, -1.5f,-5.0f};		float[] frame_26 = new float[]  {148,342,71,66, -1.5f,-5.0f};		float[] frame_27 = new float[]  {1,329,72,67, -1.0f,-3.5f};		float[] frame_28 = new float[]  {1,259,71,69, -1.5f,-3.5f};		float[] frame_29 = new float[]  {1,195,67,63, -0.5f,-5.5f};		float[] frame_30 = new float[]  {1,127,67,67, -0.5f,-4.5f};		float[] frame_31 = new float[]  {1,64,65,62, -0.5f,-7.0f};		float[] frame_0 = new float[] {0,0,0,0,0,0};
		// Listed with frame_32 first and frame_0 last, so position 0 holds frame_32 and position
		// 32 holds frame_0; positions 1 to 31 match their names.
		sp_frame = new float[][] {
		    frame_32,frame_1,frame_2,frame_3,frame_4,frame_5,frame_6,frame_7,frame_8,frame_9,frame_10,frame_11,frame_12,frame_13,frame_14,frame_15,frame_16,frame_17,frame_18,frame_19,frame_20,frame_21,frame_22,frame_23,frame_24,frame_25,frame_26,frame_27,frame_28,frame_29,frame_30,frame_31,frame_0
		};
	}
	
	/// <summary>
	/// Clamps the step at 10 and converts the steps left into an offset: step 0 gives ff = 300, so
	/// the bullet sits at x-325, y+210; step 10 gives ff = 0, so it sits at x-25, y-90; each step
	/// moves it 30 up x and 30 down y.
	/// </summary>
	void Bullet_position() {
		float ff =30 * (10-((bullet_ani_i>10)?10:bullet_ani_i));
		c.SetPosition( bullet_obj.transform, _trans.position.x-ff-25, _trans.position.y+ff-90, _trans.position.z);
	}
	
	// Use this for initialization
	void Start () {
		Init();
		
		c.setPlaneMesh(gameObject);
		
		_spriteMaterial = gameObject.renderer.material;

		_trans = transform;
		
		c.SP_Start(this);
		
		//Bullet
		bullet_obj = (GameObject)Instantiate(Resources.Load("Objects/_game/skill_ef_fire_bullet"));
		
		bullet_obj.AddComponent<Sprite_makemesh>();
		
		bullet_ani_i =0;
		// Bullet_position reads _trans.position, so this call has to follow the _trans assignment;
		// it puts the bullet at its step-0 spot rather than where Instantiate left it.
		Bullet_position();


		// Floor
		floor_obj = (GameObject)Instantiate(Resources.Load("Objects/_game/skill_ef_fire_floor"));
		
		floor_obj.AddComponent<Sprite_makemesh>();
		
		// The floor goes at the effect's x, 70 below its y (-170+100) and at z -1, and stays
		// inactive until step 11.
		c.SetPosition( floor_obj.transform, _trans.position.x, _trans.position.y-170+100, -1.0f);
		
		floor_obj.SetActive(false);
		
		bullet_Beftime =Time.deltaTime;
	}
	
	// Update is called once per frame
	void Update () {
		c.SP_Update(this);

		// True only on the first Update where ani_i equals ani_at_i; every other Update, including
		// later ones still at that index, clears the flag.
		if (ani_at_i==ani_i && !at_i_b) {
			c.skill_check_hit_r_b[ C_SKILL_1_FIRE ] = true;
			at_i_b = true;
		}
		else {
			c.skill_check_hit_r_b[ C_SKILL_1_FIRE ] = false;
		}
		
		//Hit attack range
		if (c.skill_check_hit_r_b[ C_SKILL_1_FIRE ]) {
			// The shared rectangle is refreshed from hit_r only on that one frame, then its y is
			// lowered by 50.
			c.skill_check_hit_r[ C_SKILL_1_FIRE ] = c.RectCopy(c.skill_check_hit_r[ C_SKILL_1_FIRE ], hit_r);
			c.skill_check_hit_r[ C_SKILL_1_FIRE ].y -= 50;
		}


		// Before step 11 the bullet is re-placed every Update, so it follows the effect while it
		// closes in.
		if (bullet_ani_i<11) {
			Bullet_position();
		}
		else if (bullet_ani_i==11) {
			Destroy(bullet_obj.gameObject);

			increase_aniSW = true;
			
			floor_obj.SetActive(true);
			
			c.Camera_vib_set(3.0f, 10.0f);
		}
		else if (bullet_ani_i==80) {
			Destroy(floor_obj.gameObject);
			
			Destroy(gameObject);
			
			return;
		}
		
		// From step 11 on, the floor follows only the effect's x; its y and z keep the values
		// Start gave.
		if (bullet_ani_i>=11) {
			c.SetPosition_x( floor_obj.transform, _trans.position.x );
		}

		// Advances at most one step per Update, so below 20 Updates per second the steps come more
		// slowly than every 0.05 s.
		if (Time.time - bullet_Beftime > bullet_FrameDelayTime) {
			bullet_ani_i += 1;

			bullet_Beftime = Time.time;
		}
	}
}

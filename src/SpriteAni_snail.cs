/*
 * Defines a monster on SpriteAni_mon by filling in frame tables and tuning values; all per-frame
 * behaviour comes from the inherited Update_base. Start runs Init first, then sets the mesh,
 * material and transform, and passes the object to c.SP_StartMon and then c.SP_Start. Init's
 * ani_no has four rows using values 0 to 36, and sp_frame holds 37 arrays, one per value. Unlike
 * the spider and toad, Init sets neither enemy_b nor reverse_f, so those keep whatever
 * SpriteAni_mon holds.
 */
using UnityEngine;

public class SpriteAni_snail : SpriteAni_mon {
	
	//
	// Method
	//
	
	void Init() {
		//
		// Init value
		//
		SpriteScale_x = 1.8f;
		SpriteScale_y = 1.8f;

		char_hy = 30.0f;
		
		// Speed 38 and 0.13 s per step; the spider uses 14 and 0.096 s, the toad 16 and 0.1 s.
		speed_f = 38;
		FrameDelayTime = 0.13f;
		
		// -1 here, where the spider uses 8 and the toad 7.
		ani_at_i = -1;
		
		// Positive x of 70 here, while the spider and toad give negative x values.
		at_hit_prefap_hp.x = 70;
		at_hit_prefap_hp.y = 74;
		
		// HP bar width 120 with hotspot (0, 100); the spider and toad use width 150 with the same
		// hotspot.
		hp_width_f = 120;
		hp_hotspot_x = 0;
		hp_hotspot_y = 100;
		

		// Locals named for their value; only their order in the rows below matters, not the order
		// of declaration.
		int f_ani_no_36=36;
		int f_ani_no_0=0;		int f_ani_no_15=15;		int f_ani_no_16=16;		int f_ani_no_17=17;		int f_ani_no_18=18;		int f_ani_no_19=19;		int f_ani_no_20=20;		int f_ani_no_21=21;		int f_ani_no_22=22;		int f_ani_no_23=23;		int f_ani_no_24=24;		int f_ani_no_25=25;		int f_ani_no_26=26;		int f_ani_no_27=27;					
		int f_ani_no_28=28;		int f_ani_no_29=29;		int f_ani_no_30=30;		int f_ani_no_31=31;		int f_ani_no_32=32;		int f_ani_no_33=33;		int f_ani_no_34=34;		int f_ani_no_35=35;
		int f_ani_no_1=1;		int f_ani_no_2=2;		int f_ani_no_3=3;		int f_ani_no_4=4;		int f_ani_no_5=5;		int f_ani_no_6=6;		int f_ani_no_7=7;		int f_ani_no_8=8;		int f_ani_no_9=9;		int f_ani_no_10=10;		int f_ani_no_11=11;		int f_ani_no_12=12;		int f_ani_no_13=13;		int f_ani_no_14=14;					
		// Row 0 runs 1 to 14; row 1 runs 15 to 19, repeats 20 for a long stretch, then runs 21 to
		// 27; row 2 opens with 36 and 0 and then follows the same pattern; row 3 runs 28 to 35.
		ani_no = new int[][] {
		new int[] {f_ani_no_1,f_ani_no_2,f_ani_no_3,f_ani_no_4,f_ani_no_5,f_ani_no_6,f_ani_no_7,f_ani_no_8,f_ani_no_9,f_ani_no_10,f_ani_no_11,f_ani_no_12,f_ani_no_13,f_ani_no_14,},
		new int[] {f_ani_no_15,f_ani_no_16,f_ani_no_17,f_ani_no_18,f_ani_no_19,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_21,f_ani_no_22,f_ani_no_23,f_ani_no_24,f_ani_no_25,f_ani_no_26,f_ani_no_27},
		new int[] {f_ani_no_36,f_ani_no_0,f_ani_no_15,f_ani_no_16,f_ani_no_17,f_ani_no_18,f_ani_no_19,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_20,f_ani_no_21,f_ani_no_22,f_ani_no_23,f_ani_no_24,f_ani_no_25,f_ani_no_26,f_ani_no_27},
		new int[] {f_ani_no_28,f_ani_no_29,f_ani_no_30,f_ani_no_31,f_ani_no_32,f_ani_no_33,f_ani_no_34,f_ani_no_35},
		};
		
		sp_img_width=512;
		sp_img_height=512;
		// frame_36 is listed first in sp_frame and frame_0 last, so at the two ends a position
		// differs from the array's name; frame_1 to frame_35 sit at positions 1 to 35.
		float[] frame_36 = new float[]  {444,0,67,68, 10,-2.5f};
		
		float[] frame_1 = new float[]  {82,353,79,84, 15,5.5f};
		float[] frame_2 = new float[]  {433,407,79,84, 15,5.5f};
		float[] frame_3 = new float[]  {0,333,81,85, 16,5.0f};
		float[] frame_4 = new float[]  {84,76,80,87, 17.5f,5.0f};
		float[] frame_5 = new float[]  {0,244,81,89, 20,5.0f};
		float[] frame_6 = new float[]  {0,152,81,92, 21,4.5f};
		float[] frame_7 = new float[]  {81,258,79,94, 22,4.5f};
		float[] frame_8 = new float[]  {162,257,78,94, 22.5f,4.5f};
		float[] frame_9 = new float[]  {251,165,77,94, 22,4.5f};
		float[] frame_10 = new float[]  {331,165,77,92, 21,4.5f};
		float[] frame_11 = new float[]  {168,165,79,89, 21,5.0f};
		float[] frame_12 = new float[]  {335,77,80,87, 19.5f,5.0f};
		float[] frame_13 = new float[]  {167,76,80,86, 18.5f,5.5f};
		float[] frame_14 = new float[]  {250,76,80,85, 16.5f,6.0f};
		
		float[] frame_15 = new float[]  {84,166,80,88, 18.5f,5.5f};
		float[] frame_16 = new float[]  {419,77,79,80, 16,2.5f};
		float[] frame_17 = new float[]  {240,332,72,69, 13.5f,-3.0f};
		float[] frame_18 = new float[]  {82,439,74,68, 14.5f,-2.5f};
		float[] frame_19 = new float[]  {366,259,66,68, 10.5f,-2.5f};
		float[] frame_20 = new float[]  {435,260,66,68, 10.5f,-2.5f};
		float[] frame_21 = new float[]  {252,430,66,68, 10.5f,-2.5f};
		float[] frame_22 = new float[]  {165,439,66,68, 10.5f,-2.5f};
		float[] frame_23 = new float[]  {313,332,66,69, 10.5f,-3.0f};
		float[] frame_24 = new float[]  {250,260,72,69, 13.5f,-3.0f};
		float[] frame_25 = new float[]  {416,165,73,72, 14,-1.5f};
		float[] frame_26 = new float[]  {162,357,78,77, 14.5f,1};
		float[] frame_27 = new float[]  {0,418,80,83, 16.5f,4.0f};
		float[] frame_28 = new float[]  {380,329,66,68, 10.5f,-2.5f};
		
		float[] frame_29 = new float[]  {343,418,71,73, 7,-4};
		float[] frame_30 = new float[]  {0,75,82,77, -1.5f,-10};
		float[] frame_31 = new float[]  {357,0,87,74, -8,-12.5f};
		float[] frame_32 = new float[]  {269,0,88,73, -7.5f,-13};
		float[] frame_33 = new float[]  {0,0,90,75, -8.5f,-13};
		float[] frame_34 = new float[]  {90,0,90,73, -9.5f,-13};
		float[] frame_35 = new float[]  {180,0,89,73, -10,-13};
		// frame_0 shares its last four values with frame_19 to frame_22 and frame_28 and differs
		// only in the first two.
		float[] frame_0 = new float[]  {446,329,66,68, 10.5f,-2.5f};
		sp_frame = new float[][] {
		    frame_36,
		    frame_1,frame_2,frame_3,frame_4,frame_5,frame_6,frame_7,frame_8,frame_9,frame_10,frame_11,frame_12,frame_13,frame_14,
		    frame_15,frame_16,frame_17,frame_18,frame_19,frame_20,frame_21,frame_22,frame_23,frame_24,frame_25,frame_26,frame_27,frame_28,
		    frame_29,frame_30,frame_31,frame_32,frame_33,frame_34,frame_35,frame_0
		};
	}
	
	// Use this for initialization
	void Start () {
		// Init has to come first so the tables and values above are filled before this object
		// reaches c.SP_StartMon and c.SP_Start.
		Init();
		
		c.setPlaneMesh(gameObject);
		
		_spriteMaterial = gameObject.renderer.material;

		_trans = transform;
		
		c.SP_StartMon(this);

		c.SP_Start(this);
	}
	
	// Update is called once per frame
	void Update () {
		// All per-frame work happens in Update_base; its result only decides an early return, and
		// no code follows it.
		if (Update_base()) {
			return;
		}

	}
}

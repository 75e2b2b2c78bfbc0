/*
 * Defines an enemy monster on SpriteAni_mon, set up like the spider but with its own scale,
 * timing, hit values and tables. Init builds four ani_no rows and a 42-entry sp_frame list,
 * frame_0 to frame_41 in name order. Start runs Init before c.SP_StartMon and c.SP_Start see the
 * object, and Update relies wholly on Update_base.
 */
using UnityEngine;

public class SpriteAni_toad : SpriteAni_mon {
	
	//
	// Method
	//
	
	void Init() {
		//
		// Init value
		//
		enable_at_fly_unit_b = true;
		
		reverse_f = -1.0f;
		// reverse_f and org_reverse_f both -1.0, as the spider sets them.
		org_reverse_f = -1.0f;

		char_hy = 55.0f;
		
		// Speed 16, between the spider's 14 and the snail's 38.
		speed_f = 16;
		
		SpriteScale_x = 1.1296f;
		SpriteScale_y = 1.1296f;
		
		
		FrameDelayTime = 0.100f;
		
		enemy_b = true;
		
		// Hit value 7, with at_hit_prefap_hp at x -120 and y 50, the widest negative x of the
		// three monsters.
		ani_at_i = 7;
		at_hit_prefap_hp.x = -120;
		at_hit_prefap_hp.y = 50;
		
		// HP bar width 150 with hotspot (0, 100), the same as the spider.
		hp_width_f = 150;
		hp_hotspot_x = 0;
		hp_hotspot_y = 100;


		// Locals named for their value; the rows below fix the order, not this line.
		int f_ani_no_0=0;		int f_ani_no_32=32;		int f_ani_no_33=33;		int f_ani_no_34=34;		int f_ani_no_35=35;		int f_ani_no_36=36;		int f_ani_no_37=37;		int f_ani_no_38=38;		int f_ani_no_39=39;		int f_ani_no_40=40;		int f_ani_no_41=41;		int f_ani_no_28=28;		int f_ani_no_29=29;		int f_ani_no_30=30;		int f_ani_no_31=31;		int f_ani_no_16=16;		int f_ani_no_17=17;		int f_ani_no_18=18;		int f_ani_no_19=19;		int f_ani_no_20=20;		int f_ani_no_21=21;		int f_ani_no_22=22;		int f_ani_no_23=23;		int f_ani_no_24=24;		int f_ani_no_25=25;		int f_ani_no_26=26;		int f_ani_no_27=27;		int f_ani_no_1=1;		int f_ani_no_2=2;		int f_ani_no_3=3;		int f_ani_no_4=4;		int f_ani_no_5=5;		int f_ani_no_6=6;		int f_ani_no_7=7;		int f_ani_no_8=8;		int f_ani_no_9=9;		int f_ani_no_10=10;		int f_ani_no_11=11;		int f_ani_no_12=12;		int f_ani_no_13=13;		int f_ani_no_14=14;						
		// Row 0 runs 1 to 14, row 1 runs 16 to 27, row 2 runs 28 to 31, and row 3 runs 32 to 41
		// and then ends on 0.
		ani_no = new int[][] {
		new int[] {f_ani_no_1,f_ani_no_2,f_ani_no_3,f_ani_no_4,f_ani_no_5,f_ani_no_6,f_ani_no_7,f_ani_no_8,f_ani_no_9,f_ani_no_10,f_ani_no_11,f_ani_no_12,f_ani_no_13,f_ani_no_14},
		new int[] {f_ani_no_16,f_ani_no_17,f_ani_no_18,f_ani_no_19,f_ani_no_20,f_ani_no_21,f_ani_no_22,f_ani_no_23,f_ani_no_24,f_ani_no_25,f_ani_no_26,f_ani_no_27},
		new int[] {f_ani_no_28,f_ani_no_29,f_ani_no_30,f_ani_no_31},
		new int[] {f_ani_no_32,f_ani_no_33,f_ani_no_34,f_ani_no_35,f_ani_no_36,f_ani_no_37,f_ani_no_38,f_ani_no_39,f_ani_no_40,f_ani_no_41,f_ani_no_0},
		};
		
		sp_img_width=1024;
		sp_img_height=1024;
		// frame_0 is first in sp_frame, so position 0 matches the 0 that closes row 3.
		float[] frame_0 = new float[]  {0,0,275,118, 67.5f,-17.5f};
		
		float[] frame_1 = new float[]  {391,796,162,112, 3,-13.5f};
		float[] frame_2 = new float[]  {397,912,161,112, 2.5f,-12.5f};
		float[] frame_3 = new float[]  {205,913,167,111, 4.5f,-12};
		float[] frame_4 = new float[]  {202,357,174,112, 7,-12.5f};
		float[] frame_5 = new float[]  {460,271,179,110, 10.5f,-11.5f};
		float[] frame_6 = new float[]  {6,790,186,110, 14,-11.5f};
		float[] frame_7 = new float[]  {7,553,190,110, 17,-11.5f};
		float[] frame_8 = new float[]  {676,130,191,110, 17.5f,-12.5f};
		float[] frame_9 = new float[]  {482,118,194,111, 19,-12};
		float[] frame_10 = new float[]  {3,439,190,110, 16,-11.5f};
		float[] frame_11 = new float[]  {6,670,187,110, 13.5f,-11.5f};
		float[] frame_12 = new float[]  {275,242,181,110, 10.5f,-11.5f};
		float[] frame_13 = new float[]  {661,266,170,110, 6,-11.5f};
		float[] frame_14 = new float[]  {840,260,166,110, 4,-11.5f};
		float[] frame_15 = new float[]  {549,560,162,112, 3,-13.5f};

		float[] frame_16 = new float[]  {714,547,156,113, 6,-10};
		float[] frame_17 = new float[]  {725,665,150,116, 9,-8.5f};
		float[] frame_18 = new float[]  {729,785,144,117, 14,-8};
		float[] frame_19 = new float[]  {729,906,140,118, 19,-7.5f};
		float[] frame_20 = new float[]  {879,777,136,118, 23,-7.5f};
		float[] frame_21 = new float[]  {879,899,134,117, 25,-8};
		float[] frame_22 = new float[]  {221,638,168,125, -5,-4.0f};
		
		float[] frame_23 = new float[]  {0,118,272,129, -58,-1};
		float[] frame_24 = new float[]  {275,0,257,115, -50.5f,-17};
		float[] frame_25 = new float[]  {787,0,215,116, -29.5f,-16.5f};
		float[] frame_26 = new float[]  {272,118,210,121, -27,-14};
		float[] frame_27 = new float[]  {10,905,181,116, -9.5f,-10.5f};
		float[] frame_28 = new float[]  {379,410,156,113, 6,-10};
		float[] frame_29 = new float[]  {393,676,162,117, 3,-8};
		float[] frame_30 = new float[]  {878,658,146,112, 12,-10.5f};
		float[] frame_31 = new float[]  {875,544,146,111, 13,-11};
		
		float[] frame_32 = new float[]  {868,134,156,113, 6,-10};
		float[] frame_33 = new float[]  {374,528,165,108, 1.5f,-12.5f};
		float[] frame_34 = new float[]  {568,852,155,169, 15.5f,18};
		float[] frame_35 = new float[]  {567,676,155,168, 26.5f,18.5f};
		float[] frame_36 = new float[]  {550,390,163,168, 42.5f,18.5f};
		float[] frame_37 = new float[]  {198,470,168,168, 46,18.5f};
		float[] frame_38 = new float[]  {845,376,170,168, 51,18.5f};
		float[] frame_39 = new float[]  {204,763,168,150, 68,10.5f};
		float[] frame_40 = new float[]  {0,260,197,159, 93.5f,19};
		float[] frame_41 = new float[]  {532,0,255,112, 76.5f,-9.5f};

		// The trailing comma after frame_41 adds no entry; the list holds 42 arrays, and frame_NN
		// sits at position NN.
		sp_frame = new float[][] {
		    frame_0,
		    frame_1,frame_2,frame_3,frame_4,frame_5,frame_6,frame_7,frame_8,frame_9,frame_10,frame_11,frame_12,frame_13,frame_14,frame_15,frame_16,frame_17,frame_18,frame_19,frame_20,frame_21,frame_22,frame_23,frame_24,frame_25,frame_26,frame_27,frame_28,frame_29,frame_30,frame_31,frame_32,frame_33,frame_34,frame_35,frame_36,frame_37,frame_38,frame_39,frame_40,frame_41,
		   
		};
	}
	
	// Use this for initialization
	void Start () {
		// Init fills the tables and values before c.SP_StartMon and c.SP_Start are given this
		// object.
		Init();
		
		c.setPlaneMesh(gameObject);
		
		_spriteMaterial = gameObject.renderer.material;

		_trans = transform;
		
		c.SP_StartMon(this);

		c.SP_Start(this);
	}
	
	// Update is called once per frame
	void Update () {
		// Update_base does everything each frame; its result only triggers a return, with no code
		// after it.
		if ( Update_base() ) {
			return;
		}
		
	}
}

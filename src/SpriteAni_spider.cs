/*
 * Defines an enemy monster on SpriteAni_mon. Init sets its flags, speed, hit and HP bar values,
 * and builds four ani_no rows over values 0 to 55, along with a 56-entry sp_frame list from
 * frame_00 to frame_55 in name order. Start fills these before passing the object to c.SP_StartMon
 * and then c.SP_Start, and Update defers entirely to the inherited Update_base. Of the three
 * monsters, only this one also sets faraway_b, with farway_at_distance_x at 400.
 */
using UnityEngine;

public class SpriteAni_spider : SpriteAni_mon {
	
	//
	// Method
	//
	
	void Init() {
		//
		// Init value
		//
		enable_at_fly_unit_b = true;
		
		// The distance field is spelled farway, and any code that sets it has to use that exact
		// name.
		faraway_b = true;
		farway_at_distance_x = 400;

		// Both reverse values start at -1.0, the same pair the toad sets.
		reverse_f = -1.0f;
		org_reverse_f = -1.0f;

		char_hy = 45.0f;
		
		SpriteScale_x = 1.2f;
		SpriteScale_y = 1.2f;
		
		speed_f = 14;
		// At 0.096 s per step, the shortest delay of the three monsters.
		FrameDelayTime = 0.096f;
		
		enemy_b = true;
		
		// Hit value 8, with at_hit_prefap_hp at x -80 and y 54.
		ani_at_i = 8;
		at_hit_prefap_hp.x = -80;
		at_hit_prefap_hp.y = 54;
		
		hp_width_f = 150;
		hp_hotspot_x = 0;
		hp_hotspot_y = 100;

		
		// Declaration order here is arbitrary; only the order of the locals inside the rows below
		// matters.
		int f_ani_no_0=0;		int f_ani_no_43=43;		int f_ani_no_44=44;		int f_ani_no_45=45;		int f_ani_no_46=46;		int f_ani_no_47=47;		int f_ani_no_48=48;		int f_ani_no_49=49;		int f_ani_no_50=50;		int f_ani_no_51=51;		int f_ani_no_52=52;		int f_ani_no_53=53;		int f_ani_no_54=54;		int f_ani_no_55=55;		int f_ani_no_34=34;		int f_ani_no_35=35;		int f_ani_no_36=36;		int f_ani_no_37=37;		int f_ani_no_38=38;		int f_ani_no_39=39;		int f_ani_no_40=40;		int f_ani_no_41=41;		int f_ani_no_42=42;		int f_ani_no_20=20;		int f_ani_no_21=21;		int f_ani_no_22=22;		int f_ani_no_23=23;		int f_ani_no_24=24;		int f_ani_no_25=25;		int f_ani_no_26=26;		int f_ani_no_27=27;		int f_ani_no_28=28;		int f_ani_no_29=29;		int f_ani_no_30=30;		int f_ani_no_31=31;		int f_ani_no_32=32;		int f_ani_no_33=33;		int f_ani_no_1=1;		int f_ani_no_2=2;		int f_ani_no_3=3;		int f_ani_no_4=4;		int f_ani_no_5=5;		int f_ani_no_6=6;		int f_ani_no_7=7;		int f_ani_no_8=8;		int f_ani_no_9=9;		int f_ani_no_10=10;		int f_ani_no_11=11;		int f_ani_no_12=12;		int f_ani_no_13=13;		int f_ani_no_14=14;		int f_ani_no_15=15;		int f_ani_no_16=16;		int f_ani_no_17=17;		int f_ani_no_18=18;		int f_ani_no_19=19;					
		// Row 0 runs 1 to 19, row 1 runs 20 to 33, row 2 runs 34 to 40, and row 3 runs 41 to 55
		// and then ends on 0, the only place value 0 appears.
		ani_no = new int[][] {
		new int[] {f_ani_no_1,f_ani_no_2,f_ani_no_3,f_ani_no_4,f_ani_no_5,f_ani_no_6,f_ani_no_7,f_ani_no_8,f_ani_no_9,f_ani_no_10,f_ani_no_11,f_ani_no_12,f_ani_no_13,f_ani_no_14,f_ani_no_15,f_ani_no_16,f_ani_no_17,f_ani_no_18,f_ani_no_19},
		new int[] {f_ani_no_20,f_ani_no_21,f_ani_no_22,f_ani_no_23,f_ani_no_24,f_ani_no_25,f_ani_no_26,f_ani_no_27,f_ani_no_28,f_ani_no_29,f_ani_no_30,f_ani_no_31,f_ani_no_32,f_ani_no_33},
		new int[] {f_ani_no_34,f_ani_no_35,f_ani_no_36,f_ani_no_37,f_ani_no_38,f_ani_no_39,f_ani_no_40},
		new int[] {f_ani_no_41,f_ani_no_42,f_ani_no_43,f_ani_no_44,f_ani_no_45,f_ani_no_46,f_ani_no_47,f_ani_no_48,f_ani_no_49,f_ani_no_50,f_ani_no_51,f_ani_no_52,f_ani_no_53,f_ani_no_54,f_ani_no_55,f_ani_no_0},
		};
		
		sp_img_width=1024;
		sp_img_height=1024;
		
		// frame_00 is first in sp_frame, so position 0 carries the same number as the 0 that
		// closes row 3.
		float[] frame_00 = new float[]  {0,0,149,88, 44.5f,-22.0f};
		
		float[] frame_01 = new float[]  {1,710,137,121, 15.5f,-2.5f};
		float[] frame_02 = new float[]  {1,466,141,122, 14.5f,-2.0f};
		float[] frame_03 = new float[]  {882,0,140,126, 15,-3.0f};
		float[] frame_04 = new float[]  {454,0,138,131, 16,-4.5f};
		float[] frame_05 = new float[]  {271,838,152,133, 9,-4.5f};
		float[] frame_06 = new float[]  {152,0,152,132, 10,-4.0f};
		float[] frame_07 = new float[]  {304,0,150,131, 11,-3.5f};
		float[] frame_08 = new float[]  {592,0,147,129, 12.5f,-2.5f};
		float[] frame_09 = new float[]  {739,0,143,128, 14.5f,-3.0f};
		float[] frame_10 = new float[]  {0,90,153,127, 9.5f,-2.5f};
		float[] frame_11 = new float[]  {1,217,150,125, 10,-2.5f};
		float[] frame_12 = new float[]  {1,342,146,124, 12,-3.0f};
		float[] frame_13 = new float[]  {1,588,141,122, 14.5f,-3.0f};
		float[] frame_14 = new float[]  {838,133,140,121, 16,-3.5f};
		float[] frame_15 = new float[]  {153,254,140,121, 17,-3.5f};
		

		// frame_16 to frame_18 differ from frame_19 only in their first value and last value.
		float[] frame_16 = new float[]  {701,133,137,121, 15.5f,-3.5f};
		float[] frame_17 = new float[]  {564,133,137,121, 15.5f,-3.5f};
		float[] frame_18 = new float[]  {427,133,137,121, 15.5f,-3.5f};
		float[] frame_19 = new float[]  {290,133,137,121, 15.5f,-2.5f};
		
		// frame_01, frame_20, frame_34 and frame_41, named by the first value of each row, share
		// the same last four values: 137, 121, 15.5 and -2.5.
		float[] frame_20 = new float[]  {1,831,137,121, 15.5f,-2.5f};
		float[] frame_21 = new float[]  {283,611,140,112, 14,-7.0f};
		float[] frame_22 = new float[]  {425,707,141,103, 13.5f,-12.5f};
		float[] frame_23 = new float[]  {427,916,142,102, 19,-13.0f};
		float[] frame_24 = new float[]  {575,599,151,106, 25.5f,-11.0f};
		float[] frame_25 = new float[]  {433,490,149,110, 32.5f,-9.0f};
		float[] frame_26 = new float[]  {141,736,128,115, 4,-6.5f};
		float[] frame_27 = new float[]  {144,616,136,118, -2,-5};
		float[] frame_28 = new float[]  {569,706,189,97, -24.5f,-16.5f};
		float[] frame_29 = new float[]  {727,603,175,101, -15.5f,-13.5f};
		float[] frame_30 = new float[]  {425,601,146,106, 8,-10.0f};
		float[] frame_31 = new float[]  {282,725,135,111, 14.5f,-7.5f};
		float[] frame_32 = new float[]  {285,494,136,115, 14,-5.5f};
		float[] frame_33 = new float[]  {144,497,138,119, 15,-3.5f};

		float[] frame_34 = new float[]  {148,376,137,121, 15.5f,-2.5f};
		
		float[] frame_35 = new float[]  {578,374,147,112, -12.5f,-8};
		float[] frame_36 = new float[]  {874,376,147,108, 24.5f,-10};
		float[] frame_37 = new float[]  {592,489,168,109, 12,-8.5f};
		float[] frame_38 = new float[]  {293,254,168,120, 12,-5};
		float[] frame_39 = new float[]  {767,490,157,107, 13.5f,-9.5f};
		float[] frame_40 = new float[]  {432,374,146,115, 14,-5.5f};
		float[] frame_41 = new float[]  {153,133,137,121, 15.5f,-2.5f};

		float[] frame_42 = new float[]  {427,811,147,102, -16.5f,-16};
		float[] frame_43 = new float[]  {141,852,128,109, 36,-8.5f};
		float[] frame_44 = new float[]  {465,254,144,119, 39,-3.5f};
		float[] frame_45 = new float[]  {771,255,163,118, 40.5f,-4};
		float[] frame_46 = new float[]  {615,255,152,118, 36,-4};
		float[] frame_47 = new float[]  {876,801,140,118, 36,-5};
		float[] frame_48 = new float[]  {726,374,146,112, 36,-7};
		float[] frame_49 = new float[]  {287,375,144,117, 43,-4.5f};
		float[] frame_50 = new float[]  {760,705,152,92, 42,-19};
		float[] frame_51 = new float[]  {575,804,147,95, 43.5f,-18.5f};
		float[] frame_52 = new float[]  {720,903,147,91, 43.5f,-20.5f};
		float[] frame_53 = new float[]  {724,804,148,92, 44,-20};
		float[] frame_54 = new float[]  {571,915,148,93, 44,-19.5f};
		float[] frame_55 = new float[]  {870,924,148,90, 44,-21};

		// In name order, so each frame_NN sits at position NN; inserting an array shifts every
		// later position by one.
		sp_frame = new float[][] {
		    frame_00,
		    frame_01,frame_02,frame_03,frame_04,frame_05,frame_06,frame_07,frame_08,frame_09,frame_10,frame_11,frame_12,frame_13,frame_14,frame_15,frame_16,frame_17,frame_18,frame_19,frame_20,frame_21,frame_22,frame_23,frame_24,frame_25,frame_26,frame_27,frame_28,frame_29,frame_30,frame_31,frame_32,frame_33,frame_34,frame_35,frame_36,frame_37,frame_38,frame_39,frame_40,frame_41,frame_42,frame_43,frame_44,frame_45,frame_46,frame_47,frame_48,frame_49,frame_50,frame_51,frame_52,frame_53,frame_54,frame_55
		};
	}
	
	// Use this for initialization
	void Start () {
		// Init must run before c.SP_StartMon and c.SP_Start receive the object, so its tables and
		// values are already set.
		Init();
		
		c.setPlaneMesh(gameObject);
		
		_spriteMaterial = gameObject.renderer.material;

		_trans = transform;
		
		c.SP_StartMon(this);

		c.SP_Start(this);
	}
	
	// Update is called once per frame
	void Update () {
		// Update_base does all the per-frame work; its result only chooses an early return, and
		// nothing follows it.
		if ( Update_base() ) {
			return;
		}
		

	}
}

/*
 * Sets up the penguin enemy. Init fills the shared settings and the frame tables, and Start runs
 * Init before handing the object to the c helpers. Update then adds footstep and attack sounds
 * after the common per-frame step. Update_base runs first on every frame, and when it returns true
 * the sound checks are skipped for that frame. The sounds depend on ani_state and ani_i, so they
 * follow the ani_no layout built in Init.
 */
using UnityEngine;

// ペンギンに特化した独自処理を追加するクラス

public class SpriteAni_penguin : SpriteAni_mon
{
	/// <summary>
	/// Sound ids of the attack and of the two footsteps.
	/// </summary>
	const int C_SND_ADD_AT	=	56;
	const int C_SND_WALK_1 	=	57;
	const int C_SND_WALK_2 	=	58;

	public SpriteAni_penguin()
	{
	
	}
	// Use this for initialization
	void Init()
	{
		// Among the monsters here, only the penguin sets faraway_b and farway_at_distance_x.
		faraway_b = true;
		
		farway_at_distance_x = 500;
		
		enable_at_fly_unit_b = true;
		
		// reverse_f and org_reverse_f both start at -1, as they do in the plant and scolpion.
		reverse_f = -1;
		org_reverse_f = -1;
		char_hy = 55;
		speed_f = 30;
		FrameDelayTime = 0.1f;
		SpriteScale_x = 2.44f;
		SpriteScale_y = 2.44f;
		enemy_b = true;
		ani_at_i = 6;
		at_hit_prefap_hp.x = -150;
		at_hit_prefap_hp.y = 100;
		hp_width_f = 220;
		hp_hotspot_x = 0;
		hp_hotspot_y = 180;
		// There is one sequence per state, in the order the Update cases use: walk (0), attack
		// (1), transition into attack (2), transform (3) and return (4). Walk has 16 entries, so
		// both footstep positions, 0 and 5, fall inside it.
		ani_no = new int[][] {

			new int[] {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16, }	 ,	//  0	歩く

			new int[] {17,18,19,20,21,22,23,24, }	 ,	//  1	攻撃

			new int[] {25,26, }	 ,	//  2	攻撃モーションに遷移

			new int[] {27,28,29,30,31,32,33,34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56, }	 ,	// 3 	変身

			new int[] {57,58,59,60,61,62,63,64,65,66,67,68,69,70,71,0, }	 ,	//  4	戻る
			
			

		};

		// The sp_frame rectangles below are positions on this 1024 by 1024 sheet. For example, the
		// first one at x 2, y 878, width 117, height 128 reaches x 119 and y 1006.
		sp_img_width = 1024;	//	画像サイズ
		sp_img_height = 1024;	//	画像サイズ

		// Each row is a source rectangle (x, y, width, height) followed by the move and jump
		// values.
		sp_frame = new float[][] {
			//x,y,w,h, move, jump   <-Javaのキーワードじゃね？

		new float[] { 2,878,117,128,-31.5f, -3.5f},
		new float[] { 791,120,102,131,-8,  -10},
		new float[] { 245,726,102,147,-13, -1},
		new float[] { 747,675,85,160,-12.5f, 0.5f},
		
		new float[] { 644,393,69,165,-19.5f, -1},
		new float[] { 82,1,72,162,-20, -2.5f},
		new float[] { 2, 1,78,155,-18, -4},
		new float[] { 835,641,85,154,-15.5f,  -1.5f},
		
		new float[] { 450,788,93,143,-14.5f, -8},  //  9
		new float[] { 644,259 ,98,132,-13,  -10.5f},  
		new float[] { 550,505,92,144,-23,   1.5f},
		new float[] { 246,874,100,150,-15, 2.5f},
		
		new float[] { 354,548 ,95,156,-11.5f,   2.5f},
		new float[] { 723,869 ,82,155,-14,   2},
		new float[] { 545,779 ,90,148,-9,  -1.5f},
		new float[] { 352,825 ,93,146,-7.5f, -2.5f},
		
		new float[] { 357,258 ,99,137,-6.5f, -9},
		new float[] { 939,259 ,85,125,-25.5f,    -10},

		new float[] { 566,652,91,122,-28.5f,-13.5f },		// 18
		new float[] { 354,706,95,117,-32.5f,-14 },
		
		new float[] { 466,655,95,114,-33.5f, -15.5f},
		new float[] { 923,754,89,121,-31.5f, -14},
		
		new float[] { 841,258,97,135,-23.5f,  -2},
		new float[] { 683,120,104,137,-22,   -1},
		new float[] { 898,120,99,134,-22.5f, -2.5f},
		new float[] { 660,690 ,85,125,-25.5f,    -10},

		new float[] { 636,897,85,125f,-24.5f,    -10},
		new float[] { 658,562,85,125f,-25.5f,    -10},
		new float[] { 551,393,92,111,-33,   -14 },
		new float[] { 544,928,88,94, 6,     -33.5f},
		
		new float[] { 935,628,83,123, 5.5f,     -17},
		new float[] { 132,690,110,128, 12,     -11.5f},
		new float[] { 2,740,  117,138,20.5f,  -11.5f},
		new float[] { 132,414,  112,139,22,  -10},

		new float[] { 574,120,  105,138,   19.5f,-10.5f},
		new float[] { 351,120,  107,135,   10.5f, -10},
		new float[] { 543,259,  98,129, 8,   -8 },
		new float[] {  159,122,  79,123,     12.5f, -6},

		new float[] { 853,517,  80,119,  15,   -8},
		new float[] { 942,509,  74,114,  5,   -10.5f},
		new float[] {  456,399,  93,120, -2.5f, -10.5f},
		new float[] {    278,1,  113,118,      -0.5f, -6.5f},

		new float[] {    163,1,  115, 119,      3.5f, -6},
		new float[] {      2,618,  119,122,      -1.5f ,  -5.5f},
		new float[] {    132,558,  111,  125,      -6.5f, -6  },
		new float[] {    807,895,  98,  128,      -10,  -7.5f},

		new float[] {    455,521, 93,  127, -7.5f,-9},
		new float[] {    749,554,85,120, -9.5f,   -12.5f},
		new float[] {    847,395,87,119, -14.5f,   -12},
		new float[] {    742,259, 97,108, -22.5f,-14.5f},

		new float[] {    934,395,85,110, -7.5f,  -9.5f},
		new float[] {    391,1,   113,  92, 21.5f,-19.5f},  //58
		
		new float[] {    610,1,  104,  96, 26,  -14.5f},
		new float[] {    452,932,89,92, 23.5f,  -15.5f},
		new float[] {    714,1,  104,83, 18,   -21},
		new float[] {    920,1,  101,72, 17.5f, -24.5f},

		new float[] {    818,1,  102,67, 17,   -26},
		new float[] {    504,1,  106,117,      -35, -9},
		new float[] {    460,252,  81,145,      -37.5f, 0},
		new float[] {    356,397,  97,150,      -33.5f, 5.5f},

		new float[] {  133,263 ,113,147, -29.5f, 5},
		new float[] {  907,880 ,113,144, -24.5f,2.5f},
		new float[] {  132,824 ,109,144, -17.5f,  1.5f},
		new float[] {  246,424 ,107,144, -13.5f,  0.5f},
		
		new float[] {  240,122,108,140, -17,    -5.5f},
		new float[] {  461,120,107,130, -27.5f, -8.5f},
		new float[] {  246,569,103,157, -30.5f,    -4},
		new float[] {  247,263,108,160, -25,  -1.5f},

		new float[] {    1,164,131,157,      -29.5f,    -1},
		new float[] {  715,395,131,156,      -32.5f, 2.5f},
		new float[] {    2,324,127,150,      -32.5f, 4.5f},
		new float[] {    2,474,121,144,      -30.5f, 3.5f} 
		};

	}
	
	
	// Use this for initialization
	void Start()
	{
		// Init runs first so that every setting and table is in place before the object is passed
		// to setPlaneMesh, SP_StartMon and SP_Start.
		Init();
		
		c.setPlaneMesh(this.gameObject);
		
		_spriteMaterial = this.gameObject.renderer.material;
		
		_trans = this.transform;
		
		c.SP_StartMon(this);
		
		c.SP_Start(this);
	
	}
	
	// Update is called once per frame
	void Update()
	{
		// When Update_base reports true, the rest of the frame is skipped, including the sound
		// checks.
		if(Update_base() == true)		return;
		
		switch(ani_state)
		{
			case 0://	歩く
				// In the walk state only ani_i 0 and 5 request a sound, and every other value
				// plays nothing.
				if (ani_i == 0)	Sound_effect_set(C_SND_WALK_1);
				else
					if (ani_i == 5)	Sound_effect_set(C_SND_WALK_2);

				break;
			
		
			case 1://	攻撃
				// The attack sound is tied to ani_i 0 of state 1. States 2 to 4 have no case, so
				// this method plays nothing for them.
				if(ani_i ==0) Sound_effect_set(C_SND_ADD_AT);
				
				break;
				
		}
		
	}
}

/*
 * Sets up the red bug using only shared behaviour. Init fills the settings and the four frame
 * sequences, Start runs Init and passes the object to the c helpers, and Update runs Update_base
 * alone. Unlike the penguin, plant and scolpion, Init here leaves reverse_f, org_reverse_f,
 * enemy_b and ani_at_i untouched, so they keep whatever value they already hold.
 */
using UnityEngine;

public class SpriteAni_redbug : SpriteAni_mon
{
	public SpriteAni_redbug()
	{
	
	}
	// Use this for initialization
	void Init()
	{
		enable_at_fly_unit_b = true;
		
		SpriteScale_x = 1.26f;
		SpriteScale_y = 1.26f;
		char_hy = 64;
		speed_f = 24;
		// At 0.13, this FrameDelayTime is the longest in this document; the penguin and plant use
		// 0.1.
		FrameDelayTime = 0.13f;
		// at_hit_prefap_hp.x is positive here, while the three classes that set reverse_f to -1
		// all use negative x offsets (-150 and -80).
		at_hit_prefap_hp.x = 70;
		at_hit_prefap_hp.y = 74;
		hp_width_f = 100;
		// hp_hotspot_x is 20 here, where the other monsters use 0.
		hp_hotspot_x = 20;
		hp_hotspot_y = 120;
		// States in order: advance (14 entries), attack (12), attack motion (7) and end (16,
		// counting its closing 0).
		ani_no = new int[][] {

			new int[] {1,2,3,4,5,6,7,8,9,10,11,12,13,14 }	 ,	//  0  進む

			new int[] {15,16,17,18,19,20,21,22,23,24,25,26 }	 ,	//  1  攻撃

			new int[] {27,28,29,30,31,32,33 }	 ,	//  2	攻撃のモーション

			new int[] {34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,0 }	 ,	// 3 	終了
		};

		// The frame rectangles below lie on this 1024 by 1024 sheet. For example,
		// {341,923,158,101} reaches x 499 and y 1024, the bottom edge.
		sp_img_width = 1024;	//	画像サイズ
		sp_img_height = 1024;	//	画像サイズ

		sp_frame = new float[][] {
			//x,y,w,h, move, jump   <-Javaのキーワードじゃね？
		
		new float[] { 473,310,158,78, 47f, -36},
		new float[] {    0,1,128,166,  -16,   10},
		new float[] {    1,168,128,165,    -19,    10.5f},
		new float[] {    1,334,117,166,    -20.5f, 9},
		
		new float[] {    1,501,92,168, -14,   8},  //  4
		new float[] {    1,670, 79,169,  -1.5f, 7.5f},
		new float[] {    1,840, 79,168,  -0.5f,  8},
		new float[] {  130, 1,  77,169,   -1.5f, 9.5f},
		
		new float[] {  130, 171, 76,169,  -2,  9.5f},
		new float[] {  130, 341, 75,169,  -3.5f,  9.5f},
		new float[] {  940,503,  75,167,  -4.5f,  9.5f},
		new float[] {  941,293,  78,166,  -6,   9},
		
		new float[] {  117,858,  96,165,     -10,  8.5f},  //  12
		new float[] {  227,1,  110,163,   -16,   9.5f},  
		new float[] {  227,165, 121,164,  -16.5f,  10},
		new float[] {  227,330 ,107,168,  -18.5f,    6},
		
		new float[] { 227, 499,111,166,  -16.5f,    1},
		new float[] { 227, 666,109,164,  -14.5f,   -5},
		new float[] { 227, 831,112,164,  -13,-7},
		new float[] { 349,1,  114,166,   -12,-7},

		new float[] {  349,168,  111,169,     -15.5f, -4.5f},
		new float[] {  349,338 ,107,141,   -36.5f,-3.5f},
		new float[] {  349,480 ,151,140,   38.5f, -6},
		new float[] {  349,621 ,145,144,   35.5f, -2},

		new float[] {  349,766 , 144,155,   35,   4.5f},
		new float[] {  501,1 ,  143,150,   22.5f, 0},
		new float[] {  501,152 ,139,155,    -4.5f, -4.5f},
		new float[] {  109,511 ,  107,168,  -18.5f, 6},

		new float[] {  501,477 ,  121,174,  -9.5f, 5},  //  24
		new float[] {  501,652  , 112,139,  -12,-17.5f},
		new float[] {  501,792 , 154,149,    -49, 9.5f},
		new float[] {  656,1 ,  147,134,   -41.5f,1},

		new float[] {  656,136 ,141,151,  -29.5f, 4.5f},
		new float[] {  656,288 ,126,169,  -21,   7.5f},
		new float[] {  656,458 , 107,168,  -18.5f,6},
		new float[] {  656,627 ,134,167,   -16,   6.5f},

		new float[] {  656,795 ,  112,136,  -12,-19},
		new float[] {  804,1 ,  154,145,    -49,   7.5f},
		new float[] {  804,147,  147,129,    -41.5f, -1.5f},
		new float[] {  792,291,  147,112,   -30.5f,-10},

		new float[] {  792,404 ,135,109,  -15.5f,-11.5f},
		new float[] {  793,516 , 131,131,  -2.5f, -1.5f},
		new float[] {  797,653, 131,103,   40.5f, -16.5f},
		new float[] { 837,772 ,   147,105,  47.5f,-15.5f},  //  44

		new float[] {  847,885 ,   154,112,  49,-14},
		new float[] {  341,923 ,158,101,   47,-20.5f},
		new float[] {  471,391,   158,78,    47, -36},
		new float[] {  672,942,  158,80,  47, -37},

		new float[] { 507,942,158,80,     47,   -37}

		};

	}
	
	
	// Use this for initialization
	void Start()
	{
		// Init runs before the c calls so the tables exist when the object is handed over.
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
		
		// Nothing follows Update_base, so its result only matters for code added after it.
		if(Update_base() == true)		return;
		
	}
}

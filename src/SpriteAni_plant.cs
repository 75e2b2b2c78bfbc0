/*
 * Sets up the plant enemy, which has no behaviour of its own. Init fills the shared settings and
 * frame tables, Start runs Init and hands the object to the c helpers, and Update only runs
 * Update_base.
 */
using UnityEngine;

public class SpriteAni_plant : SpriteAni_mon
{
	public SpriteAni_plant()
	{
	
	}
	// Use this for initialization
	void Init()
	{
		enable_at_fly_unit_b = true;
		
		// reverse_f and org_reverse_f start equal at -1, as in the penguin and scolpion.
		reverse_f = -1;
		org_reverse_f = -1;
		char_hy = 45;
		
		SpriteScale_x = 2;
		SpriteScale_y = 2;
		speed_f = 14;
		FrameDelayTime = 0.1f;
		enemy_b = true;
		// ani_at_i is 4 here, the same value the scolpion uses.
		ani_at_i = 4;
		at_hit_prefap_hp.x = -80;
		at_hit_prefap_hp.y = 104;
		hp_width_f = 150;
		hp_hotspot_x = 0;
		hp_hotspot_y = 150;
		// There are four sequences, one per state in this order: wander (17 entries), attack (7),
		// attack motion (8) and change (19, counting its closing 0).
		ani_no = new int[][] {

			new int[] {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17 }	 ,	//  0	さまよう

			new int[] {18,19,20,21,22,23,24 }	 ,	//  1  攻撃

			new int[] {25,26,27,28,29,30,31,32 }	 ,	//  2	攻撃のモーション

			new int[] {34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,49,50,51,0 }	 ,	// 3 	変化

		};

		// The frame rectangles below lie on this 1024 by 1024 sheet. For example,
		// {909,848,111,174} spans x 909 to 1020 and y 848 to 1022.
		sp_img_width = 1024;	//	画像サイズ
		sp_img_height = 1024;	//	画像サイズ

		sp_frame = new float[][] {
			//x,y,w,h, move, jump   <-Javaのキーワードじゃね？
		
		new float[]{460,655,125,106,26,-3.5f},
		new float[]{912,283,110,144,21.5f,7.5f},
		new float[]{597,600,122,140,15.5f,5.5f},
		new float[]{457,872,135,138,9,6.5f},

		new float[]{2,581,153,129,-5,4},
		new float[]{1,291,154,143,-15.5f,9},
		new float[]{2,1,162,136,-4.5f,5.5f},
		new float[]{865,0,151,121,0,1},

		new float[]{441,0,130,114,1.5f,-2.5f},
		new float[]{763,621,118,113,-2.5f,-3},
		new float[]{800,256,110,131,-0.5f,2},
		new float[]{743,109,107,140,5,7.5f},

		new float[]{770,480,122,138,10.5f,10.5f},
		new float[]{883,123,132,129,9.5f,9},
		new float[]{304,2,136,122,6.5f,5.5f},
		new float[]{459,270,135,129,9,5},

		new float[]{595,457,123,139,16,6},
		new float[]{601,746,114,147,19.5f,9},
		new float[]{779,734,113,144,20,7.5f},
		new float[]{909,848,111,174,19,22.5f},

		new float[]{310,277,145,168,0,24.5f},
		new float[]{722,388,187,91,-22,-13},
		new float[]{607,373,112,83,-1.5f,-19},
		new float[]{614,902,113,108,-2,-9.5f},

		new float[]{3,853,105,144,13,7.5f},
		new float[]{750,879,113,144,20,7.5f},
		new float[]{312,730,142,148,5.5f,9.5f},
		new float[]{165,892,135,129,21,2},

		new float[]{911,428,110,135,18.5f,5},
		new float[]{460,516,130,138,28.5f,11.5f},
		new float[]{306,126,149,148,38,14.5f},
		new float[]{160,435,149,147,38,15},

		new float[]{160,583,148,164,37.5f,21.5f},
		new float[]{907,703,113,144,20,7.5f},
		new float[]{163,748,145,142,4,6.5f},
		new float[]{315,448,135,128,21,1.5f}, 	
		
		new float[]{911,565,109,136,19,6.5f},
		new float[]{165,1,138,141,33.5f,12},
		new float[]{159,143,145,147,36,15},
		new float[]{312,577,144,149,35.5f,14},

		new float[]{458,122,144,147,36.5f,15},
		new float[]{2,140,155,149,27,15},
		new float[]{158,292,149,141,25,14},
		new float[]{2,711,152,140,23.5f,12.5f},

		new float[]{2,436,154,144,23.5f,15.5f},
		new float[]{604,111,136,139,31.5f,13},
		new float[]{315,882,135,128,31,7.5f},
		new float[]{662,251,134,118,30.5f,2.5f},

		new float[]{459,401,134,111,30.5f,-1},
		new float[]{706,0,132,108,29.5f,-2.5f},
		new float[]{572,2,128,107,27.5f,-3},
		new float[]{461,763,125,106,26,-3.5f},



		};

	}
	
	
	// Use this for initialization
	void Start()
	{
		// Init comes first so its values are set before this object is passed to c.setPlaneMesh,
		// c.SP_StartMon and c.SP_Start.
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
		
		// Nothing follows Update_base here, so a true or false result ends the frame the same way.
		if(Update_base() == true)
			return;
		
		
	}
}

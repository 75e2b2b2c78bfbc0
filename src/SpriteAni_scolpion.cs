/*
 * Sets up the scolpion enemy. Init fills the shared settings and four frame sequences. Start runs
 * Init, then hands the object to c.setPlaneMesh, c.SP_StartMon and c.SP_Start in that order.
 * Update only runs Update_base.
 */
using UnityEngine;

public class SpriteAni_scolpion : SpriteAni_mon
{
	public SpriteAni_scolpion()
	{
	
	}
	// Use this for initialization
	void Init()
	{
		enable_at_fly_unit_b = true;
		
		// reverse_f and org_reverse_f start equal at -1, as in the penguin and plant.
		reverse_f = -1;
		org_reverse_f = -1;
		char_hy = 68;
		
		SpriteScale_x = 1.2f;
		SpriteScale_y = 1.2f;
		// A speed_f of 60 is twice the penguin's 30 and more than four times the plant's 14.
		speed_f = 60;
		// At 0.06, this is the shortest FrameDelayTime in this document, against 0.1 for the
		// penguin and plant and 0.13 for the redbug.
		FrameDelayTime = 0.06f;
		enemy_b = true;
		ani_at_i = 4;
		// The x offset of -80 matches the plant, but the y offset is lower, at 54 against the
		// plant's 104.
		at_hit_prefap_hp.x = -80;
		at_hit_prefap_hp.y = 54;
		hp_width_f = 150;
		hp_hotspot_x = 0;
		hp_hotspot_y = 120;
		// States in order: advance (16 entries), attack (9), attack motion (8) and end (16,
		// counting its closing 0).
		ani_no = new int[][] {

			new int[] {1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16 }	 ,	//  0　進む

			new int[] {17,18,19,20,21,22,23,24,25 }	 ,	//  1	攻撃

			new int[] {26,27,28,29,30,31,32,33 }	 ,	//  2	攻撃のモーション

			new int[] {34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,0 }	 ,	// 3 	終了
		};

		// The frame rectangles below lie on this 1024 by 1024 sheet. For example, {840,950,175,67}
		// reaches x 1015 and y 1017.
		sp_img_width = 1024;	//	画像サイズ
		sp_img_height = 1024;	//	画像サイズ

		sp_frame = new float[][] {
			//x,y,w,h, move, jump   <-Javaのキーワードじゃね？
		new float[] { 652,  946,  172,   68,  17.5f,-51},
		new float[] {    134,    563,  126,  137,  -22.5f, -16.5f},
		new float[] {    416,    321,  127,  137,  -22, -16.5f},
		new float[] {    281,    205,  127,  137,  -22, -16.5f},

		new float[] {    144,    209,  128,  138,  -21.5f, -16},  //  4
		new float[] {    536,    606,  128,  138,  -21.5f,  -15},  
		new float[] {    133,    381,  125,  140, -23,   -15},
		new float[] { 730,    23,  121,  140,  -25,   -15},

		new float[] {    1,  706,  120,  142,  -25.5f, -14},
		new float[] {    0,  860,  120,  142,  -25.5f,    -14},
		new float[] {    1,  398,  121,  143,  -26,  -13.5f},
		new float[] {    0,  551,  122,  143,  -25.5f, -13.5f},
		
		new float[] {    0,  239,  123,  143,  -26,  -14.5f},  //  12
		new float[] {  456,   21, 123, 142,  -25,    -15},
		new float[] {  877,    0, 123, 140,  -24,    -16},
		new float[] {  139,  714, 124, 138,  -23.5f,    -16},

		new float[] {    131, 868, 125,137,   -23,   -16.5f}, //  16
		new float[] {    265, 373, 128,137,  -19.5f,  -16.5f},
		new float[] {    312,  23, 126,142,   -14.5f, -14},
		new float[] {    0,  17, 140,173,  -0.5f, 1.5f},
		
		new float[] { 858, 685, 144, 100, -27.5f, -33},
		new float[] {693, 647, 143,101, -26,    -32.5f},
		new float[] {705,535, 138, 105 ,  -23.5f ,-30.5f},
		new float[] {877, 426, 132, 114,  -20.5f,  -27},
		
		new float[] {515, 887, 128,125, -19.5f, -22.5f},
		new float[] { 723,390, 128,133,  -19.5f,-18.5f},
		new float[] {573, 191, 128,137, -19.5f,  -16.5f},
		new float[] {152, 26, 147,146, -33,  -15},
		
		new float[] {883, 291, 129,126, -20,    -23},
		new float[] {391, 612,128,125,  -19.5f, -23.5f},
		new float[] {526, 756,125,123,  -18,    -24.5f}, // 32
		new float[] {394, 755, 125,123,-17,   -23.5f},
		
		new float[] {401, 468, 126,129,  -18.5f,  -20.5f},
		new float[] {584, 338 ,127,134,  -19,  -18},
		new float[] {723, 212 , 128,137,  -19.5f,-16.5f},
		new float[] {557, 480 ,146,118,  -31.5f,  -28},  // 36

		new float[] {878,161, 121,118,   -13,   -19},

		new float[] {435, 176,  108,142, 7.5f,-7},
		new float[] {602, 14, 112,141,  14.5f, -7.5f},
		new float[] {275, 739, 114,139,     15.5f, -8.5f},
		
		new float[] {272,543 ,112,139,   15.5f, -8.5f},
		new float[] {265, 890,  111,131,      15, -12.5f},
		new float[] {383, 900, 120,111,    19.5f, -22.5f},
		new float[] { 870, 562,  139,111,   29,   -22.5f},  // 44

		new float[] {682, 756,  149,97,   30,-29.5f},
		new float[] {840, 950,  175,67,   19,    -47.5f},
		new float[] {842, 799,  172,68,  17.5f,  -51},
		new float[] {657,  865 ,  172,68,   16.5f,   -51},
		
		new float[] {841, 874, 171,68,    17,   -51}
		};

	}
	
	// Use this for initialization
	void Start()
	{
		// Init runs first so the settings exist before the object is handed to the c calls.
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
		
		// Update_base is the whole per-frame step for this monster.
		if(Update_base() == true)		return;
		
	}
}

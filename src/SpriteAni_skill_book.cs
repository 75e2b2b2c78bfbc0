/*
 * Drives the skill book sprite through two states, switched from outside by SetAni_Active and
 * SetAni_Deactive. Because it derives from SpriteAni, Start skips SP_StartMon and Update calls
 * c.SP_Update directly instead of Update_base.
 */
using UnityEngine;

public class SpriteAni_skill_book : SpriteAni
{
	public SpriteAni_skill_book()
	{
	
	}
	// Use this for initialization
	void Init()
	{
		SpriteScale_x = 1.2f;
		SpriteScale_y = 1.2f;
		speed_f = 200;
		ani_no = new int[][] {

			new int[] {1,2,3,4,5,6,7,8,9 }	 ,	//  0	止まっている時

			new int[] {10,11,12,13,14,15,16,0 }	 ,	//  1	書く時
		};

		sp_img_width = 256;	//	画像サイズ
		sp_img_height = 256;	//	画像サイズ

		sp_frame = new float[][] {
			//x,y,w,h, move, jump   <-Javaのキーワードじゃね？
		new float[] {144,70,49,45,1,1},
		new float[] {3,1,64,56,1.5f,5.5f},
		new float[] {	72,3,63,56,2,6.5f},
		new float[] {	3,195,63,57,2,6},

		new float[] {	68,194,63,58,2,5.5f}, //  4
		new float[] {	67,126,63,60,2,4.5f},
		new float[] {	68,67,63,57,2,3},
		new float[] {  2,65,64,60,1.5f,4.5f},
		
		new float[] { 2,129,63,60,1,4.5f},
		new float[] {135,124, 62,58 ,0.5f,5.5f},
		new float[] {204,51, 48,46,0.5f, 1.5f},
		new float[] {146,198, 48,47, 0.5f, 1},
		
		new float[] {204,201, 46,48, 0.5f, 0.5f},
		new float[] {204,149, 47,47, 1, -1},
		new float[] {204,99, 48,46,1.5f,-1.5f},
		new float[] {147,10, 50,45, 1.5f, -1},
		
		new float[] {202,5, 50,44, 1.5f, -0.5f}


		};

	}
	
	
	void SetAni_state(int n)
	{
		// Asking for the current state returns early, so repeated calls never reach
		// SP_AniState_reset.
		if(ani_state == n) return;
		
		ani_state = n;
		
		// ani_state is assigned before the reset, so the reset receives the object already in its
		// new state.
		c.SP_AniState_reset(this);
		
	}
	
	/// <summary>
	/// Active selects state 0, which ani_no labels as standing still; Deactive selects state 1,
	/// labelled as writing.
	/// </summary>
	public void SetAni_Active()	{	SetAni_state(0);	}
	
	public void SetAni_Deactive()	{	SetAni_state(1);	}
	
	//------------------------
	
	// Use this for initialization
	void Start()
	{
		Init();
		
		c.setPlaneMesh(this.gameObject);
		
		_spriteMaterial = this.gameObject.renderer.material;
		
		_trans = this.transform;
		
		c.SP_Start(this);
	
	}
	
	// Update is called once per frame
	void Update()
	{
		
		c.SP_Update(this);
		
	}
}

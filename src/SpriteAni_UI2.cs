using UnityEngine;

/*
 //게임 UI SpriteAni
 //SpriteAni.cs 상속
프로토타입 선언후 구현 부분 필요 시 선언 Init(),Update(), Update_xxx(), Set_xxx()  
 * Use: SpriteAni_Player.cs
 */
public class SpriteAni_UI2 : SpriteAni
{
	private const int C_IMG_SPELL_GUAGE_I = 1;
	public Vector3 start_v;
	private float height_skill_counter;
	/// <summary>
	/// Default true: only states set up in Start (5..10) ever run Update; every other piece stays
	/// static.
	/// </summary>
	private bool no_update_b = true;
	void Init ()
	{
		ani_move_b = false;//이미지 동작 on / off
		move_scroll_b = false;
		//이미지 분할 갯수에 따른 이미지 프레임 번호 배열 :
		ani_no = new int[][] {
			new int[]{2},//.spell_pan
			new int[]{4},//.card_panel_o
			new int[]{3},//.cardpan_cp
			new int[]{14},//.corn_x
			new int[]{13},//.corn_x_max
			new int[]{6,5},//.Left_arrow
			new int[]{8,7},//.Right_arrow
			new int[]{10,9},//.Left_arrow2
			new int[]{12,11},//.Right_arrow2
			new int[1],//.corn_card_ren_rect
			new int[]{1},//.spell_pan_guage
		};
		//textureSize
		sp_img_width = 1024;
		sp_img_height = 1024;
		/*								x		y		w		h		r		b(bottom)  sx		sy		a*/
		sp_frame = new float[][] {
			new float[]{2,625,212,99,0,0},//.spell_pan					0
			new float[]{2,726,166,59,1,0},//.card_panel_o			    1
			new float[]{2,2,172,355,0,0},//.cardpan_cp					2
			new float[]{353,2,2,297,0,0},//.corn_x						3
			new float[]{177,2,173,355,0,0},//.corn_x_max				4
			new float[]{568,625,86,86,0,0},//.center_arrow_l				5
			new float[]{744,625,86,86,0,0},//.center_arrow_l2			6
			new float[]{392,625,86,86,0,0},//.center_arrow_r				7
			new float[]{920,625,86,86,0,0},//.center_arrow_r2			8
			new float[]{832,625,86,86,0,0},//.skill_arrow_l				9
			new float[]{480,625,86,86,0,0},//.skill_arrow_l2				10
			new float[]{216,625,86,86,0,0},//.skill_arrow_r				11
			new float[]{656,625,86,86,0,0},//.skill_arrow_r2				12
			new float[]{816,359,110,110,0,0},//.corn_card_ren			13
			new float[]{2,359,812,264,0,0},//.spell_pan_guage				14
		};
	}

	public void Set_Spell_Pan ()
	{
		hit_r_bojung_h = 30;
		hit_r_bojung_y = -15;
		no_update_b = false;
		move_scroll_b = false;
	}

	public void Set_Card_Pan ()
	{
		hit_r_bojung_h = 50;
		hit_r_bojung_y = -25;
		no_update_b = false;
		move_scroll_b = false;
		// Arrows keep their frame index instead of auto-advancing; the frame is chosen from
		// outside.
		increase_aniSW = false;
	}

	//스킬 게이지 셋팅 High Updatr와 겸용
	public void Set_Spell_Pan_guage ()
	{
		no_update_b = false;
		height_skill_counter = c.height_skill_counter_max;
	}

	private void Update_Spell_Pan_guage ()
	{
		height_skill_counter = c.height_skill_counter;
		// Frame 1 height (59) sets the scale base for the skill gauge, which fills toward
		// c.height_skill_counter_max.
		c.SetScale_TopBarType (this, C_IMG_SPELL_GUAGE_I, sp_frame [C_IMG_SPELL_GUAGE_I] [3], start_v, height_skill_counter, c.height_skill_counter_max);
	}
	//Start,update(), LateUpdate()에서 구현
	void Start ()
	{
		Init ();
		//Script c의 함수 호출 :
		c.setPlaneMesh (this.gameObject);

		//스프라이트 이미지 부착 :
		_spriteMaterial = this.gameObject.renderer.material;

		_trans = transform;

		//각 객체별로 표시할 프레임 정보 출력
		switch (ani_state) {
		case 9:		//.spell_pan
			Set_Spell_Pan ();
			break;
		case 11:		//.corn_card_ren_rect
			// Hit area set once here, since this state keeps no_update_b true and never refreshes
			// it.
			c.SetHitArea (this);
			break;
		case 10:		//.spell_pan_guage
			Set_Spell_Pan_guage ();
			break;
		case 5:		//.skill_arrow_l
		case 6:		//.skill_arrow_r
		case 7:		//.skill_arrow_l2
		case 8:		//.skill_arrow_r2	
			Set_Card_Pan ();
			break;
		}

		//부모 객체에 SpriteAni_p.cs를 넣어줌 :
		c.SP_Start (this);
		start_v = _trans.position;
	}

	void Update ()
	{
		// Made behind (z 100) and shown by being moved in front: drawn while in front.
		SetZ_Is_without_active (_trans.position.z <= 0f);
		if (no_update_b)
			return;
		switch (ani_state) {
		case 5:		//.skill_arrow_l
		case 6:		//.skill_arrow_r
		case 7:		//.skill_arrow_l2
		case 8:		//.skill_arrow_r2
		case 9:		//.spell_pan
			// Hit areas are refreshed every frame so touch input follows these pieces if they
			// move.
			c.SetHitArea (this);
			break;
		case 10:		//.spell_pan_guage
			Update_Spell_Pan_guage ();
			break;
		}
	}
}		//Anim 클래스 

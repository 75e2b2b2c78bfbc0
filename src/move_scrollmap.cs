/*
 * Shows a world map of 40 castle points, each with a castle sprite and two flag sprites, plus a
 * cursor and a tutorial text box, and scrolls the map toward a touched point. Awake creates every
 * sprite up front. Each frame Update_m refreshes visibility, frames and positions from the castle
 * arrays in c, then scrolls this transform. Castle_get_i_and_move_map is the touch hit test that
 * other code calls.
 */
using UnityEngine;
using System.Collections;

public struct POSITION
{
	public float x;
	public float y;

    public POSITION(float ax, float ay)
    {
        x = ax;
        y = ay;
    }
};

public class move_scrollmap : MonoBehaviour
{
	const int C_POINT_MAX = 40;
	const int C_UI8_OBJ_MAX = 2;

	/// <summary>
	/// Index of the text box in the ui8 arrays; index 1 is the cursor.
	/// </summary>
	const int C_BOX_I = 0;
    const int C_UI8_CURSOR_1_I = 1;
	/// <summary>
	/// Scene_Txt always writes this many lines, padding shorter messages with empty strings.
	/// </summary>
	const int C_TXT_MAX = 4;

	private Transform _trans;
	public float speed_x = 0.01f;

	private GameObject[] ui3_castle_obj = new GameObject[C_POINT_MAX];
	private SpriteAni_UI_map[]    ui3_castle_sp = new SpriteAni_UI_map[C_POINT_MAX];

	private GameObject[] ui3_flag_enable_build_obj = new GameObject[C_POINT_MAX];
	private SpriteAni_UI_map[]    ui3_flag_enable_build_sp = new SpriteAni_UI_map[C_POINT_MAX];
	/// <summary>
	/// Grows without bound; taken modulo 4 it gives a repeating 0 to 4 offset, e.g. 5.5 seconds
	/// gives 1.5.
	/// </summary>
	private float enable_build_dy_f = 0;

	private GameObject[] ui3_flag_downgraded_obj = new GameObject[C_POINT_MAX];
	private SpriteAni_UI_map[]    ui3_flag_downgraded_sp = new SpriteAni_UI_map[C_POINT_MAX];
	
    private GameObject[] ui8_obj = new GameObject[C_UI8_OBJ_MAX];
	private SpriteAni_UI8[] ui8_sp     = new SpriteAni_UI8[C_UI8_OBJ_MAX];
	private GameObject medal_obj;

	/// <summary>
	/// Indexed as [message][line]; message 0 greets, message 1 explains upgrading.
	/// </summary>
	private string[][] scene_kor_s = new string[][]
	{
		new string[]{ "환영합니다!","첫 전투 지역입니다.",string.Empty,"클릭해주세요." },
		new string[]{ "세번 업그레이드를","해야만","다음 스테이지가","열립니다." },
	};

	private string[][] scene_eng_s = new string[][]
	{
		new string[]{ "Welcome!","Click here to begin","your conquest!" },
		new string[]{ "You must upgrade","third to unlock","next stage." },
	};

	private bool displayed_txt_b = false;
	/// <summary>
	/// Seconds to wait before the text box may appear; it is lowered each frame via c.Decrease.
	/// </summary>
	private float delay_txt_created_f = 1.0f;
	
	private void Scene_Txt(int n){
		
		for (int i = 0; i < C_TXT_MAX; i++) {
			ui8_sp[C_BOX_I].TXT_set_line_txt(i, (i < (c.Lang_IsKorean() ? scene_kor_s[n].Length : scene_eng_s[n].Length)) ? (c.Lang_IsKorean() ? scene_kor_s[n][i] : scene_eng_s[n][i]) : string.Empty );
		}
		ui8_sp[C_BOX_I].TXT_Update_by_user ();
	}
	
	private void UI3_create(GameObject[] obj, SpriteAni_UI_map[] sp, int i, int ui_state_n, int z){
		
		// Castles get z -4, build flags -6 and downgrade flags -2, as passed by Awake.
		obj[i] = (GameObject)Instantiate( Resources.Load("Objects/_menu/menu_ui"), transform.position, transform.rotation);
		obj[i].AddComponent<SpriteAni_UI_map>();
		obj[i].transform.position=c.SetVector3_z(obj[i].transform.position, z);
		
		sp[i] = obj[i].GetComponent<SpriteAni_UI_map>();
		sp[i].ani_state = ui_state_n;
	}
	
	private void UI8_create(int i, int ui_state_n, int z){
		
		ui8_obj[i] = (GameObject)Instantiate( Resources.Load("Objects/_game/game_ui4"), transform.position, transform.rotation);
		ui8_obj[i].AddComponent<SpriteAni_UI8>();
		ui8_obj[i].transform.position=c.SetVector3_z(ui8_obj[i].transform.position, z);
		
		ui8_sp[i] = ui8_obj[i].GetComponent<SpriteAni_UI8>();
		ui8_sp[i].ani_state = ui_state_n;
	}

    private void Awake()
    {
        _trans = this.transform;
        
        //-----オブジェクト生成
        c.setPlaneMesh(gameObject);

        for(int i=0; i<C_POINT_MAX; ++i){
        
			UI3_create(ui3_castle_obj, ui3_castle_sp, i, 9, -4 );
			UI3_create(ui3_flag_enable_build_obj, ui3_flag_enable_build_sp, i, 12, -6 );
			UI3_create(ui3_flag_downgraded_obj, ui3_flag_downgraded_sp, i, 11, -2 );
		}
        for(int i=0; i<C_UI8_OBJ_MAX; ++i){
        	
        	// i=0 makes the text box with state 5 at z 8; i=1 makes the cursor with state 4 at z
        	// 8-16=-8.
        	UI8_create(i, (5-i) , 8-(i<<4));
		}
    }

	//---
	private IEnumerator MoveMap(float dsx, float dsy){

		//	少し待つ
		yield return new WaitForSeconds(0.05f);
		
		MoveMap_m(dsx, dsy);

        yield break;
	}
	
	private void MoveMap_m(float dsx, float dsy){
		
		// Example: start 0, dsx 1000 and the right-guide flag set give a target x of 1000-300=700.
		c.bg_distance_to_x = c.bg_start_x + dsx - ((c.last_guide_pos_right_b ? 300: 680));
		c.bg_distance_to_y = c.bg_start_y + dsy - 320f;
		c.BgScroll_dsx_ea(10);
	}
	
	private bool Castle_get_i_ea(SpriteAni_UI_map sp ,float mp_x, float mp_y ,bool touch_dn_b, bool touch_ani_i_is_castle_b){
		
		// Only active sprites can be hit, so hidden castles and flags never take touches.
		bool ret_b = (sp.gameObject.active && c.IsValidPointRect (mp_x, mp_y, sp.hit_r)) ? true : false;
		if (ret_b) {
			
			if( touch_dn_b ){
				// Castle frames go up by 6, e.g. 1 to 7; Update_state sets the frame back to
				// level-1 on the next frame.
				sp.ani_i = touch_ani_i_is_castle_b ? (sp.ani_i + 6) : 0;			//	ステージcastleタッチの場合はanimiにして押された感じがする。
			}else{
				// The map scrolls now and the coroutine scrolls it again 0.05 s later.
				MoveMap_m(sp.distance_x,sp.distance_y);
				StartCoroutine(MoveMap(sp.distance_x,sp.distance_y));
			}
		}

		return ret_b;
	}

	public int Castle_get_i_and_move_map(float mp_x, float mp_y ,bool touch_dn_b){

		for (int j = 0; j < C_POINT_MAX; ++j){

			// Castle, build flag and downgrade flag are tested in that order, and the first hit
			// ends the search, so one touch acts on one sprite; -1 means no hit.
			if (Castle_get_i_ea(ui3_castle_sp[j], mp_x, mp_y, touch_dn_b, true) ||
			    Castle_get_i_ea(ui3_flag_enable_build_sp[j], mp_x, mp_y, touch_dn_b, false) ||
			    Castle_get_i_ea(ui3_flag_downgraded_sp[j], mp_x, mp_y, touch_dn_b, false)) {
				return j;
			}
		}
		return -1;
	}

    void Start()
    {
        belvito_debug.txt_create(transform);
    }

	public void Update_state(){

		// clv_last_n ends as the highest built index, or 0 if none is built.
		int clv=0,clv_last_n=0;
		// The flags bob with time, once a frame whatever the number of castles.
		enable_build_dy_f += Time.deltaTime;
		
		for (int i = 0; i < C_POINT_MAX; ++i) {
			clv = c.castle_build_level_n[i];
			// A level below 1 means not built, so all three sprites are hidden.
			if( clv < 1 ){
				ui3_castle_obj[i].active = false;
				ui3_flag_enable_build_obj[i].active = false;
				ui3_flag_downgraded_obj[i].active = false;
				continue;
			}
			clv_last_n=i;
			ui3_castle_obj[i].active = true;
			// Level 1 shows frame 0, level 3 frame 2.
			ui3_castle_sp[i].ani_i = clv - 1;
			ui3_flag_enable_build_obj[i].active = c.castle_enable_build_b[i]	? true : false;
			// Shown only while the build flag is off, so the two flags never appear together.
			ui3_flag_downgraded_obj[i].active 	= (!c.castle_enable_build_b[i]) && c.castle_downgraded_flag_b[i]
				? true : false;
			
			//	xyセット
			float x=c.Castle_get_x(i);
			float y=c.Castle_get_y(i);
			ui3_castle_sp[i].ResetToXY (x, y);

			//-----ui3_flag_enable_build_obj
			ui3_flag_enable_build_sp[i].ResetToXY (x+24, y+40+enable_build_dy_f % 4);
			
			//-----ui3_flag_downgraded_obj
			ui3_flag_downgraded_sp[i].ResetToXY (x+42, y+60);
			
			//-----ui8
			ui8_sp[C_UI8_CURSOR_1_I].ResetToXY (x, y + (( ui3_flag_enable_build_obj[i].active || ui3_flag_downgraded_obj[i].active ) ? 110 : 60));
			
			belvito_debug.txt_set(i,
			                 	"i:" + i + 
			                 	",lv:" + clv + 
			                 	",U:" + c.castle_enable_build_b[i] + 
			                 	",D:" + c.castle_downgraded_flag_b[i]
			                   ,ui3_castle_obj[i].transform.position);
		}
		
		// With no castle built this checks castle 0.
		ui8_obj[C_UI8_CURSOR_1_I].active=(c.castle_build_level_n[clv_last_n]==1)?true:false;

		//-----表示
		if(c.woldmap_menu_state_log==0 && clv_last_n==0 && delay_txt_created_f <= 0.0f){
			
			ui8_sp[C_BOX_I].SetZ_Is_without_active(true);
			ui8_sp[C_BOX_I].TXT_active(true);
			
			// Message 0 while castle 0 is at most level 1 and cannot be built, else message 1.
			Scene_Txt( ( (c.castle_build_level_n[clv_last_n]<=1) && !c.castle_enable_build_b[clv_last_n] ) ? 0 : 1 );
			ui8_sp[C_BOX_I].ResetToXY (c.Castle_get_x(0)+160, c.Castle_get_y(0)+80);
			displayed_txt_b=true;
			
		}else{
			
			ui8_sp[C_BOX_I].SetZ_Is_without_active(false);
			// Only turns the text off once it has been shown.
			if(displayed_txt_b) ui8_sp[C_BOX_I].TXT_active(false);
		}
		delay_txt_created_f=c.Decrease(delay_txt_created_f, Time.deltaTime, 0.0f);

		//-----ラストステージメダル
		if (clv_last_n == C_POINT_MAX - 1 && medal_obj == null) {
			medal_obj = (GameObject)Instantiate( Resources.Load("Objects/_menu/medal"), c.SetVector3_z( transform.position, -8 ), Quaternion.identity);
		}
	}

	public void Update_m(){

		Update_state();

		c.BgScrollTo (_trans);
		c.BgScrollTo_y(_trans);

	}
	
	//フレーム更新時に呼ばれる（ 毎フレーム ）
	void Update()
	{
		Update_m ();
    }
}

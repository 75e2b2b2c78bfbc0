/*
 * Runs one piece of a 1024 by 1024 sprite-sheet menu, whose role is picked by ani_state. Init sets
 * the anchor points, the ani_no table and the sp_frame rectangles. Start places the sprite
 * relative to an anchor. For states 24 and 32 it also creates three TextMesh lines from line_s. It
 * then calls c.SP_Start_menu, copies ani_i_will into ani_i and records start_v. Each frame, Update
 * calls c.SP_Update_menu and then does per-state work: stretching the window piece, driving a
 * volume bar from the sound settings, or placing the text lines under the sprite.
 */
using UnityEngine;

public class SpriteAni_UI6 : SpriteAni {
    
    /// <summary>
    /// Row of sp_frame handed to Update_bar; its column 2 gives the width argument, 217 for row 9.
    /// </summary>
    const int C_IMG_GUAGE_I = 9;
    /// <summary>
    /// Sets the size of txt_obj, txt_sp and line_s, so valid line indexes are 0 to 2.
    /// </summary>
    const int C_TXT_MAX = 3;

    const int window_01_top_height_n = 170;
    /// <summary>
    /// Read only in Update for state 11, where 560 - 280 gives a y scale of 280.
    /// </summary>
    const int window_01_mid_height_n = 560;
    const int window_01_bot_height_n = 16;

    const int window_02_top_height_n = 9;
    const int window_02_mid_height_n = 250;
    const int window_02_bot_height_n = 9;

    const int window_03_L_width_n = 170;
    const int window_03_R_width_n = 170;
    /// <summary>
    /// Works out to 170 + 170 + 320 = 660.
    /// </summary>
    const int window_03_width_n = window_03_L_width_n+window_03_R_width_n+320;

    /// <summary>
    /// Taken from the transform at the end of Start, after placement, and passed as the bar origin
    /// in Update_bar.
    /// </summary>
    public Vector3 start_v;
    /// <summary>
    /// Filled only in Start for states 24 and 32; for any other state the entries stay null.
    /// </summary>
    GameObject[] txt_obj = new GameObject[C_TXT_MAX];
    TextMesh[] txt_sp = new TextMesh[C_TXT_MAX];
    /// <summary>
    /// May be written before Start; the text meshes copy these strings when they are created.
    /// </summary>
    string[] line_s = new string[C_TXT_MAX];

    /// <summary>
    /// Anchor points set in Init; every position in Start is an offset from one of them.
    /// </summary>
    POSITION bg_p = new POSITION();
    POSITION popup_bg_p = new POSITION();
    POSITION popup_bg2_p = new POSITION();
    POSITION popup_pause_p = new POSITION();
    POSITION popup_option_p = new POSITION();

    /// <summary>
    /// Set to 320 in Init, which gives an x offset of 320/4 = 80 in state 32 and an x scale of
    /// 320/2 = 160 in Update.
    /// </summary>
    int window_03_M_width_n;

    /// <summary>
    /// Vertical step between the stacked pause-menu rows in states 5 to 15.
    /// </summary>
    int gaming_menu_height = 80;

    /// <summary>
    /// In this class only ResetToXY2 writes these; Set_CrossEffect_dsx slides from and to org_dsx.
    /// </summary>
    public float org_dsx;
    public float org_dsy;

    /// <summary>
    /// Copied into ani_i after c.SP_Start_menu, so it is the frame index left when Start returns.
    /// </summary>
    public int ani_i_will;
    /// <summary>
    /// Any nonzero value lifts nothing and instead lowers states 5 and 6 by 20 and states 7 and 8
    /// by 35.
    /// </summary>
    public int mode;
    /// <summary>
    /// Row number for states 23 and 27; in state 27, 0 selects the BGM volume and any other value
    /// the SFX volume.
    /// </summary>
    public int icon_i;

    void Init()
    {
        bg_p.x = 0;
        bg_p.y = 320;

        // Gives popup_bg_p = (270, 460), and popup_bg2_p below it at (270, 240).
        popup_bg_p. x = bg_p.x+270;
        popup_bg_p. y = bg_p.y+140;

        popup_bg2_p.x = popup_bg_p.x;
        popup_bg2_p.y = popup_bg_p.y-220;

        popup_pause_p.x = 0;
        popup_pause_p.y = 480;

        popup_option_p.x = -165;
        popup_option_p.y = 340;

        window_03_M_width_n = 320;

        // Flags are reset here, before Start, where some states turn increase_aniSW back on.
        repeatSW = false;
        move_scroll_b = false;
        increase_aniSW = false;
        
        // One row per state 0 to 40; the numbers are sp_frame row indexes, up to 50, the last of
        // its 51 rows.
        ani_no = new int[][]
        {
            new int[] {48,47},         //0 0추가돈.POP  


            new int[] {49,50},         //1 1돈인취.POP
            new int[]{-1},             //2 
            new int[]{-1},             //3 
            new int[]{-1},             //4 
            new int[]{46},             //5 







            new int[]{ 3},             //6 보유돈박스



            new int[]{45},             //7 패스




            new int[]{ 2},             //8 보유돈박스
            new int[]{44},             //9 보유돈박스



            new int[]{36},             //10출석체크.POP
            new int[]{33},             //11일일복귀.POP
            new int[]{35},             //12완료.POP

            new int[]{ 1},             //13나, 계좌회원가입POP
            new int[]{43},             //14나, 계좌회원가입POP
            new int[]{ 4},             //15나, 계좌회원가입POP

            new int[]{-1},             //16상태바
            new int[]{-1},             //17상태바
            new int[]{-1},             //18상태바
            new int[]{21,20},          //19리턴.ITEM_AD_X
            new int[]{27,26},          //20리턴.ITEM_AD
            new int[]{29,28},          //21리턴.ITEM
 
            new int[]{23,22},          //22리턴.CARD

            new int[]{10},             //23다이아몬드POP
            
            new int[]{-1},             //24
            new int[]{-1},             //25
            new int[]{-1},             //26
            


            new int[]{ 9},             //27카메라셔터

            new int[]{-1},             //28없음
            new int[]{-1},             //29없음
            
            new int[]{25,24},          //30현재맵인

         
            new int[]{37},             //31view_bgm
            new int[]{39},             //32view_sfx

            new int[]{38},             //33다시
            new int[]{15,40},          //34해제
            new int[]{14,41},          //35BGM켬
            new int[]{11,42},          //36BGM끔
            new int[]{ 5},             //37환경설정
            new int[]{ 8},             //38메인메뉴
                        
            new int[]{19},             //39창
            new int[]{18}              //40창
	    };
        // Atlas size; the first four numbers of each sp_frame row lie inside these 1024 by 1024
        // bounds.
        sp_img_width = 1024;
        sp_img_height = 1024;

        sp_frame = new float[][]
        {
            new float[] {708, 626, 314, 143 , 0, 0},    //0 0추가돈.POP  

            new float[] {  2,587, 132,48, 0, 0},    //1 1돈인취.POP
            new float[] {  2,830, 123,48, 0, 0},    //2 
            new float[] {  2,953, 218,44, 0, 0},    //3 
            new float[] {798,509, 224,40, 0, 0},    //4 
            new float[] {403,923, 214,99, 0, 0},    //5 







            new float[] {231,878, 152,58, 0, 0},    //6 보유돈박스



            new float[] {346,786, 259,60, 0, 0},    //7 패스




            new float[] {389,685, 214,99, 0, 0},    //8 보유돈박스
            new float[] {127,836, 217,40, 0, 0},    //9 



            new float[] {607,771, 415,56, 0, 0},    //10출석체크.POP
            new float[] {  2,402, 163,90, 0, 0},    //11일일복귀.POP
            new float[] {  0,999, 344,009, 0, 0},    //12완료.POP
            new float[] {  0,1013, 344, 9, 0, 0},    //13나, 계좌회원가입POP
            new float[] {153,692, 155,70, 0, 0},    //14나, 계좌회원가입POP
            new float[] {153,764, 155,70, 0, 0},    //15나, 계좌회원가입POP
            new float[] {471,848, 72,72, 0, 0},    //16상태바
            new float[] {397,848, 72,72, 0, 0},    //17상태바
            new float[] {370,461, 517,46, 0, 0},    //18상태바
            new float[] {201,412, 472,46, 0, 0},    //19리턴.ITEM_AD_X
            new float[] {231,944, 76,53, 0, 0},    //20리턴.ITEM_AD
            new float[] {310,676, 76,53, 0, 0},    //21리턴.ITEM

 
            new float[] {395,574, 76,53, 0, 0},    //22리턴.CARD


            new float[] {395,629, 76,54, 0, 0},    //23다이아몬드POP
            new float[] {556,863, 61,58, 0, 0},    //24
            new float[] {310,616, 61,58, 0, 0},    //25
            new float[] {395,519, 76,53, 0, 0},    //26


            new float[] {310,731, 76,53, 0, 0}, //27카메라셔터

            new float[] {309,944, 76,53, 0, 0},    //28없음
            new float[] {605,715, 76,54, 0, 0},    //29없음

            /* 상호창 */

            new float[] {852,55, 170,403, 0, 0},    //30병합창우
            new float[] {675,55, 170,403, 0, 0},    //31병합창좌


            new float[] {846,75,4,365, 0, 0},    //32병합창중
            new float[] {656,41,365,2, 0, 0},    //33병합창중
            new float[] {678,46, 344,4, 0, 0},    //34병합창중
            new float[] {657,830,365,17, 0, 0},    //35병합창중

            new float[] {619,852,403,170, 0, 0},    //36병합창밑



            new float[] {381,2,641,15, 0, 0},    //37병합창
            new float[] {381,25,641,13, 0, 0},    //38병합창
            new float[] {381,19,641,4, 0, 0},    //39병합창



            new float[] {889,460, 133,46, 0, -1},    //40일반버튼.OFF
            new float[] {  2,637,133,46, 0, 0},    //41일반버튼.ON
            new float[] {  2,685,140,66, -0.5f, 0},    //42일반버튼.다시OFF
            new float[] {361,138,312,87, 0, -6.5f},    //43 다시
            new float[] {460,320,213,90, 2.5f, -8},    //44 해제
            new float[] {473,227,200,91, -1, -8.5f},    //45 BGM켬
            new float[] {543,509,253,88, -0.5f, -7},    //46 BGM끔
            new float[] {333,368,125,42, 0, 0},    //47 환경설정
            new float[] {333,324,125,42, 0, 0},    //48 메인메뉴
            new float[] {206,324,125,42, 0, 0},    //49 창
            new float[] {206,368,125,42, 0, 0},    //50 창
        };
    }

    /// <summary>
    /// Callable only for states 24 and 32 after Start has run, because txt_obj is null otherwise.
    /// </summary>
    public void TXT_active(bool active_b)
    {
        for(int i =0; i < C_TXT_MAX; i++ ) {
            txt_obj[i].active = active_b;
        }
    }

    /// <summary>
    /// Only stores the string; it shows after TXT_Update_by_user, or at Start if set before it.
    /// </summary>
    public void TXT_set_line_txt(int i, string s)
    {
        line_s[i] = s;
    }

    /// <summary>
    /// Turns all three lines on as well as refreshing their text, so a prior TXT_active(false) is
    /// undone.
    /// </summary>
    public void TXT_Update_by_user()
    {
        for(int i = 0; i < C_TXT_MAX; i++ ) {
            txt_obj[i].active = true;
            txt_sp[i].text = line_s[i];
        }
    }

    /// <summary>
    /// The bar's width comes from the frame's column 2, and start_v is its fixed origin; a
    /// value_max of 1 matches the volume fields, treated as 0 to 1.
    /// </summary>
    void Update_bar(int uv_r_i, float value, float value_max)
    {
        c.SetScale_HPBarType(this, uv_r_i, sp_frame[uv_r_i][2], start_v, value, value_max, false);
    }

    void Update_bar_bgm()
    {
        Update_bar(C_IMG_GUAGE_I, c.snd_volume_bgm, 1);
    }

    void Update_bar_sfx()
    {
        Update_bar(C_IMG_GUAGE_I, c.snd_volume_sfx, 1);
    }

    /// <summary>
    /// Records the position as the cross-effect origin before moving there; only states 10, 11, 12
    /// and 24 to 26 use this instead of ResetToXY.
    /// </summary>
    void ResetToXY2(float x, float y)
    {
        org_dsx = x;
        org_dsy = y;

        ResetToXY(x,y);
    }

    /// <summary>
    /// Example: with org_dsx 271, b true and left_b true, the slide goes from 271 - 960 = -689 to
    /// 271; with b false it goes from 271 to -689.
    /// </summary>
    public void Set_CrossEffect_dsx(bool b, bool left_b)
    {
        const int distance_limit = 960;

        // Overwritten on every call, so any earlier speed is replaced by 2000.
        speed_f = 2000.0f;

        int plus_dsx = left_b == true ? -distance_limit : distance_limit;
        if( b ) {// enter
            distance_to_x = org_dsx;
            distance_x = org_dsx+plus_dsx;
        }
        else {// exit
            distance_to_x = org_dsx+plus_dsx;
            distance_x = org_dsx;
        }

        // When this flag is set, the start is made equal to the target, so the two match with no
        // gap.
        if( c.skillunit_bg_quick_move_on_start_b ) {
            distance_x = distance_to_x;
        }
    }

    /// <summary>
    /// Always calls SetZ_Is(true), then sets up the slide in or out.
    /// </summary>
    public void Post_active_sp(bool b, bool left_b)
    {
        SetZ_Is(true);

        Set_CrossEffect_dsx(b, left_b);
    }

    /// <summary>
    /// When condition_b is false, SetZ_Is(false) is called and the distance fields are left as they
    /// were.
    /// </summary>
    public void Post_active_sp_if(bool condition_b, bool b, bool left_b)
    {
        SetZ_Is(condition_b == true ? true:false);

        if( condition_b ) {
            Set_CrossEffect_dsx(b, left_b);
        }
    }

    /// <summary>
    /// Example: n = 1 gives x = -165 + 160 = -5 and y = 340 - 90 + 30 = 280; each row is 90 lower.
    /// </summary>
    public void Update_UpDn_SelectedPos_by_user(int n)
    {
        icon_i = n;
        ResetToXY(popup_option_p.x+160, popup_option_p.y-(icon_i*90)+40-10);
    }

    // Use this for initialization
    void Start () {
        // Must run first, because the anchors used in the switch are set in Init.
        Init();

        c.setPlaneMesh(gameObject);
        _spriteMaterial = gameObject.renderer.material;
        _trans = transform;

        // Extra vertical shift for the pause rows, chosen by mode or fixed.
        int bojung_y_i = 0;

        // States with no case here (2, 3, 4, 16 to 18, 28, 29) get no ResetToXY call in Start.
        switch(ani_state) {
            case 10: {
                ResetToXY2(popup_bg_p.x+1, popup_bg_p.y-1);
            }
            break;

            case 11: {
                // Gives (273, 460 - 85 - 280 + 140 = 235).
                ResetToXY2(popup_bg_p.x+3, popup_bg_p.y-85-280+140);
            }
            break;

            case 12: {
                // Gives (273, 460 - 373 = 87).
                ResetToXY2(popup_bg_p.x+3, popup_bg_p.y-373);
            }
            break;

            case 24: {
                ResetToXY2(popup_bg2_p.x+3, popup_bg2_p.y-1);

                for(int i = 0; i < C_TXT_MAX; i++ ) {
                    // Each line is cloned at the sprite's position and starts hidden until
                    // TXT_active or TXT_Update_by_user turns it on.
                    txt_obj[i] = Instantiate(Resources.Load ("Objects/_menu/txt_post_kor"), transform.position, transform.rotation) as GameObject;
                    txt_sp[i] = txt_obj[i].GetComponent<TextMesh>();
                    txt_sp[i].text = line_s[i];
                    txt_obj[i].active = false;
                }
            }
            break;

            case 25: {
                // Gives (273, 240 - 4 - 125 + 62 = 173).
                ResetToXY2(popup_bg2_p.x+3, popup_bg2_p.y-4-125+62);
            }
            break;

            case 26: {
                ResetToXY2(popup_bg2_p.x+3, popup_bg2_p.y -134);
            }
            break;

            case 5:
            case 6: {
                bojung_y_i = mode == 0 ? 0 : -20;
                // Example: with mode 0, y = 480 - 25 - 80 = 375, or 355 otherwise; state 6 sits 2
                // units to the right.
                ResetToXY(popup_pause_p.x+(ani_state == 6 ? 2:0), popup_pause_p.y-25-gaming_menu_height + bojung_y_i);
            }
            break;

            case 7:
            case 8: {
                bojung_y_i = mode == 0 ? 0 : -35;
                // With mode 0, y = 480 - 25 - 160 = 295, or 260 otherwise.
                ResetToXY(popup_pause_p.x, popup_pause_p.y-25-gaming_menu_height*2 + bojung_y_i);
            }
            break;

            case 9:
            case 13: {
                // Gives y = 480 - 25 - 240 - 50 = 165.
                ResetToXY(popup_pause_p.x, popup_pause_p.y-25-gaming_menu_height*3-50);
            }
            break;

            case 14:
            case 15: {
                bojung_y_i = 30;
                // Gives y = 480 - 25 - 320 + 30 = 165, the same height as states 9 and 13.
                ResetToXY(popup_pause_p.x, popup_pause_p.y-25-gaming_menu_height*4+bojung_y_i);
            }
            break;

            case 0:
            case 1: {
                // State 0 lands at x = -165 + 90 = -75 and state 1 at 85, both at y = 215.
                ResetToXY(popup_option_p.x + 170-80+ani_state*160, popup_option_p.y-125);
                increase_aniSW = true;
                // Hit-area corrections, also used by states 34 to 36 and by the battle popup
                // buttons.
                hit_r_bojung_h = 30;
                hit_r_bojung_y = -15;
            }
            break;

            case 19: {
                ResetToXY(popup_option_p.x + 10, popup_option_p.y + 40-15);
                increase_aniSW = true;
            }
            break;

            case 20: {
                ResetToXY(popup_option_p.x + 10, popup_option_p.y - 80-15+30);
                increase_aniSW = true;
            }
            break;

            case 21: {
                ResetToXY(popup_option_p.x + 320, popup_option_p.y + 40-15);
                increase_aniSW = true;
            }
            break;

            case 22: {
                ResetToXY(popup_option_p.x + 320, popup_option_p.y - 80-15+30);
                increase_aniSW = true;
            }
            break;

            case 23: {
                // Uses the icon_i value that was set before Start.
                Update_UpDn_SelectedPos_by_user(icon_i);
            }
            break;

            case 27: {
                // With icon_i 0, the bar starts at (5, 365); each further row is 90 lower,
                // matching the row step in Update_UpDn_SelectedPos_by_user.
                ResetToXY(popup_option_p.x + 170, popup_option_p.y - 90*icon_i+40-15);
            }
            break;

            case 30: {
                ResetToXY(popup_option_p.x + 360+18, popup_option_p.y + 150+2);
                increase_aniSW = true;
            }
            break;
            
            case 31: {
                ResetToXY(popup_option_p.x + 1, popup_option_p.y + 1);
            }
            break;

            case 32: {
                // Gives x = -165 + 85 + 80 = 0, at y = 340.
                ResetToXY(popup_option_p.x + 85+window_03_M_width_n/4, popup_option_p.y);

                for(int i = 0; i < C_TXT_MAX; i++ ) {
                    txt_obj[i] = Instantiate(Resources.Load ("Objects/_menu/txt_post2_kor"), transform.position, transform.rotation) as GameObject;
                    txt_sp[i] = txt_obj[i].GetComponent<TextMesh>();
                    txt_sp[i].text = line_s[i];
                    // Each line's scale is passed through c.SetVector3_2x with a factor of 1.5.
                    txt_sp[i].transform.localScale = c.SetVector3_2x(txt_sp[i].transform.localScale, 1.5f);
                    txt_obj[i].active = false;
                }
            }
            break;

            case 33: {
                ResetToXY(popup_option_p.x + 330-1, popup_option_p.y-1);
            }
            break;
            
            case 34: {
                ResetToXY(popup_option_p.x + 170-80, popup_option_p.y-100);
                increase_aniSW = true;
                hit_r_bojung_h = 30;
                hit_r_bojung_y = -15;
            }
            break;

            case 35: {
                ResetToXY(popup_option_p.x + 170+80, popup_option_p.y-100);
                increase_aniSW = true;
                hit_r_bojung_h = 30;
                hit_r_bojung_y = -15;
            }
            break;

            case 36: {
                ResetToXY(popup_option_p.x + 170, popup_option_p.y-110);
                increase_aniSW = true;
                hit_r_bojung_h = 30;
                hit_r_bojung_y = -15;
            }
            break;

            case 37: {
                ResetToXY(popup_option_p.x + 150, popup_option_p.y + 60-15);
            }
            break;

            case 38: {
                ResetToXY(popup_option_p.x + 150, popup_option_p.y - 60-15+30);
            }
            break;

            case 39:
            case 40: {
                // Fixed position that does not depend on any anchor.
                ResetToXY(100, 500);
            }
            break;
        }
        // Called after placement, so it sees the final start position.
        c.SP_Start_menu(this);

        ani_i = ani_i_will;

        // Captured last, after c.SP_Start_menu, so Update_bar measures from the settled position.
        start_v = _trans.position;
    }

    // Update is called once per frame
    void Update () {
        c.SP_Update_menu(this);
       
        switch(ani_state) {
            case 11: {
                // Re-applied every frame, after c.SP_Update_menu.
                _trans.localScale = c.SetVector3_y(_trans.localScale, window_01_mid_height_n-280);
            }
            break;

            case 27: {
                // Reads the volume every frame, so a change to c's volume shows on the next frame.
                if( icon_i == 0 ) {
                    Update_bar_bgm();
                }
                else {
                    Update_bar_sfx();
                }
            }
            break;

            case 32: {
                // Re-applied every frame, after c.SP_Update_menu.
                _trans.localScale = c.SetVector3_x(_trans.localScale, window_03_M_width_n/2);

                for(int i = 0; i < C_TXT_MAX; i++ ) {
                    // Lines are 46 apart: y + 80, y + 34 and y - 12, set 2 units nearer in z than
                    // the sprite.
                    txt_obj[i].transform.position = c.SetVector3(txt_obj[i].transform.position,
                                                                   _trans.position.x,
                                                                   _trans.position.y - i*(40+6)+80, 
                                                                   _trans.position.z-2);
                }

            }
            break;
        }
	}
}

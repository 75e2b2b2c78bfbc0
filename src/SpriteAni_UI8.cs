/*
 * Runs tutorial-style sprites on a 512 by 512 sheet, by ani_state. States 0 and 5 show a
 * half-transparent panel with four TextMesh lines. States 1 and 2 loop two frames, with the second
 * frame blank. States 3 and 4 loop a nine-frame sequence. Update calls c.SP_Update_menu, then
 * moves the text under the panel or calls c.BgScrollPos_xy, and sets updated_b once that frame's
 * work is done.
 */
using UnityEngine;

public class SpriteAni_UI8 : SpriteAni {
    /// <summary>
    /// Row 14 of sp_frame is all zeros, so the second step of states 1 and 2 draws that empty row.
    /// </summary>
    const int C_IMG_HIDDEN_I = 14;
    const int C_TXT_MAX = 4;
    /// <summary>
    /// Stays 1 unless Start picks 0.5 for states 0 and 5; it is applied once, in Start.
    /// </summary>
    float alpha_f = 1.0f;

    /// <summary>
    /// Set to true at the end of every Update.
    /// </summary>
    public bool updated_b;
    public Vector3 start_v;
    GameObject[] txt_obj = new GameObject[C_TXT_MAX];
    TextMesh[] txt_sp = new TextMesh[C_TXT_MAX];
    string[] line_s = new string[C_TXT_MAX];
    public int ani_i_will;

    void Init()
    {
        repeatSW = false;
        move_scroll_b = false;

        ani_no = new int[][] {
            new int[]{11,9,},            //0 
            new int[]{10,C_IMG_HIDDEN_I,},          //1 
            new int[]{12,C_IMG_HIDDEN_I,},          //2 
            new int[]{13,                                      //3 
                         1 ,2 ,3 ,4 ,5 ,
                         6 ,7 ,8 ,0 ,},
            new int[]{13,                                   //4 
                         1 ,2 ,3 ,4 ,5 ,
                         6 ,7 ,8 ,0 ,},        
            new int[]{11,9,},            //5
	    };
        
        sp_img_width = 512;
        sp_img_height = 512;

        sp_frame = new float[][] {
            new float[] {2,2           , 21,67             ,1.5f, 0}, //C_IMG_8WAY_SILVER_MARKER_I
            new float[] {47,71         , 43,67             ,3.5f, 0}, //C_IMG_8WAY_SILVER_BUTTON_I
            new float[] {47,2          , 32,67             ,     3, 0}, //C_IMG_8WAY_SILVER_NORMAL_I

            new float[] {  2,416       , 17,67            ,0.5f, 0}, //C_IMG_8WAY_L1_1_


            new float[] {  2,347       , 17,67            ,-0.5f, 0},        //C_IMG_8WAY_L1_2_ 

            new float[] {  2,278       , 32,67            ,    -2, 0}, //C_IMG_8WAY_L1_3_

            new float[] {  2,209       , 43,67            ,  -3.5f, 0}, //C_IMG_8WAY_L1_4_     
            new float[] {  2,140       , 32,67            ,    -2, 0},      //C_IMG_8WAY_L1_5_
            new float[] {  2,71        , 21,67             ,-0.5f, 0},       //C_IMG_8WAY_L1_6_   


            new float[] {148,339, 362,171, 0, 0},    //C_IMG_8WAY_CURSOR_I         커서       
            new float[] { 90,181, 156,156, 0, 0},   //C_IMG_8WAY_HIGHLIGHT_I      하일라이팅       
            new float[] {248,166, 262,171, 0, 0},   //C_IMG_8WAY_4WAY_I           하일라이팅       

            new float[] {  47,209       , 21,36             ,0.0f, 0}, //다이아몬드입력
            new float[] {  47,140       , 31,67             ,0.5f, -1}, //돈였다

            new float[] {0,0, 0,0,0,0},

  
       };
    }
    /// <summary>
    /// Valid only for states 0 and 5 after Start, the only states that create txt_obj.
    /// </summary>
    public void TXT_active(bool active_b)
    {
        for(int i =0; i < C_TXT_MAX; i++ ) {
            txt_obj[i].active = active_b;
        }
    }
    public void TXT_set_line_txt(int i, string s)
    {
        line_s[i] = s;
    }

    /// <summary>
    /// Turns all four lines on and copies line_s into them.
    /// </summary>
    public void TXT_Update_by_user()
    {
        for(int i = 0; i < C_TXT_MAX; i++ ) {
            txt_obj[i].active = true;
            txt_sp[i].text = line_s[i];
        }
    }

    // Use this for initialization
    void Awake () {
        Init();

        c.setPlaneMesh(gameObject);
        _spriteMaterial = gameObject.renderer.material;
        _trans = transform;
    }

    void Start () {

        switch(ani_state) {
            case 0:
            case 5: {
                for(int i = 0; i < C_TXT_MAX; i++ ) {
                    // Unlike UI6, these lines are left visible when created.
                    txt_obj[i] = Instantiate(Resources.Load ("Objects/_menu/txt_tutorial_kor"), transform.position, transform.rotation) as GameObject;
                    txt_sp[i] = txt_obj[i].GetComponent<TextMesh>();
                    txt_sp[i].text = line_s[i];
                }
    
                // Turned off for the panel, so it keeps its frame.
                increase_aniSW = false;
                alpha_f = 0.5f;
            }
            break;

            case 1: {
                // States 1, 3 and 4 loop with delays of 0.8, 0.1 and 0.2; state 2 loops at
                // whatever delay it already has.
                FrameDelayTime = 0.8f;
                repeatSW = true;

                SpriteScale_x = 0.5f;
                SpriteScale_y = 0.5f;
            }
            break;

            case 2: {
                repeatSW = true;


            }
            break;

            case 3: {
                FrameDelayTime = 0.1f;
                repeatSW = true;

            }
            break;

            case 4: {
                FrameDelayTime = 0.2f;
                repeatSW = true;

            }
            break;
        }

        // Alpha is applied before c.SP_Start_menu, whatever the state.
        c.SetAlpha(_spriteMaterial,alpha_f);
        c.SP_Start_menu(this);

        ani_i = ani_i_will;

        start_v = _trans.position;
    }

    // Update is called once per frame
    void Update () {
        c.SP_Update_menu(this);

        switch(ani_state) {
            case 0: {
                for(int i = 0; i < C_TXT_MAX; i++ ) {
                    txt_obj[i].transform.position = c.SetVector3(txt_obj[i].transform.position,
                                                                   _trans.position.x - (ani_i==1?134:84),
                                                                   _trans.position.y - i*(40-12)+40, 
                                                                   _trans.position.z-2);
                }
            }
            break;

            case 4: {
                c.BgScrollPos_xy(_trans, distance_x, distance_y);
            }
            break;

            case 5: {
                // State 5 scrolls first, then puts the text on the moved panel, 1 unit nearer in z
                // instead of 2.
                c.BgScrollPos_xy(_trans, distance_x, distance_y);

                for(int i = 0; i < C_TXT_MAX; i++ ) {
                    txt_obj[i].transform.position = c.SetVector3(txt_obj[i].transform.position,
                                                                   _trans.position.x - (ani_i==1?134:84),
                                                                   _trans.position.y - i*(40-12)+40, 
                                                                   _trans.position.z-1);
                }
            }
            break;

        }
        updated_b = true;
    }
}

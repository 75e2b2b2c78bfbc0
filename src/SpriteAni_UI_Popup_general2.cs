/*
 * Runs a general yes/no popup: state 0 is the background, and it creates a child text sprite of
 * type SpriteAni_UI_Popup_general2_txt. States 1 to 3 are buttons placed 70 below it. Update keeps
 * the child on the text state chosen by txt_i_will and at (10, 400), re-applied each frame.
 * TXT_active and TXT_set work only on the state-0 object after Start has created the child.
 */
using UnityEngine;

public class SpriteAni_UI_Popup_general2 : SpriteAni {
    GameObject txt_obj;
    SpriteAni_UI_Popup_general2_txt txt_sp;
    POSITION bg_p = new POSITION();

    public Vector3 start_v;
    public int txt_i_will;

    void Init()
    {
        bg_p.x = 0;
        bg_p.y = 400;

        move_scroll_b = false;
        // Buttons keep this setting; state 0 turns it back off in Start.
        increase_aniSW = true;
        repeatSW = false;

        hit_r_bojung_h = 30;
        hit_r_bojung_y = -15;

        ani_no = new int[][]
	    {
            new int[]{6},               //0 
            new int[]{5, 4},            //1 NO
            new int[]{1,0},             //2 YES
            new int[]{ 2, 3},          //3 ING
	    };

        sp_img_width = 512;
        sp_img_height = 512;

        sp_frame = new float[][] {
            new float[] {  2,347, 138,54, 0.5f, 0},   //배경
            new float[] {142,439, 155,70, 0, 0},   //버튼
            new float[] {144,275, 163,90, 0, 0},    //버튼        
            new float[] {  2,275, 140,70, -0.5f, -1},    //버튼
            new float[] {  2,403, 138,53, -0.5f, -0.5f},    //버튼
            new float[] {142,367, 155,70, 0, 0},    //버튼
            new float[] {  2,2  , 487,271, 0, 0},    //문구
  
       };
    }

    /// <summary>
    /// When hiding, calls SetZ_Is(false) and also deactive_all on the child; showing only calls
    /// SetZ_Is(true).
    /// </summary>
    public void TXT_active(bool active_b)
    {
        txt_sp.SetZ_Is(active_b);
        if( active_b == false) {
            txt_sp.deactive_all();
        }
    }


    /// <summary>
    /// Valid only on the state-0 object after Start, since txt_sp is null elsewhere.
    /// </summary>
    public void TXT_set(int i)
    {
        txt_sp.SetAniState(i);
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
            case 0: {
                ResetToXY(bg_p.x, bg_p.y);
                increase_aniSW = false;

                // The text is created at a z 2 greater than the background's position.
                Vector3 txt_v = c.SetVector3_z(transform.position, transform.position.z + 2.0f);
                txt_obj = Instantiate(Resources.Load ("Objects/_menu/menu_ui6_txt"), txt_v, transform.rotation) as GameObject;
                // The text sprite's script is added at run time, so the loaded resource need not
                // carry it.
                txt_obj.AddComponent<SpriteAni_UI_Popup_general2_txt>();
                txt_sp = txt_obj.GetComponent<SpriteAni_UI_Popup_general2_txt>();

                TXT_set(txt_i_will);
            }
            break;

            case 1: {
                // Gives (-83, 330); YES is at (103, 330) and state 3 at (15, 330).
                ResetToXY(bg_p.x - 98 + 15, bg_p.y - 70);
            }
            break;

            case 2: {
                ResetToXY(bg_p.x + 88 + 15, bg_p.y - 70);
            }
            break;

            case 3: {
                ResetToXY(bg_p.x + 15, bg_p.y - 70);
            }
            break;
        }
        c.SP_Start_menu(this);

        start_v = _trans.position;
    }

    // Update is called once per frame
    void Update () {
        c.SP_Update_menu(this);

        switch(ani_state) {
            case 0: {
                // Because txt_i_will is re-applied every frame, a direct TXT_set call lasts only
                // until the next Update.
                TXT_set(txt_i_will);
                txt_sp.ResetToXY(10, 400);
            }
            break;
        }
	}
}

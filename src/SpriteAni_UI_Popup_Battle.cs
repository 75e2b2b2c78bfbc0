/*
 * Runs the battle confirm popup: state 0 is the 438 by 401 window at (0, 300), and states 1 and 2
 * are the two 155 by 70 buttons beneath it. Awake builds the tables; Start places the sprite,
 * hands it to c.SP_Start_menu and copies ani_i_will into ani_i. Update only calls
 * c.SP_Update_menu.
 */
using UnityEngine;

public class SpriteAni_UI_Popup_Battle : SpriteAni {
    POSITION bg_p = new POSITION();

    public Vector3 start_v;
    public int ani_i_will;

    void Init()
    {
        bg_p.x = 0;
        bg_p.y = 300;
 

        move_scroll_b = false;
        increase_aniSW = false;
        
            // State 0 draws frame 2, the window; state 1 draws frame 1; state 2, from the
            // zero-filled new int[1], draws frame 0.
            ani_no = new int[][]
            {
                new int[]{2},              //0 no
                new int[]{1},              //1 yes
                new int[1],                 //2
            };

        sp_img_width = 512;
        sp_img_height = 512;

        sp_frame = new float[][] {
            new float[] {  2,440, 155,70, 0, 0},    //0 001 
            new float[] {159,440, 155,70, 0, 0},    //1 001 
            new float[] {  2,2+0, 438,401, 0, 0},    //2 002창
        };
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
                ResetToXY(0, 300);
            }
            break;

            case 1: {
                // Gives (-98, 295), left of centre; state 2 sits at (88, 295).
                ResetToXY(bg_p.x - 98, bg_p.y - 5);
                hit_r_bojung_h = 30;
                hit_r_bojung_y = -15;
            }
            break;

            case 2: {
                ResetToXY(bg_p.x + 88, bg_p.y -5);
                hit_r_bojung_h = 30;
                hit_r_bojung_y = -15;
            }
            break;
        }
        c.SP_Start_menu(this);

        // Applied after c.SP_Start_menu, so this is the frame index when Start returns.
        ani_i = ani_i_will;

        start_v = _trans.position;
    }

    // Update is called once per frame
    void Update () {
        c.SP_Update_menu(this);
	}
}

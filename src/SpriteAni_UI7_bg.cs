/*
 * Draws a single 512 by 512 frame placed at (0, 300) and otherwise leaves all per-frame work to
 * c.SP_Update_menu.
 */
using UnityEngine;

public class SpriteAni_UI7_bg : SpriteAni {
    
    void Init()
    {
        repeatSW = false;
        move_scroll_b = false;

        ani_no = new int[][] {
            new int[]{0},             
	    };
 
        sp_frame = new float[][] {
            new float[] {0,0, 512, 512, 0, 0},  //0 RIGHT



  
       };

        // Only row 0 exists, so ani_state must be 0 when Awake runs; this gives 512 by 512.
        sp_img_width  = (int)sp_frame[ani_state][2];
        sp_img_height = (int)sp_frame[ani_state][3];
    }

    // Use this for initialization
    void Awake () {
        Init();

        c.setPlaneMesh(gameObject);
        _spriteMaterial = gameObject.renderer.material;
        _trans = transform;
    }

    void Start () {
        ResetToXY(0, 300);
        c.SP_Start_menu(this);
    }

    // Update is called once per frame
    void Update () {
        c.SP_Update_menu(this);
	}
}

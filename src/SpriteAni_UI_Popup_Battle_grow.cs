/*
 * Fades a single 512 by 473 overlay in and out forever. alpha_f rises with Time.deltaTime to 1,
 * then falls to 0, and repeats, with each half taking about a second.
 */
using UnityEngine;

public class SpriteAni_UI_Popup_Battle_grow : SpriteAni {
    float alpha_f=0;
    bool alpha_flow_b = false;

    void Init()
    {
        repeatSW = false;
        move_scroll_b = false;
        
            ani_no = new int[][]
            {
                new int[]{0},           
            };

        sp_frame = new float[][] {
            new float[] {  0,0, 512,473, 0, 0},    //0 001 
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
        }

        // Read from row 0, the only row, so ani_state must be 0; this gives 512 by 473.
        sp_img_width  = (int)sp_frame[ani_state][2];
        sp_img_height = (int)sp_frame[ani_state][3];
        
        // Starts fully transparent, since alpha_f starts at 0.
        c.SetAlpha(_spriteMaterial,alpha_f);
        c.SP_Start_menu(this);
    }

    // Update is called once per frame
    void Update () {
        //alpha
        if( alpha_f <= 0 || alpha_f >= 1 ) {
            // The flag changes only at a bound: at 0 it is false, so the Increase branch runs; at
            // 1 it is true, so Decrease runs. Between the bounds it keeps its last value.
            alpha_flow_b =  alpha_f <= 0 ? false:true;
        }
        if( alpha_flow_b ) {
            alpha_f = c.Decrease(alpha_f,Time.deltaTime, 0);
        }
        else {
            alpha_f = c.Increase(alpha_f,Time.deltaTime, 1);
        }
        //alpha

        c.SetAlpha(_spriteMaterial,alpha_f);
        c.SP_Update_menu(this);
	}
}

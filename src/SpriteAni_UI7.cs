/*
 * Drives menu sprites on a 512 by 512 sheet, chosen by ani_state. Awake builds the tables and sets
 * the mesh, material and transform. Start then places the sprite or, in state 4, creates three
 * cnum counters on a row from num_pos. Update calls c.SP_Update_menu, then for state 3 pulses the
 * scale between 1.0 and 1.5. For state 4 it either shows and refreshes gold, us_dollar_1 and
 * us_dollar_2 each frame, or hides them when num_view_b is false.
 */
using UnityEngine;

public class SpriteAni_UI7 : SpriteAni {
    /// <summary>
    /// Direction flag for the pulse; it starts false, so the first frames shrink the sprite.
    /// </summary>
    bool scale_flow_b;

    /// <summary>
    /// Four rows for counter positions: x is 346 and y is 339, 282, 225 or 166, so num_pos_i must
    /// be 0 to 3.
    /// </summary>
    int[][] num_pos = new int[][]{
        new int[]{346, 340-1},//체력0
        new int[]{346, 284-2},
        new int[]{346, 228-3},
        new int[]{346, 170-4},
    };

    public uint gold = 999999;
    public uint us_dollar_1 = 12;
    public uint us_dollar_2 = 34;
    cnum gold_num;
    cnum us_dollar_1_num;
    cnum us_dollar_2_num;
    Vector3 gold_v;
    Vector3 us_dollar_1_v;
    Vector3 us_dollar_2_v;


    /// <summary>
    /// Chosen before Start; read once, in Start for state 4.
    /// </summary>
    public int num_pos_i;
    public bool num_view_b;


    void Init()
    {
        repeatSW = false;
        move_scroll_b = false;

        ani_no = new int[][] {
            new int[]{3,2},             //0 RIGHT
            new int[1],                 //1 BG
            new int[]{1},               //2 REPEATSW
            new int[]{7,6},             //3 맵            

            new int[]{5},               //4            

            new int[]{4},               //5                       

            new int[1],                 //6 3           
            new int[]{1},               //7 2            
            new int[]{8},               //8  위치
        };

        sp_img_width = 512;
        sp_img_height = 512;

        sp_frame = new float[][] {
            new float[] {358,48, 138, 53, 0, 0},  //0 RIGHT

            new float[] {218,48, 138,53, 0, 0},  //1 BG
            new float[] {110,48, 106,100, 0, 0},   //2 REPEATSW
            new float[] {  2,48, 106,100, 0, 0},   //3 맵

            new float[] {433,2, 11,11, -0.5f,0.5f },    //4 

            new float[] {2,2, 429,44, 0, 0},    //5

            new float[] {2,283  , 217,131, 0, 0},    //6 3

            new float[] {2,150  , 217,131, 0, 0},    //7 위치

            new float[] {221,103  , 203,211, 0, 0},    //8 위치






  
       };
    }

    /// <summary>
    /// i must be 0 to 3; the heights match num_pos before its small subtractions.
    /// </summary>
    public void ResetToXY_RowOn(int i)
    {
        int[] y_n = new int[] {340, 284, 228, 170};
        ResetToXY(0, y_n[i]);
    }

    /// <summary>
    /// Same range as ResetToXY_RowOn, at x = 135 and 10 units lower on each row.
    /// </summary>
    public void ResetToXY_Dot(int i)
    {
        int[] y_n = new int[] {330, 272, 218, 160};
        ResetToXY(135, y_n[i]);
    }

    /// <summary>
    /// Needs state 4's Start to have created the counters, since the fields are null otherwise.
    /// </summary>
    public void Score_hide()
    {
        gold_num.deactive_all();
        us_dollar_1_num.deactive_all();
        us_dollar_2_num.deactive_all();
    }

    cnum Score_create(cnum num, float x, float y, float z)
    {
        // The incoming value is replaced; the caller stores the returned component, which is added
        // to this GameObject.
        num = gameObject.AddComponent<cnum>();
        num.create(transform, "Objects/_num/num_map_score",
                      27, 99999999, 
                      x,y,z,
                      5, 2,
                      160,92,
                      0.6f);

        return num;
    }

    // Use this for initialization
    void Awake () {
        // Tables are built in Awake, which Unity runs before this object's Start.
        Init();

        c.setPlaneMesh(gameObject);
        _spriteMaterial = gameObject.renderer.material;
        _trans = transform;
    }

    void Start () {
        int x_i = 0;
        
        switch(ani_state) {
            case 0: {
                ResetToXY(410, 490);
            }
            break;

            case 1: {
                ResetToXY(-97, 111);
            }
            break;

            case 2: {
                ResetToXY(97, 111);
            }
            break;

            case 3: {
                ResetToXY(280, 200-30);
            }
            break;

            case 4: {
                // Example: num_pos_i 0 puts gold at (346, 339), us_dollar_1 at 486 and us_dollar_2
                // at 530.
                x_i = num_pos[num_pos_i][0];
                int y_i = num_pos[num_pos_i][1];

                // All three counters share a depth 16 less than c.bg_pausepan_z.
                gold_v         = new Vector3(x_i, y_i, c.bg_pausepan_z-16);
                us_dollar_1_v  = new Vector3(x_i+140, y_i, c.bg_pausepan_z-16);
                us_dollar_2_v  = new Vector3(x_i+184, y_i, c.bg_pausepan_z-16);

                gold_num       = Score_create(gold_num,      gold_v.x,gold_v.y,gold_v.z);
                us_dollar_1_num= Score_create(us_dollar_1_num,us_dollar_1_v.x,us_dollar_1_v.y,us_dollar_1_v.z);
                us_dollar_2_num= Score_create(us_dollar_2_num,us_dollar_2_v.x,us_dollar_2_v.y,us_dollar_2_v.z);
            }
            break;

            case 6: {
                ResetToXY(259, 65);
            }
            break;

            case 7: {
                ResetToXY(401, 65);
            }
            break;

            case 8: {
                ResetToXY(-380, 500+36);
            }
            break;
        }
        c.SP_Start_menu(this);

    }

    // Update is called once per frame
    void Update () {
        c.SP_Update_menu(this);

        switch(ani_state) {
            case 3: {
                if( scale_flow_b ) {
                    // Time.deltaTime is added each frame, so growing from 1.0 to 1.5 takes about
                    // half a second and one full pulse about a second.
                    SpriteScale_x += Time.deltaTime;
                    if( SpriteScale_x > 1.5f ) {
                        SpriteScale_x = 1.5f;
                        scale_flow_b = false;
                    }
                }
                else {
                    SpriteScale_x -= Time.deltaTime;
                    if( SpriteScale_x < 1.0f ) {
                        SpriteScale_x = 1.0f;
                        scale_flow_b = true;
                    }
                }

                // Keeps the scale uniform by copying x into y.
                SpriteScale_y = SpriteScale_x;
            }
            break;

            case 4: {
                if( num_view_b ) {
                    // Runs every frame while num_view_b is true, so changes to the public amounts
                    // show on the next frame.
                    gold_num.active_all();
                    us_dollar_1_num.active_all();
                    us_dollar_2_num.active_all();

                    gold_num.score_set(gold);
                    us_dollar_1_num.score_set(us_dollar_1);
                    us_dollar_2_num.score_set(us_dollar_2);

                    // The z passed is -|z|, which is never positive whatever sign the stored depth
                    // has.
                    gold_num.RePos(27,gold_v.x,gold_v.y,-c.Abs(gold_v.z),0.6f);
                    us_dollar_1_num.RePos(27,us_dollar_1_v.x,us_dollar_1_v.y,-c.Abs(us_dollar_1_v.z),0.6f);
                    us_dollar_2_num.RePos(27,us_dollar_2_v.x,us_dollar_2_v.y,-c.Abs(us_dollar_2_v.z),0.6f);
                }
                else {
                    Score_hide();
                }
            }
            break;
        }
    }
}

using UnityEngine;

/// <summary>
/// Grade shown for a word typed in good time (good), with SpriteAni_UI_awesome_particle.
/// </summary>
public class SpriteAni_UI_good : SpriteAni {
	void Init() {
		FrameDelayTime = 0.1f;
		repeatSW = false;
		move_scroll_b = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3,4,5,6,7},
		};
		
		sp_img_width = 1024;
		sp_img_height = 192;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,256,96,0,0},
			new float[] {256,0,256,96,0,0},
			new float[] {512,0,256,96,0,0},
			new float[] {768,0,256,96,0,0},
			new float[] {0,96,256,96,0,0},
			new float[] {256,96,256,96,0,0},
			new float[] {512,96,256,96,0,0},
			new float[] {768,96,256,96,0,0},
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
		
		// Counts the row now, so IsLastAniFrame2 is false until it has played even if it is asked
		// before Start.
		c.SP_AniState_reset(this);
	}
	
	void Start () {
		// Over the middle of the battle field, in front of the game panel.
		ResetToX(480);
		c.SetPosition_yz(_trans, c.bg_start_y + 90, c.bg_gamepan_z - 10);
		
		c.SP_Start(this);
	}
	
	void Update () {
		c.SP_Update(this);
		
		// Played once: hides itself after the last frame; Main_Game shows it again with ani_i 0.
		if (IsLastAniFrame2()) {
			gameObject.active = false;
		}
	}
}

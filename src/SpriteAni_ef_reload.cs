using UnityEngine;

/// <summary>
/// Column of light where a unit comes out on the lane (lane x from ResetToX). Main_Game keeps
/// three and restarts one with ani_i = 0 and SetZ_Is(true); it plays once and hides itself.
/// </summary>
public class SpriteAni_ef_reload : SpriteAni {
	void Init() {
		FrameDelayTime = 0.08f;
		repeatSW = false;
		
		// Scrolls with the lane; y and z stay as Main_Game made it.
		move_scroll_but_no_set_yz = true;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3,4,5},
		};
		
		sp_img_width = 768;
		sp_img_height = 256;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,128,256,0,0},
			new float[] {128,0,128,256,0,0},
			new float[] {256,0,128,256,0,0},
			new float[] {384,0,128,256,0,0},
			new float[] {512,0,128,256,0,0},
			new float[] {640,0,128,256,0,0},
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	
	void Start () {
		c.SP_Start(this);
	}
	
	/// <summary>
	/// One frame of the effect; Main_Game calls it at once when it restarts the effect, to place
	/// it at its new x.
	/// </summary>
	public void Update_m () {
		c.SP_Update(this);
		
		// Played once: hidden until Main_Game shows it again.
		if (IsLastAniFrame2()) {
			SetZ_Is(false);
		}
	}
	
	void Update () {
		Update_m();
	}
}

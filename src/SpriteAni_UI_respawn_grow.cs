using UnityEngine;

/// <summary>
/// Glow that loops on the hero's respawn countdown panel (SpriteAni_UI state 34), shown and hidden
/// with it (SetZ_Is).
/// </summary>
public class SpriteAni_UI_respawn_grow : SpriteAni {
	void Init() {
		FrameDelayTime = 0.1f;
		
		// x from the screen's left edge; y and z stay as the panel made it.
		move_scroll_b = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3},
		};
		
		sp_img_width = 512;
		sp_img_height = 128;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {  0,0,128,128,0,0},
			new float[] {128,0,128,128,0,0},
			new float[] {256,0,128,128,0,0},
			new float[] {384,0,128,128,0,0},
		};
	}
	
	void Awake () {
		Init();
		
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	
	void Start () {
		// Same x as the respawn panel.
		ResetToX(110);
		
		c.SP_Start(this);
	}
	
	void Update () {
		c.SP_Update(this);
	}
}

using UnityEngine;

/// <summary>
/// Burst on a word pan tapped in the word's order; plays once and removes itself.
/// </summary>
public class SpriteAni_Pan_ef_correct : SpriteAni {
	void Init() {
		FrameDelayTime = 0.06f;
		repeatSW = false;
		
		// x from the screen's left edge (ResetToX); y and z stay as Main_Game made it.
		move_scroll_b = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3,4},
		};
		
		sp_img_width = 640;
		sp_img_height = 128;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,128,128,0,0},
			new float[] {128,0,128,128,0,0},
			new float[] {256,0,128,128,0,0},
			new float[] {384,0,128,128,0,0},
			new float[] {512,0,128,128,0,0},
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
	
	void Update () {
		c.SP_Update(this);
		
		if (IsLastAniFrame2()) {
			Destroy(gameObject);
		}
	}
}

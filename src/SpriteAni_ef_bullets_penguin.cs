using UnityEngine;

/// <summary>
/// Ice bomb where a bullet hit (Main_Game shakes the camera with it), at the lane place
/// ResetToXY gives; plays once and removes itself.
/// </summary>
public class SpriteAni_ef_bullets_penguin : SpriteAni {
	void Init() {
		FrameDelayTime = 0.08f;
		repeatSW = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3,4,5},
		};
		
		sp_img_width = 1152;
		sp_img_height = 160;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,192,160,0,0},
			new float[] {192,0,192,160,0,0},
			new float[] {384,0,192,160,0,0},
			new float[] {576,0,192,160,0,0},
			new float[] {768,0,192,160,0,0},
			new float[] {960,0,192,160,0,0},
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
		if (c.unit_pauseSW) {
			return;
		}
		
		c.SP_Update(this);
		
		if (IsLastAniFrame2()) {
			Destroy(gameObject);
		}
	}
}

using UnityEngine;

/// <summary>
/// Water bomb splash where a bullet hit, at the lane place ResetToXY gives; plays once and
/// removes itself.
/// </summary>
public class SpriteAni_ef_bullets_bird : SpriteAni {
	void Init() {
		FrameDelayTime = 0.08f;
		repeatSW = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3,4,5},
		};
		
		sp_img_width = 768;
		sp_img_height = 128;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,128,128,0,0},
			new float[] {128,0,128,128,0,0},
			new float[] {256,0,128,128,0,0},
			new float[] {384,0,128,128,0,0},
			new float[] {512,0,128,128,0,0},
			new float[] {640,0,128,128,0,0},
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

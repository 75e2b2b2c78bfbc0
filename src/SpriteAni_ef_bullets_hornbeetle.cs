using UnityEngine;

/// <summary>
/// Lightning strike, a tall bolt, where a bullet hit, at the lane place ResetToXY gives; plays
/// once and removes itself.
/// </summary>
public class SpriteAni_ef_bullets_hornbeetle : SpriteAni {
	void Init() {
		FrameDelayTime = 0.08f;
		repeatSW = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3,4},
		};
		
		sp_img_width = 480;
		sp_img_height = 256;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,96,256,0,0},
			new float[] {96,0,96,256,0,0},
			new float[] {192,0,96,256,0,0},
			new float[] {288,0,96,256,0,0},
			new float[] {384,0,96,256,0,0},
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

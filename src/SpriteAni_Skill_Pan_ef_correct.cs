using UnityEngine;

/// <summary>
/// Burst on a skill sentence pan tapped in the sentence's order; plays once and removes itself.
/// </summary>
public class SpriteAni_Skill_Pan_ef_correct : SpriteAni {
	void Init() {
		FrameDelayTime = 0.06f;
		repeatSW = false;
		
		// x from the screen's left edge (ResetToX); y and z stay as Main_Game made it.
		move_scroll_b = false;
		
		ani_no = new int[][] {
			new int[] {0,1,2,3,4},
		};
		
		sp_img_width = 1120;
		sp_img_height = 96;
		//{ x, y, w, h, cx, cy},
		sp_frame = new float[][] {
			new float[] {0,0,224,96,0,0},
			new float[] {224,0,224,96,0,0},
			new float[] {448,0,224,96,0,0},
			new float[] {672,0,224,96,0,0},
			new float[] {896,0,224,96,0,0},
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

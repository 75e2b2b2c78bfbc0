/*
 * Draws a mouse-following cursor sprite that cycles through frame textures. Update moves the
 * object to the pointer each frame and steps through one row of ani_no every animationTime
 * seconds. A press reported in the shared flag touch_pressed_display_cursor_reserved_b plays row 1
 * once. After that, Update returns to row 0 and clears the flag.
 */
using UnityEngine;

public class GraphicMouse : MonoBehaviour {
	const int maxCursorTex = 6;
	const float animationTime = 0.15f;

	Transform trans;
	Camera cam;
	Texture[] cursorTex;
	float aniTime = 0;
	int texture_i_prev = -1;
	Material mtrl;
	/// <summary>
	/// Each row is a sequence of indices into cursorTex (0 to 5); row 0 loops in 7 × 0.15 = 1.05 s.
	/// </summary>
	int[][] ani_no = new int[][]{
		new int[] {0,1,2,3,3,2,1},//0:default
		new int[] {4,3},
		new int[] {5,5},
	};
	bool mobile_b;

	
	public int ani_state = 0;
	public int ani_i = 0;
	bool clicked_b = false;

	void Awake () {
		trans = transform;
		cam = Camera.main;
		cursorTex = new Texture[maxCursorTex];
		for(int i = 0; i < maxCursorTex; i++)
			cursorTex[i] = Resources.Load("Textures/_mouse/cursor_" + i) as Texture;
		mtrl = gameObject.renderer.material;
	}

	void LoadTexture(int texture_i){
		// Assigns the material only when the frame index changes, so a frame held over several
		// Updates costs one assignment.
		if(texture_i_prev == texture_i)
			return;

		mtrl.mainTexture= cursorTex[texture_i];
		texture_i_prev = texture_i;
	}

	void Update_mouse_pos(){
		Vector3 v = Input.mousePosition;
		Vector3 v2 = cam.ScreenToWorldPoint(v);
		//ui_2d_cursor: (20,-26,-140) is the final
		v2.x += 20.0f;v2.y -= 26.0f;v2.z = -140.0f;
		trans.localPosition = v2;
	}
	
	void Update () {
		Update_mouse_pos();
		
		switch(ani_state){
		case 0:
			// A press restarts row 1 from frame 0 with a fresh timer; clicked_b stops the same
			// press from restarting it before the row ends.
			if(clicked_b == false && c.touch_pressed_display_cursor_reserved_b == true){
				clicked_b = true;
				ani_state = 1;
				ani_i = 0;
				aniTime = 0;
			}
			break;
		default:
			break;
		}
		LoadTexture( ani_no[ani_state][ani_i] );
		
		aniTime += Time.deltaTime;
		if(aniTime >= animationTime) {
			aniTime = 0;
			ani_i++;
			// Past the last frame the index wraps; a non-default row then falls back to row 0 and
			// clears both flags so the next press can trigger. Example: row 1 has 2 entries, so
			// after 0.30 s ani_i becomes 2 > 1.
			if(ani_i > ani_no[ani_state].Length-1 ) {
				ani_i = 0;
				if(ani_state != 0){
					ani_state = 0;
					c.touch_pressed_display_cursor_reserved_b = false;
					clicked_b = false;
				}
			}
		}
		
	}
}

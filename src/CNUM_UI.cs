/*
 * Renders one digit of a cnum row as a frame chosen from a tile sheet. Awake prepares the mesh and
 * caches the material and transform, Update_by_user_init stores the grid layout, and
 * Update_by_user selects frame char_n, with -1 used by callers for a blank slot.
 */
using UnityEngine;

public class cnum_ui : SpriteAni {
	public int char_n;
	private int tie_width_cnt;
	private int tie_height_cnt;
	private int tie_width;
	private int tie_height;
	void Init()
	{
		move_scroll_b = false;
	}
	void Awake()
	{
		Init();
		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;
	}
	void Start()
	{
		// Starts every digit blank, whatever value it held before.
		Update_by_user(-1);
	}
	public void Update_by_user(int mchar_n)
	{
		char_n = mchar_n;
		// Uses the grid set by Update_by_user_init, so that must be called first or the tile sizes
		// are still 0.
		c.SetCurTextureFrame_FixUV(this, char_n, tie_width_cnt, tie_height_cnt, tie_width, tie_height);
	}
	public void Update_by_user_init(int mtie_width_cnt, int mtie_height_cnt, int mtie_width, int mtie_height)
	{
		tie_width_cnt = mtie_width_cnt;
		tie_height_cnt = mtie_height_cnt;
		tie_width = mtie_width;
		tie_height = mtie_height;
	}
}

/*
 * Shows an unsigned number as a row of eight digit sprites, each a cnum_ui made from a prefab
 * loaded by name. create must run first: it spawns the eight objects at a fixed spacing and gives
 * each its tile-sheet layout, and RePos later moves them. score_set right-aligns the digits and
 * score_set_left left-aligns them; both blank the unused slots with -1 and show eight nines once
 * the value reaches score_max.
 */
using UnityEngine;

public class cnum : MonoBehaviour {
	private const int C_NUM_MAX = 8;
	public bool last_active_b;
	private GameObject[] score_obj = new GameObject[C_NUM_MAX];
	private cnum_ui[] score_sp = new cnum_ui[C_NUM_MAX];
	private POSITION score_p = new POSITION();
	/// <summary>
	/// Threshold at which both setters switch to showing all nines; create replaces it.
	/// </summary>
	private uint score_max = 99999999;
	private int score_width = 27;
	private int[] score_buf = new int[C_NUM_MAX];
	public int GetLenX(int len)
	{
		// Width taken by the unused leading slots; for example 3 digits at width 27 give (8 - 3) *
		// 27 = 135.
		return (C_NUM_MAX - len) * score_width;
	}
	public void RePos(int mscore_width,float start_x,float start_y,float start_z,float scale_f)
	{
		score_width = mscore_width;
		score_p.x = start_x;
		score_p.y = start_y;
		for (int i = 0; i < C_NUM_MAX; i++)
		{
			// Digit i is placed at start_x + width * scale * i, so the spacing grows with the
			// sprite scale.
			c.SetPosition(score_obj[i].transform, score_p.x + score_width * scale_f * i, score_p.y, start_z);
		}
	}
	public void create(Transform tr, string object_name_s, int mscore_width, uint mscore_max, float start_x,float start_y,float start_z
		, int tie_width_cnt, int tie_height_cnt, int tie_width, int tie_height,float scale_f)
	{
		score_width = mscore_width;
		score_max = mscore_max;
		score_p.x = start_x;
		score_p.y = start_y;
		for (int i = 0; i < C_NUM_MAX; i++)
		{
			// The prefab is loaded and instantiated once per digit, all at tr's position and
			// rotation before being moved.
			score_obj[i] = (GameObject)GameObject.Instantiate(Resources.Load(object_name_s), tr.position, tr.rotation);
			c.SetPosition(score_obj[i].transform, score_p.x + score_width * scale_f * i, score_p.y, start_z);
			score_obj[i].AddComponent<cnum_ui>();
			score_sp[i] = score_obj[i].GetComponent<cnum_ui>();
			// Gives each digit the tile grid it needs to pick its frame before any digit is shown.
			score_sp[i].Update_by_user_init(tie_width_cnt, tie_height_cnt, tie_width, tie_height);
			score_sp[i].char_n = -1;
			score_sp[i].SpriteScale_x = scale_f;
			score_sp[i].SpriteScale_y = scale_f;
		}
	}
	public int score_set(uint un)
	{
		int ret = 0;
		// A value equal to score_max also counts as overflow.
		if (un >= score_max)
		{
			ret = score_set_max_9999();
		}
		else
		{
			ret = score_set_valid(un);
		}
		return ret;
	}
	public int score_set_left(float nf)
	{
		int ret = 0;
		if (nf >= score_max)
		{
			ret = score_set_max_9999();
		}
		else
		{
			ret = score_set_valid_left(nf);
		}
		return ret;
	}
	/// <summary>
	/// Sets all eight slots to 9 and reports eight digits used.
	/// </summary>
	private int score_set_max_9999()
	{
		for (int i = 0; i < C_NUM_MAX; i++)
		{
			score_sp[i].Update_by_user(9);
		}
		return C_NUM_MAX;
	}
	/// <summary>
	/// Fills from the last slot leftwards; for example 305 puts 3, 0 and 5 in slots 5 to 7, blanks
	/// slots 0 to 4 and returns 3. The do-while makes 0 show as a single 0.
	/// </summary>
	private int score_set_valid(uint un)
	{
		int cnt = 0, n = 0;
		do
		{
			n = C_NUM_MAX - 1 - cnt;
			score_sp[n].Update_by_user((int)(un % 10));
			un /= 10;
			cnt++;
		} while (un >= 1 && cnt < C_NUM_MAX);
		for (int i = 0; i < (C_NUM_MAX - cnt); i++)
		{
			score_sp[i].Update_by_user(-1);
		}
		return cnt;
	}
	/// <summary>
	/// Collects digits lowest first into score_buf, then writes them from slot 0 in reverse; for
	/// example 305 gives 5, then 30.5 % 10 truncated to 0, then 3, so slots 0 to 2 show 3, 0, 5.
	/// </summary>
	private int score_set_valid_left(float nf)
	{
		int cnt = 0, n = 0;
		do
		{
			n = cnt;
			score_buf[n] = (int)(nf % 10.0f);
			nf /= 10.0f;
			cnt++;
		} while ((nf >= 1.0f) && cnt < C_NUM_MAX);
		for (int i = 0; i < cnt; i++)
		{
			score_sp[i].Update_by_user(score_buf[cnt - 1 - i]);
		}

		for (int i = cnt; i < C_NUM_MAX; i++)
		{
			score_sp[i].Update_by_user(-1);
		}
		return cnt;
	}
	public void SetZ_Is(bool active_b)
	{
		for (int i = 0; i < C_NUM_MAX; i++)
		{
			score_sp[i].SetZ_Is(active_b);
		}
	}
	public void SetZ_hide()
	{
		for (int i = 0; i < C_NUM_MAX; i++)
		{
			score_sp[i].SetZ_hide();
		}
	}
	/// <summary>
	/// Uses the GameObject.active property and records the last state in last_active_b.
	/// </summary>
	private void active_all_m(bool active_b)
	{
		for (int i = 0; i < C_NUM_MAX; i++)
		{
			score_obj[i].active = active_b;
		}
		last_active_b = active_b;
	}
	public void deactive_all()
	{
		active_all_m(false);
	}
	public void active_all()
	{
		active_all_m(true);
	}
	public void destroy()
	{
		for (int i = 0; i < C_NUM_MAX; i++)
		{
			DestroyObject(score_obj[i]);
		}
	}
}

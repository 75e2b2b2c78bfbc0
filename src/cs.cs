/*
 * Saves the player's progress and the sound and language settings to PlayerPrefs and loads them
 * back. Values from c are written into the shared buffer data_buf, one byte per char with 4-byte
 * values most significant byte first, and Save_data_buf then packs each three chars into one
 * integer key named after the file and its offset. Loading runs the other way: Load_data_buf fills
 * the buffer and Data_Load or Env_Load checks the version char and the ranges. A missing key or a
 * version mismatch calls DeleteData_and_Env, which clears all of PlayerPrefs and writes fresh
 * settings, and fresh progress on local-save platforms, from the current values in c.
 */
using UnityEngine;

class cs
{
	/// <summary>
	/// If the castle count is 40, the layout written by Data_Save is 1 + 1 + 40 * 7 + 4 + 7 + 9 +
	/// 16 = 318 chars.
	/// </summary>
	private const int C_DATA_LEN = 318;
	private const string C_FNAME_USERDATA = "_AQSSDFW";
	/// <summary>
	/// Version char plus two 4-byte volumes plus the language char: 1 + 4 + 4 + 1 = 10.
	/// </summary>
	private const int C_ENV_LEN = 10;
	private const string C_FNAME_ENVDATA = "_AFVBWRP3";
	private static char C_SAVE_VER = (char)2;//VER_2 :"_FVB"->"_AFVB"
	private static char save_ver_ch;
	private static int data_i;
	/// <summary>
	/// Shared by every read and write together with data_i, so a save or load must finish before
	/// another starts.
	/// </summary>
	private static char[] data_buf = new char[C_DATA_LEN];
	
	private static void Data_write(bool b)
	{
		data_buf[data_i] = (b) ? '1' : '0';
		data_i++;
	}
	private static void Data_write(char ch)
	{
		data_buf[data_i] = ch;
		data_i++;
	}
	/// <summary>
	/// Writes exactly len chars, cutting the string off at len or padding it with spaces; an empty
	/// string becomes len spaces.
	/// </summary>
	private static void Data_write(string s, int len)
	{
		int i = 0, s_len= s.Length;
		char[] ch = s.ToCharArray();
		if (s_len > 0)
		{
			do
			{
				Data_write(ch[i]);
				i++;
			} while (i < s_len && i < len);
		}
		for (int n = i; n < len; n++)
		{
			Data_write(' ');
		}
	}
	private static void Data_write(int n)
	{
		Data_write_4byte((uint)n);
	}
	private static void Data_write(float nf)
	{
		// Adding 0.5 before the cast rounds to the nearest whole number, so a volume of 0.755
		// stored as 75.5 becomes 76.
		Data_write_4byte((uint)(nf + 0.5f));
	}
	private static char Data_write_4byte_m_0(uint nf)
	{
		return (char)(((nf & 0xFF000000) >> 24) & 0xFF);
	}
	private static char Data_write_4byte_m_1(uint nf)
	{
		return (char)(((nf & 0x00FF0000) >> 16) & 0xFF);
	}
	private static char Data_write_4byte_m_2(uint nf)
	{
		return (char)(((nf & 0x0000FF00) >> 8) & 0xFF);
	}
	private static char Data_write_4byte_m_3(uint nf)
	{
		return (char)(nf & 0xFF & 0xFF);//  0000 0000 0000 0000 0000 0000 1111 1111 ; nf >>  0  0000 0000 0000 0000 0000 0000 1111 1111
	}

	/// <summary>
	/// Big-endian order: 0x12345678 is stored as the chars 0x12, 0x34, 0x56, 0x78.
	/// </summary>
	private static void Data_write_4byte(uint nf)
	{
		data_buf[data_i] = Data_write_4byte_m_0(nf);
		data_buf[data_i + 1] = Data_write_4byte_m_1(nf);
		data_buf[data_i + 2] = Data_write_4byte_m_2(nf);
		data_buf[data_i + 3] = Data_write_4byte_m_3(nf);
		data_i += 4;
	}
	private static bool Data_read_b()
	{
		char ch = data_buf[data_i];
		data_i += 1;
		return (ch == '1') ? true : false;
	}
	private static char Data_read_ch()
	{
		char ch = data_buf[data_i];
		data_i += 1;
		return ch;
	}
	/// <summary>
	/// The do-while always reads at least one char, even when len is 0 or less.
	/// </summary>
	private static string Data_read_str(int len)
	{
		int i = 0;
		string s = string.Empty;
		do
		{
			char ch = Data_read_ch();
			s += ch;
			i++;
		} while (i < len);
		return s;
	}
	private static uint Data_read_4byte_m(char ch1, char ch2, char ch3, char ch4)
	{
		// Keeps only the low 8 bits of each char, so a char such as 0xFFFF contributes 0xFF.
		uint n = (((uint)ch1 & 0xFF) << 24) & 0xFF000000
			  | (((uint)ch2 & 0xFF) << 16) & 0x00FF0000
			  | (((uint)ch3 & 0xFF) << 8 ) & 0x0000FF00
			  | ((uint)ch4 & 0xFF & 0xFF)  & 0x000000FF;
		return n;
	}
	private static uint Data_read_4byte()
	{
		uint n = Data_read_4byte_m(data_buf[data_i], data_buf[data_i + 1], data_buf[data_i + 2], data_buf[data_i + 3]);
		data_i += 4;
		return n;
	}
	private static int Data_read_int()
	{
		return (int)Data_read_4byte();
	}
	private static uint Data_read_uint()
	{
		return Data_read_4byte();
	}
	private static float Data_read_float()
	{
		return Data_read_4byte();
	}
	/// <summary>
	/// The write order here sets the layout that Data_Load must read back in the same order.
	/// </summary>
	private static void Data_Save()
	{
		data_i = 0;
		save_ver_ch = C_SAVE_VER;
		Data_write(save_ver_ch);
		Data_write((char)c.stage);
		for (int i = 0; i < c.C_CASTLE_CNT; i++)
		{
			Data_write((char)c.castle_build_level_n[i]);
			Data_write(c.castle_enable_build_b[i]);
			Data_write(c.castle_downgraded_flag_b[i]);
			Data_write(c.castle_hi_score[i]);//usigned(4-byte)
		}
		// An sbyte of -1 becomes the char 0xFFFF; packing keeps only 0xFF, and Data_Load's sbyte
		// cast turns that back into -1.
		Data_write((char)c.castle_downgrade_flag_i);
		Data_write((char)c.castle_winner_flag_i);
		Data_write(c.menu_downgrade_popup_notice_b);
		Data_write(c.last_menu_downgrade_popup_notice_b);
		for (int i = 0; i < c.C_OUR_LEVEL_EA_CNT; i++)
		{
			Data_write((char)c.our_level[i]);
		}
		for (int i = 0; i < c.C_HERO_SKILL_CNT; i++)
		{
			Data_write((char)c.hero_skill_level[i]);
		}
		Data_write(c.gold);//usigned(4-byte)
		Data_write(c.score);//4
		Data_write(c.cur_hero_exp);//4
		Data_write(c.win_cnt);//4
	}
	private static void Data_Load()
	{
		data_i = 0;
		// The version char is checked before anything else is read, and a mismatch wipes the
		// stored data instead of parsing it.
		save_ver_ch = Data_read_ch();
		if (save_ver_ch != C_SAVE_VER)
		{
			DeleteData_and_Env();
			return;
		}
		c.stage = (int)Data_read_ch();
		if (!c.IsValid(c.stage, 0, c.C_CASTLE_CNT - 1))
		{
			Debug.Log("Data_Load():*warning-invalid:c.stage:" + c.stage);
			c.stage = 0;
		}
		for (int i = 0; i < c.C_CASTLE_CNT; i++)
		{
			//1 write
			c.castle_build_level_n[i] = (int)Data_read_ch();
			if (!c.IsValid(c.castle_build_level_n[i], 0, c.C_CASTLE_LEVEL_MAX))
			{
				Debug.Log("Data_Load():*warning-invalid:c.castle_build_level_n[i]:" + c.castle_build_level_n[i]);
				c.castle_build_level_n[i] = 0;
			}
			// The castle cheats run after the range check and replace whatever was loaded.
			if (belvito_debug.Cheat_FullUPgrade_Build())
			{
				c.castle_build_level_n[i] = c.C_CASTLE_LEVEL_MAX;
				if (belvito_debug.Cheat_FullUPgrade_Build_half())
				{
					c.castle_build_level_n[i] = 4;
				}
				else if(belvito_debug.Cheat_FullUPgrade_Build_only_onelevel())
				{
					c.castle_build_level_n[i] = 2;
				}
			}
			//1 write
			c.castle_enable_build_b[i] = Data_read_b();
			//1 write
			c.castle_downgraded_flag_b[i] = Data_read_b();
			//4 write
			c.castle_hi_score[i] = Data_read_uint();
		}
		//1 write
		c.castle_downgrade_flag_i = (sbyte)Data_read_ch();
		if (!c.IsValid((int)c.castle_downgrade_flag_i, -1, c.C_CASTLE_CNT - 1))
		{
			Debug.Log("Data_Load():*warning-invalid:c.castle_downgrade_flag_i:" + c.castle_downgrade_flag_i);
			c.castle_downgrade_flag_i = -1;
		}
		//1 write
		c.castle_winner_flag_i = (sbyte)Data_read_ch();
		if (!c.IsValid((int)c.castle_winner_flag_i, -1, c.C_CASTLE_CNT - 1))
		{
			Debug.Log("Data_Load():*warning-invalid:c.castle_winner_flag_i:" + c.castle_winner_flag_i);
			c.castle_winner_flag_i = -1;
		}
		//1 write
		c.menu_downgrade_popup_notice_b = Data_read_b();
		//1 write
		c.last_menu_downgrade_popup_notice_b = Data_read_b();
		for (int i = 0; i < c.C_OUR_LEVEL_EA_CNT; i++)
		{
			//7 write
			c.our_level[i] = (int)Data_read_ch();
			// For units and skills the cheats run before the range check, so their values must
			// also fall within range.
			if (belvito_debug.Cheat_FullUPgrade_Unit())
			{
				c.our_level[i] = ((i == c.C_OUR_HERO_I) ? c.C_OUR_LEVEL_HERO_MAX : c.C_OUR_LEVEL_UNIT_MAX) - 1;
				if (belvito_debug.Cheat_FullUPgrade_Unit_half())
				{
					c.our_level[i] /= 2;
				}
			}
			int max = ((i == c.C_OUR_HERO_I) ? c.C_OUR_LEVEL_HERO_MAX : c.C_OUR_LEVEL_UNIT_MAX) - 1;
			if (!c.IsValid(c.our_level[i], 0, max))
			{
				Debug.Log("Data_Load():*warning-invalid:c.our_level["+i+"]:" + c.our_level[i]);
				c.our_level[i] = 0;
			}
		}
		//9 write
		for (int i = 0; i < c.C_HERO_SKILL_CNT; i++)
		{
			c.hero_skill_level[i] = (int)Data_read_ch();
			if (belvito_debug.Cheat_FullUPgrade_Skill())
			{
				c.hero_skill_level[i] = c.C_HERO_SKILL_LEVEL_MAX - 1;
				if (belvito_debug.Cheat_FullUPgrade_Skill_half())
				{
					c.hero_skill_level[i] /= 2;
				}
			}
			if (!c.IsValid(c.hero_skill_level[i], 0, c.C_HERO_SKILL_LEVEL_MAX - 1))
			{
				Debug.Log("Data_Load():*warning-invalid:c.hero_skill_level[" + i + "]:" + c.hero_skill_level[i]);
				c.hero_skill_level[i] = 0;
			}
		}
		//4 write
		c.gold = Data_read_uint();
		if (belvito_debug.CheatMoney())
		{
			c.gold = 1000000;
		}
		//4 write
		c.score = Data_read_uint();
		//4 write
		c.cur_hero_exp = Data_read_uint();
		//4 write
		c.win_cnt = Data_read_uint();
	}
	private static void Env_Save()
	{
		data_i = 0;
		save_ver_ch = C_SAVE_VER;
		Data_write(save_ver_ch);
		// Volumes are stored as whole percentages; Env_Load divides by 100 to restore them.
		Data_write(c.snd_volume_bgm * 100f);
		Data_write(c.snd_volume_sfx * 100f);
		Data_write((char)c.lang_mode_n);
	}
	private static void Env_Load()
	{
		data_i = 0;
		save_ver_ch = Data_read_ch();
		if (save_ver_ch != C_SAVE_VER)
		{
			DeleteData_and_Env();
			return;
		}
		c.snd_volume_bgm = Data_read_float() / 100f;
		c.snd_volume_sfx = Data_read_float() / 100f;
		c.lang_mode_n = Data_read_ch();
	}
	/// <summary>
	/// Each key holds three chars with a zero top byte, so the stored int is never negative; for
	/// example chars 0x02, 0x05, 0x10 give 0x020510, which is 132368.
	/// </summary>
	private static void Save_data_buf(string fname, int mlen)
	{
		int write_int = 0;
		for (int i = 0; i < mlen; i+=3)
		{
			write_int = (int)Data_read_4byte_m('\0', data_buf[i], data_buf[i + 1], data_buf[i + 2]);
			PlayerPrefs.SetInt(fname + i, write_int);
		}
		// Any chars left after the whole groups of three are also written to a separate key ending
		// in "L".
		int remain_cnt = mlen % 3;
		if(remain_cnt != 0)
		{
			char[] remain_ch = new char[3];
			for (int i = 0; i < 3; i++)
			{
				remain_ch[i] = (i < remain_cnt) ? data_buf[mlen - 1 - remain_cnt + i] : '\0';
			}
			write_int = (int)Data_read_4byte_m('\0', remain_ch[0], remain_ch[1], remain_ch[2]);
			PlayerPrefs.SetInt(fname + "L", write_int);
		}
	}
	/// <summary>
	/// Mirrors Save_data_buf: bytes 2, 1 and 0 of each stored int become the next three chars. Any
	/// missing group key returns false so that the caller can reset all data.
	/// </summary>
	private static bool Load_data_buf(string fname, int mlen)
    {
        int write_int = 0;
        for (int i = 0; i < mlen; i+=3)
        {
            if (!PlayerPrefs.HasKey(fname + i))
            {
                return false;
            }
            write_int = PlayerPrefs.GetInt(fname + i);
	        data_buf[i  ] = Data_write_4byte_m_1((uint)write_int);
			data_buf[i+1] = Data_write_4byte_m_2((uint)write_int);
			data_buf[i+2] = Data_write_4byte_m_3((uint)write_int);
        }
		int remain_cnt = mlen % 3;
		if(remain_cnt != 0)
		{
            // PlayerPrefs.GetInt returns 0 when the key is absent, so a missing L key gives zero
            // chars instead of failing.
            write_int = PlayerPrefs.GetInt(fname + "L");
			int n = mlen - 1 - remain_cnt;
			for (int i = 0; i < 3; i++)
			{
				if (i < remain_cnt)
				{
					switch (i)
					{
					case 0: data_buf[n+i] = Data_write_4byte_m_1((uint)write_int); break;
					case 1: data_buf[n+i] = Data_write_4byte_m_2((uint)write_int); break;
					case 2: data_buf[n+i] = Data_write_4byte_m_3((uint)write_int); break;
					}
				}
			}
		}
        return true;
	}
	public static void SaveEnv2()
	{
		Env_Save();
		Save_data_buf(C_FNAME_ENVDATA, C_ENV_LEN);
	}
	/// <summary>
	/// The buffer is filled first and only then parsed, because Env_Load reads from data_buf.
	/// </summary>
	public static void LoadEnv2()
	{
        if (!Load_data_buf(C_FNAME_ENVDATA, C_ENV_LEN))
        {
                DeleteData_and_Env();
                return;
        }
		Env_Load();
	}
	public static void SaveData()
	{
		Data_Save();
		Save_data_buf(C_FNAME_USERDATA,C_DATA_LEN);
	}
	public static void LoadData()
	{
        if (!Load_data_buf(C_FNAME_USERDATA, C_DATA_LEN))
        {
				DeleteData_and_Env();
                return;
        }
		Data_Load();
	}
	/// <summary>
	/// Clears every PlayerPrefs key, not only the two files, then saves the current values in c in
	/// place of the data that was lost.
	/// </summary>
	public static void DeleteData_and_Env()
	{
		PlayerPrefs.DeleteAll();
		SaveEnv2();
		if(c.Platform_IsSaveTypeLocal())
		{
			SaveData();
		}
	}
}

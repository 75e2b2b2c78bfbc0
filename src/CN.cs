/*
 * Exchanges the player's saved progress with a game server and moves it into the shared game state
 * held in c. The Send_ methods gather values from c, write them field by field into a NetMessage
 * and send it under a client protocol code. The Recv_ methods parse the server's replies from a
 * byte buffer with the shared cursor data_i, check each field against its range, and report the
 * outcome through popup_msg_i, err_s, err_no and disconnected_b. A game-info reply is only stored
 * in gamedata; CopyGameData must be called afterwards, once game_data_b is true, to copy it into
 * c. Init resets the status flags but leaves gamedata and gamedata_update as they are.
 */
using System;
using UnityEngine;

/// <summary>
/// Per-castle record; on the wire it is three bytes followed by a 4-byte high score, 7 bytes in
/// all.
/// </summary>
class cn_TCASTLEINFO
{
	public byte iCastlelevel;
	public byte iRedflag;
	public byte iBlueflag;
	public uint iHighscore;
}

/// <summary>
/// Player-wide record in the order it is sent and received: five single bytes, two 4-byte values, 7
/// unit levels, 9 hero skill levels, then two more 4-byte values.
/// </summary>
class cn_TBASEINFO
{
	public byte iCurcastle;
	public byte iDowngrade_flag;
	public byte iWinner_flag;
	public byte iPopnotice;
	public byte iPoplast;
	public uint iHeroexp;
	public uint iGold;
	public byte[] iUnitlevel = new byte[7];
	public byte[] iHeroSkill = new byte[9];
	public uint iTotalscore;
	public uint iResult;
}

class cn_TUPDATERESULT
{
	public byte iResult;
	public int iWinCount;
}

class cn_TGAMEINFO
{
	public cn_TBASEINFO tBase;
	/// <summary>
	/// Holds MAX_CASTLE null slots until Recv_SVR_GAMEINFO fills each one in turn.
	/// </summary>
	public cn_TCASTLEINFO[] tCastleInfo = new cn_TCASTLEINFO[cn.MAX_CASTLE];
}

class cn_TCASTLEUPDATE
{
	public byte iCastleNum;
	public cn_TCASTLEINFO tCastleInfo;
}

class cn
{
	//------------------------------------------------------------------------------
	// Const-정수값
	//------------------------------------------------------------------------------

	public static int GAMEMSG_IDENTIFY_DATA = 247120579;
	public static NetLogin net_login;
	public static short CLT_GAMEINFO = 11;									// Client->Server 게임정보 요청 프로토콜
	public const short SVR_GAMEINFO = 12;									// Server->Client 게임정보 응답 프로토콜
	public static short CLT_UPDATEGAMEINFO = 21;							// Client->Server 게임보상 정보 업데이트 프로토콜
	public const short SVR_UPDATEGAMEINFO = 22;							// Server->Client 게임보상 정보 업데이트 응답 프로토콜 
	public static short CLT_UPDATECASTLEINFO = 31;							// Client->Server 캐슬정보 업데이트 프로토콜
	public const short SVR_UPDATECASTLEINFO = 32;							// Server->Client 캐슬정보 업데이트 응답 프로토콜
	public static int MAX_CASTLE = 40;										// 총 캐슬 갯수
	public static int MAX_UNITLEVEL = 7;									// 총 유닛 갯수
	public static int MAX_HEROSKILL = 9;									// 총 영웅의 스킬 갯수
	/// <summary>
	/// Expected size of a full game-info reply: the base record is 5 + 4 + 4 + 7 + 9 + 4 + 4 = 37
	/// bytes, and 40 castles of 7 bytes add 280, giving 317.
	/// </summary>
	public static int c_recv_svr_game_info_len = 317;
	/// <summary>
	/// One result byte followed by a 4-byte win count.
	/// </summary>
	public static int c_recv_svr_updategame_info_len = 5;//4+1;

	//------------------------------------------------------------------------------
	// Static-변수값
	//------------------------------------------------------------------------------
	public static int connect_n;
	/// <summary>
	/// IsLoginSuccess treats only the value 1 as a successful login.
	/// </summary>
	public static int login_state_n;
	public static int err_no;
	public static String err_s = String.Empty;
	public static bool game_data_b;
	public static bool disconnected_b;
	public static cn_TGAMEINFO gamedata;
	public static cn_TUPDATERESULT gamedata_update;
	/// <summary>
	/// Status code read elsewhere: Send_CLT_GAMEINFO sets 4, a reply of the expected size sets 5,
	/// and any size or range failure sets 6.
	/// </summary>
	public static int popup_msg_i = 0;

	/// <summary>
	/// Read cursor into data_buf; each Recv_ method resets it to 0 before parsing, so only one
	/// reply can be parsed at a time.
	/// </summary>
	private static int data_i;
	private static byte[] data_buf;

	//------------------------------------------------------------------------------
	// Static-함수
	//------------------------------------------------------------------------------

	private static byte Data_read_byte()
	{
		byte n = data_buf[data_i];
		data_i += 1;
		return n;
	}
	private static uint Data_read_4byte()
	{
		// BitConverter reads the four bytes in the host's byte order, so the server's 4-byte
		// fields are assumed to match it.
		uint n = (uint)BitConverter.ToInt32(data_buf, data_i);
		data_i += 4;
		return n;
	}
	private static int Data_read_int()
	{
		return (int)Data_read_4byte();
	}
	private static uint Data_read_uint()
	{
		// Casting to int and back to uint keeps all 32 bits, so a value such as 0xFFFFFFFF comes
		// back unchanged.
		return (uint)Data_read_int();
	}
	public static Boolean IsLoginSuccess()
	{
		return ((login_state_n == 1) ? true : false);
	}
	private static bool IsValid(int n, int min, int max)
	{
		return c.IsValid(n, min, max);
	}
	private static void SetDataErrMsg(String s, int n)
	{
		// For example SetDataErrMsg("iCurcastle:", 45) produces "iCurcastle::45", because the
		// callers' labels already end in a colon.
		err_s = s + ":" + n;
		popup_msg_i = 6;
		err_no = -1;
	}
	public static void Send_CLT_GAMEINFO()
	{
		// Marks the request as pending; the reply handler overwrites this with 5 or 6.
		popup_msg_i = 4;
		NetSocket NS = PersonalData.netSocket;
		NetMessage msg = new NetMessage();
		// The request carries no body; the protocol code alone asks for the game info.
		NS.Send(msg, CLT_GAMEINFO);
	}
	public static void Send_CLT_UPDATEGAMEINFO()
	{
		// Copies the current values from c into a record so that they can be written in the
		// server's field order.
		cn_TBASEINFO tBase = new cn_TBASEINFO();
		tBase.iCurcastle = (byte)c.stage;
		tBase.iDowngrade_flag = (byte)c.castle_downgrade_flag_i;
		tBase.iWinner_flag = (byte)c.castle_winner_flag_i;
		tBase.iPopnotice = (byte)((c.menu_downgrade_popup_notice_b) ? 1 : 0);
		tBase.iPoplast = (byte)((c.last_menu_downgrade_popup_notice_b) ? 1 : 0);
		tBase.iHeroexp = c.cur_hero_exp;
		tBase.iGold = c.gold;
		for (int i = 0; i < cn.MAX_UNITLEVEL; i++)
		{
			tBase.iUnitlevel[i] = (byte)c.our_level[i];
		}
		for (int i = 0; i < cn.MAX_HEROSKILL; i++)
		{
			tBase.iHeroSkill[i] = (byte)c.hero_skill_level[i];
		}
		tBase.iTotalscore = c.score;
		tBase.iResult = (uint)c.last_win_i;
		NetSocket NS = PersonalData.netSocket;
		NetMessage msg = new NetMessage();
		// The write order here must match the server's layout of the base record and the order
		// Recv_SVR_GAMEINFO reads it in; the castle block is not included.
		msg.AddToBuffer(tBase.iCurcastle);
		msg.AddToBuffer(tBase.iDowngrade_flag);
		msg.AddToBuffer(tBase.iWinner_flag);
		msg.AddToBuffer(tBase.iPopnotice);
		msg.AddToBuffer(tBase.iPoplast);
		msg.AddToBuffer(tBase.iHeroexp);
		msg.AddToBuffer(tBase.iGold);
		msg.AddToBuffer(tBase.iUnitlevel);
		msg.AddToBuffer(tBase.iHeroSkill);
		msg.AddToBuffer(tBase.iTotalscore);
		msg.AddToBuffer(tBase.iResult);
		// The message is fully built before this check, but nothing is sent when the belvito_debug
		// switch returns true.
		if (belvito_debug.NoSnd_NetworkData())
		{
			return;
		}
		NS.Send(msg, CLT_UPDATEGAMEINFO);
	}
	public static void Send_CLT_UPDATECASTLEINFO(int castle_i)
	{
		// Sends one castle as 8 bytes: the castle number, level, two flag bytes and the 4-byte
		// high score.
		cn_TCASTLEUPDATE tCastleUpdate = new cn_TCASTLEUPDATE();
		tCastleUpdate.tCastleInfo = new cn_TCASTLEINFO();
		tCastleUpdate.iCastleNum = (byte)castle_i;
		tCastleUpdate.tCastleInfo.iCastlelevel = (byte)c.castle_build_level_n[castle_i];
		tCastleUpdate.tCastleInfo.iRedflag = (byte)((c.castle_downgraded_flag_b[castle_i]) ? 1 : 0);
		tCastleUpdate.tCastleInfo.iBlueflag = (byte)((c.castle_enable_build_b[castle_i]) ? 1 : 0);
		tCastleUpdate.tCastleInfo.iHighscore = c.castle_hi_score[castle_i];
		NetSocket NS = PersonalData.netSocket;
		NetMessage msg = new NetMessage();
		msg.AddToBuffer(tCastleUpdate.iCastleNum);
		msg.AddToBuffer(tCastleUpdate.tCastleInfo.iCastlelevel);
		msg.AddToBuffer(tCastleUpdate.tCastleInfo.iRedflag);
		msg.AddToBuffer(tCastleUpdate.tCastleInfo.iBlueflag);
		msg.AddToBuffer(tCastleUpdate.tCastleInfo.iHighscore);
		if (belvito_debug.NoSnd_NetworkData())
		{
			return;
		}
		NS.Send(msg, CLT_UPDATECASTLEINFO);
	}
	public static void CopyGameData()
	{
		// Requires gamedata to be fully parsed, that is game_data_b true; after a failed parse
		// gamedata can still refer to a partly filled record with null castle slots.
		c.stage = (int)gamedata.tBase.iCurcastle;
		// Reading the byte as sbyte turns 255 back into -1, the lower bound that Recv_SVR_GAMEINFO
		// accepts for this field.
		c.castle_downgrade_flag_i = (sbyte)gamedata.tBase.iDowngrade_flag;
		c.castle_winner_flag_i = (sbyte)gamedata.tBase.iWinner_flag;
		c.menu_downgrade_popup_notice_b = (gamedata.tBase.iPopnotice > 0) ? true : false;
		c.last_menu_downgrade_popup_notice_b = (gamedata.tBase.iPoplast > 0) ? true : false;
		c.cur_hero_exp = gamedata.tBase.iHeroexp;
		c.gold = gamedata.tBase.iGold;
		if (belvito_debug.CheatMoney())
		{
			c.gold = 1000000;
		}
		for (int i = 0; i < cn.MAX_UNITLEVEL; i++)
		{
			c.our_level[i] = gamedata.tBase.iUnitlevel[i];
			if (belvito_debug.Cheat_FullUPgrade_Unit())
			{
				// Sets each level to its maximum index, the hero using its own limit; the half
				// option then halves it with integer division, so a maximum index of 9 becomes 4.
				c.our_level[i] = ((i == c.C_OUR_HERO_I) ? c.C_OUR_LEVEL_HERO_MAX : c.C_OUR_LEVEL_UNIT_MAX) - 1;
				if (belvito_debug.Cheat_FullUPgrade_Unit_half())
				{
					c.our_level[i] /= 2;
				}
			}
		}
		for (int i = 0; i < cn.MAX_HEROSKILL; i++)
		{
			c.hero_skill_level[i] = gamedata.tBase.iHeroSkill[i];
			if (belvito_debug.Cheat_FullUPgrade_Skill())
			{
				c.hero_skill_level[i] = c.C_HERO_SKILL_LEVEL_MAX - 1;
				if (belvito_debug.Cheat_FullUPgrade_Skill_half())
				{
					c.hero_skill_level[i] /= 2;
				}
			}
		}
		c.score = gamedata.tBase.iTotalscore;
		for (int i = 0; i < cn.MAX_CASTLE; i++)
		{
			c.castle_build_level_n[i] = gamedata.tCastleInfo[i].iCastlelevel;
			if (belvito_debug.Cheat_FullUPgrade_Build())
			{
				// Build cheats replace the server value: full level, 4 for the half option, or 2
				// for the one-level option.
				c.castle_build_level_n[i] = c.C_CASTLE_LEVEL_MAX;
				if (belvito_debug.Cheat_FullUPgrade_Build_half())
				{
					c.castle_build_level_n[i] = 4;
				}
				else if (belvito_debug.Cheat_FullUPgrade_Build_only_onelevel())
				{
					c.castle_build_level_n[i] = 2;
				}
			}
			c.castle_downgraded_flag_b[i] = (gamedata.tCastleInfo[i].iRedflag > 0) ? true : false;
			c.castle_enable_build_b[i] = (gamedata.tCastleInfo[i].iBlueflag > 0) ? true : false;
			c.castle_hi_score[i] = gamedata.tCastleInfo[i].iHighscore;
		}
	}
	public static void Recv_SVR_GAMEINFO(NetMessage msg)
	{
		// Parses straight from the message's backing buffer, starting at offset 0.
		data_buf = msg.buffer.GetBuffer();
		data_i = 0;
		// Only the exact size of 317 is accepted; a shorter or longer reply stops parsing before
		// any field is read.
		popup_msg_i = ((c_recv_svr_game_info_len == msg.size) ? 5 : 6);
		if (popup_msg_i == 6)
		{
			SetDataErrMsg("data_buf.Length:", data_buf.Length);
			return;
		}

		// gamedata is replaced before the checks run, so a failed check leaves it holding the
		// partial record while game_data_b stays unchanged.
		gamedata = new cn_TGAMEINFO();
		gamedata.tBase = new cn_TBASEINFO();
		gamedata.tBase.iCurcastle = Data_read_byte();
		if (!IsValid((int)gamedata.tBase.iCurcastle, 0, cn.MAX_CASTLE - 1))
		{
			SetDataErrMsg("iCurcastle:", (int)gamedata.tBase.iCurcastle);
			return;
		}
		gamedata.tBase.iDowngrade_flag = Data_read_byte();
		// The byte is read as sbyte, so 255 counts as -1 and passes; the values 40 to 254 fail.
		if (!IsValid((int)((sbyte)gamedata.tBase.iDowngrade_flag), -1, cn.MAX_CASTLE - 1))
		{
			SetDataErrMsg("iDowngrade_flag:", (int)gamedata.tBase.iDowngrade_flag);
			return;
		}
		gamedata.tBase.iWinner_flag = Data_read_byte();
		if (!IsValid((int)((sbyte)gamedata.tBase.iWinner_flag), -1, cn.MAX_CASTLE - 1))
		{
			SetDataErrMsg("iWinner_flag:", (int)gamedata.tBase.iWinner_flag);
			return;
		}
		gamedata.tBase.iPopnotice = Data_read_byte();
		if (!IsValid((int)gamedata.tBase.iPopnotice, 0, 1))
		{
			SetDataErrMsg("iPopnotice:", (int)gamedata.tBase.iPopnotice);
			return;
		}
		gamedata.tBase.iPoplast = Data_read_byte();
		if (!IsValid((int)gamedata.tBase.iPoplast, 0, 1))
		{
			SetDataErrMsg("iPoplast:", (int)gamedata.tBase.iPoplast);
			return;
		}
		gamedata.tBase.iHeroexp = Data_read_uint();
		gamedata.tBase.iGold = Data_read_uint();
		for (int i = 0; i < cn.MAX_UNITLEVEL; i++)
		{
			// Unlike the other fields, an out-of-range unit level is reset to 0 and parsing
			// carries on.
			gamedata.tBase.iUnitlevel[i] = Data_read_byte();
			int max = ((i == c.C_OUR_HERO_I) ? c.C_OUR_LEVEL_HERO_MAX : c.C_OUR_LEVEL_UNIT_MAX) - 1;
			if (!IsValid((int)gamedata.tBase.iUnitlevel[i], 0, max))
			{
				gamedata.tBase.iUnitlevel[i] = 0;
			}
		}
		for (int i = 0; i < cn.MAX_HEROSKILL; i++)
		{
			gamedata.tBase.iHeroSkill[i] = Data_read_byte();
			if (!IsValid((int)gamedata.tBase.iHeroSkill[i], 0, c.C_HERO_SKILL_LEVEL_MAX - 1))
			{
				gamedata.tBase.iHeroSkill[i] = 0;
			}
		}
		gamedata.tBase.iTotalscore = Data_read_uint();
		gamedata.tBase.iResult = Data_read_uint();
		// The win count in c is updated here, before the castle block is checked, so it stays
		// updated even if a later castle field fails.
		c.win_cnt = gamedata.tBase.iResult;
		for (int i = 0; i < cn.MAX_CASTLE; i++)
		{
			gamedata.tCastleInfo[i] = new cn_TCASTLEINFO();
			gamedata.tCastleInfo[i].iCastlelevel = Data_read_byte();
			// A castle level may equal C_CASTLE_LEVEL_MAX itself, while the unit and skill levels
			// above stop one below their maxima.
			if (!IsValid((int)gamedata.tCastleInfo[i].iCastlelevel, 0, c.C_CASTLE_LEVEL_MAX))
			{
				SetDataErrMsg("tCastleInfo[" + i + "].iCastlelevel:", (int)gamedata.tCastleInfo[i].iCastlelevel);
				return;
			}
			gamedata.tCastleInfo[i].iRedflag = Data_read_byte();
			if (!IsValid((int)gamedata.tCastleInfo[i].iRedflag, 0, 1))
			{
				SetDataErrMsg("tCastleInfo[" + i + "].iRedflag:", (int)gamedata.tCastleInfo[i].iRedflag);
				return;
			}
			gamedata.tCastleInfo[i].iBlueflag = Data_read_byte();
			if (!IsValid((int)gamedata.tCastleInfo[i].iBlueflag, 0, 1))
			{
				SetDataErrMsg("tCastleInfo[" + i + "].iBlueflag:", (int)gamedata.tCastleInfo[i].iBlueflag);
				return;
			}
			gamedata.tCastleInfo[i].iHighscore = Data_read_uint();
		}
		// Set only when all 40 castles have parsed and passed their checks.
		game_data_b = true;
	}
	public static void Recv_SVR_UPDATEGAMEINFO(NetMessage msg)
	{
		data_buf = msg.buffer.GetBuffer();
		data_i = 0;
		// A reply is accepted only at exactly 5 bytes; every failure in this method sets
		// disconnected_b instead of an error message.
		popup_msg_i = (c_recv_svr_updategame_info_len == msg.size) ? 5 : 6;
		if (popup_msg_i == 6)
		{
			disconnected_b = true;
			return;
		}
		gamedata_update = new cn_TUPDATERESULT();
		gamedata_update.iResult = Data_read_byte();
		// The range 0..0 accepts only a result byte of 0.
		if (!IsValid((int)gamedata_update.iResult, 0, 0))
		{
			disconnected_b = true;
			return;
		}
		gamedata_update.iWinCount = Data_read_int();
		// A negative count is rejected, so the cast to uint below never wraps.
		if (gamedata_update.iWinCount < 0)
		{
			disconnected_b = true;
			return;
		}
		c.win_cnt = (uint)gamedata_update.iWinCount;
	}
	public static void Recv_SVR_UPDATECASTLEINFO(NetMessage msg)
	{
		// Any result byte other than 0 marks the connection as lost; this reply carries no other
		// data.
		byte result = msg.GetByte();
		if (result != 0)
		{
			disconnected_b = true;
		}
	}
	public static void Init()
	{
		// gamedata and gamedata_update are left untouched by this reset.
		connect_n = 0;
		login_state_n = 0;
		err_no = 0;
		game_data_b = false;
		disconnected_b = false;
		err_s = String.Empty;
		popup_msg_i = 0;
	}

}

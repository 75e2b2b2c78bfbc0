/// <summary>
/// Texts of the world map's downgrade notice: the castle's name and two lines about its new level.
/// GetWord_ready sets the lines, GetWord_by_line reads them.
/// </summary>
public class Word_downgrade
{
	const int C_LINE_MAX = 2;

	// Castles come in four regions of ten, as they lie on the map.
	string[] region_kor_s = new string[] { "초원", "협곡", "숲", "설원" };
	string[] region_eng_s = new string[] { "Meadow", "Canyon", "Forest", "Snowfield" };

	string[] line_s = new string[C_LINE_MAX] { string.Empty, string.Empty };

	public string CastleTitleName(int castle_i)
	{
		int region_i = castle_i / 10;
		int n = castle_i % 10 + 1;
		if (c.Lang_IsKorean())
		{
			return region_kor_s[region_i] + " " + n + "번 성";
		}
		return region_eng_s[region_i] + " Castle " + n;
	}

	public void GetWord_ready(int castle_level_n)
	{
		if (c.Lang_IsKorean())
		{
			line_s[0] = "적의 공격으로 성이 무너졌습니다.";
			line_s[1] = "성 레벨이 " + castle_level_n + "(으)로 내려갔습니다.";
		}
		else
		{
			line_s[0] = "Enemies attacked your castle.";
			line_s[1] = "It fell to level " + castle_level_n + ".";
		}
	}

	public string GetWord_by_line(int line_i)
	{
		return line_s[line_i];
	}
}

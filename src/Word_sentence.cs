/// <summary>
/// Skill sentences: an English sentence split into words, one word per bottom pan, with its
/// Korean line. The sentence index is also its voice file (se/SET0001 is sentence 0).
/// </summary>
public class Word_sentence
{
	const int C_WORD_MAX = 10;		// words in the longest sentence
	const int C_PAN_CNT = 4;		// bottom pans, the battle's C_SKILL_N
	const int C_TUTORIAL_I = 0;		// four words, shown in order

	// 4 sentences per stage group; no word twice in one sentence, since pans are judged by word
	string[] sentence_eng_s = new string[] {
		"Fire burns the enemy",
		"The wind helps our army",
		"Water heals my friends",
		"The ground shakes under them",
		"Small bugs can win big battles",
		"The old book holds strong magic",
		"We march together to the castle",
		"Read each word and cast your spell",
		"The brave hero never runs away from danger",
		"Light a fire and drive monsters back",
		"Every castle we take makes our kingdom stronger",
		"A calm mind spells faster than quick hands",
		"When the earth wakes up every field trembles",
		"Cool rain falls and wounded soldiers stand again",
		"The last tower falls when we fight as one",
		"Strong winds carry our arrows beyond far hills",
	};
	string[] sentence_kor_s = new string[] {
		"불이 적을 태운다",
		"바람이 우리 군대를 돕는다",
		"물이 내 친구들을 치료한다",
		"땅이 그들 아래에서 흔들린다",
		"작은 벌레도 큰 전투를 이길 수 있다",
		"낡은 책에 강한 마법이 담겨 있다",
		"우리는 함께 성으로 행진한다",
		"단어를 하나씩 읽고 주문을 외워라",
		"용감한 영웅은 위험에서 절대 도망치지 않는다",
		"불을 밝혀 괴물들을 몰아내라",
		"우리가 얻는 성마다 왕국이 더 강해진다",
		"차분한 마음이 빠른 손보다 주문을 빨리 외운다",
		"땅이 깨어나면 모든 들판이 떨린다",
		"시원한 비가 내리고 다친 병사들이 다시 일어선다",
		"우리가 하나로 싸우면 마지막 탑이 무너진다",
		"강한 바람이 우리 화살을 먼 언덕 너머로 나른다",
	};
	const int C_SENTENCE_PER_GROUP = 4;

	string[] word_eng_s = new string[C_WORD_MAX];

	/// <summary>
	/// word_que[j] is the word index in queue slot j. Slots 0..3 fill the four pans at first, and
	/// the battle then keeps each pan's word index there; slot 4 on feeds the pan just cleared.
	/// </summary>
	public int[] word_que = new int[C_WORD_MAX];
	public int word_cnt;
	public int word_cur_i;
	public int bottom_font_scale_n = 16;

	/// <summary>
	/// Picks the sentence (the tutorial's is fixed), splits it into words and fills word_que. The
	/// first four words are dealt to the pans in random order (in order in the tutorial, whose
	/// cursor points at pan n for word n); each later word takes the pan its word-4 left.
	/// </summary>
	public void GetWord_ready(int stage, bool tutorial_b)
	{
		if (tutorial_b) {
			word_cur_i = C_TUTORIAL_I;
		} else {
			int group_cnt = sentence_eng_s.Length / C_SENTENCE_PER_GROUP;
			int group_i = stage / c.C_STAGE_GROUP_STAGE_CNT;
			if (group_i > group_cnt - 1) {
				group_i = group_cnt - 1;
			}
			word_cur_i = group_i * C_SENTENCE_PER_GROUP + c.GetRnd (C_SENTENCE_PER_GROUP);
		}

		string[] words = sentence_eng_s [word_cur_i].Split (' ');
		word_cnt = words.Length;
		int len_max = 0;
		for (int i=0; i<C_WORD_MAX; i++) {
			word_eng_s [i] = (i < word_cnt) ? words [i] : string.Empty;
			word_que [i] = i;
			if (word_eng_s [i].Length > len_max) {
				len_max = word_eng_s [i].Length;
			}
		}

		if (!tutorial_b) {
			for (int i=C_PAN_CNT-1; i>0; i--) {
				int j = c.GetRnd (i + 1);
				int n = word_que [i];
				word_que [i] = word_que [j];
				word_que [j] = n;
			}
		}

		// Long words get a smaller font on the pans.
		bottom_font_scale_n = (len_max <= 7) ? 18 : 14;
	}

	/// <summary>
	/// Word in queue slot i, or empty past the last word.
	/// </summary>
	public string GetWord_last_eng(int i)
	{
		if (i < 0 || i >= word_cnt) {
			return string.Empty;
		}
		return word_eng_s [word_que [i]];
	}

	/// <summary>
	/// Word number i of the sentence.
	/// </summary>
	public string GetWord_last_eng_by_i(int i)
	{
		return word_eng_s [i];
	}

	public string GetWord_last_eng_full()
	{
		return sentence_eng_s [word_cur_i];
	}

	public string GetWord_last_kor()
	{
		return sentence_kor_s [word_cur_i];
	}
}

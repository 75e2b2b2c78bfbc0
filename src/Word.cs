/// <summary>
/// Spell words for the magic book: an English word (lowercase a-z, at most 19 letters, one letter
/// pan each) and its Korean meaning, picked at random from the stage group's list.
/// </summary>
public class Word
{
	const string c_tutorial_eng_s = "magic";
	const string c_tutorial_kor_s = "마법";

	// per stage group: longer words as the stages go on
	string[][] word_eng_s = new string[][] {
		new string[]{
			"cat", "dog", "sun", "tree", "fish", "bird", "book", "milk", "rain", "star",
			"moon", "frog", "cake", "ship", "lamp", "rose", "wind", "fire", "snow", "leaf",
		},
		new string[]{
			"apple", "river", "house", "water", "green", "bread", "chair", "cloud", "horse", "money",
			"music", "night", "paper", "queen", "smile", "table", "train", "world", "garden", "school",
		},
		new string[]{
			"kitchen", "morning", "picture", "teacher", "weather", "holiday", "library", "mountain", "elephant", "brother",
			"country", "festival", "hospital", "birthday", "umbrella", "question", "sandwich", "treasure", "language", "airplane",
		},
		new string[]{
			"adventure", "breakfast", "butterfly", "chocolate", "dangerous", "dictionary", "friendship", "important", "helicopter", "restaurant",
			"strawberry", "television", "vegetable", "wonderful", "basketball", "newspaper", "experience", "beautiful", "information", "temperature",
		},
	};
	string[][] word_kor_s = new string[][] {
		new string[]{
			"고양이", "개", "해", "나무", "물고기", "새", "책", "우유", "비", "별",
			"달", "개구리", "케이크", "배", "등불", "장미", "바람", "불", "눈", "잎",
		},
		new string[]{
			"사과", "강", "집", "물", "초록색", "빵", "의자", "구름", "말", "돈",
			"음악", "밤", "종이", "여왕", "미소", "탁자", "기차", "세계", "정원", "학교",
		},
		new string[]{
			"부엌", "아침", "그림", "선생님", "날씨", "휴일", "도서관", "산", "코끼리", "형제",
			"나라", "축제", "병원", "생일", "우산", "질문", "샌드위치", "보물", "언어", "비행기",
		},
		new string[]{
			"모험", "아침 식사", "나비", "초콜릿", "위험한", "사전", "우정", "중요한", "헬리콥터", "식당",
			"딸기", "텔레비전", "채소", "멋진", "농구", "신문", "경험", "아름다운", "정보", "온도",
		},
	};

	int last_group_i;
	int last_word_i = -1;
	bool last_tutorial_b;

	/// <summary>
	/// The tutorial always gets the same word. Otherwise a random word of the stage's group, not
	/// the same as the last one.
	/// </summary>
	public string GetWord(int stage, bool tutorial_b)
	{
		last_tutorial_b = tutorial_b;
		if (tutorial_b) {
			return c_tutorial_eng_s;
		}

		int group_i = stage / c.C_STAGE_GROUP_STAGE_CNT;
		if (group_i > word_eng_s.Length - 1) {
			group_i = word_eng_s.Length - 1;
		}
		int n = word_eng_s [group_i].Length;
		int word_i = c.GetRnd (n);
		if (group_i == last_group_i && word_i == last_word_i) {
			word_i = (word_i + 1) % n;
		}
		last_group_i = group_i;
		last_word_i = word_i;

		return word_eng_s [group_i][word_i];
	}

	/// <summary>
	/// Korean meaning of the word GetWord gave last.
	/// </summary>
	public string GetWord_last_kor()
	{
		if (last_tutorial_b) {
			return c_tutorial_kor_s;
		}
		return word_kor_s [last_group_i][last_word_i];
	}
}

using UnityEngine;

/// <summary>
/// Battle tutorial: a text box and a pointing cursor (SpriteAni_UI8) walk the player through the
/// magic book, the spelling, the arrows and the skill panel. Main_Game drives it from
/// Update_tutorial and moves it on with Scene_Next_reserved when a step is done; the text-only
/// scenes go on with a tap.
/// </summary>
public class Menu_Tutorial : Menu_Base
{
	const int C_SCENE_WELCOME_I = 0;	// tap
	const int C_SCENE_BOOK_I = 1;		// waits for the book
	const int C_SCENE_SPELL_I = 2;		// waits for the word's grade
	const int C_SCENE_ARROW_I = 3;		// waits for an arrow
	const int C_SCENE_HERO_I = 4;		// waits for the hero tap (skill panel)
	const int C_SCENE_SENTENCE_I = 5;	// waits for the whole sentence
	const int C_SCENE_CARD_I = 6;		// waits for a card
	const int C_SCENE_UNIT_I = 7;		// tap
	const int C_SCENE_LAST_I = 8;		// tap, then the tutorial ends
	const int C_TXT_MAX = 4;

	/// <summary>
	/// Seconds a scene is shown before a tap moves it on.
	/// </summary>
	const float c_touch_disable_delay_f = 1.0f;

	string[][] scene_kor_s = new string[][]
	{
		new string[]{ "환영합니다!", "우리 탑을 지키고", "적의 탑을 부수세요.", "(눌러서 계속)" },
		new string[]{ "아래의 마법책을", "눌러 보세요." },
		new string[]{ "글자 판을", "단어 순서대로 눌러", "주문을 외우세요.", "빠를수록 좋아요!" },
		new string[]{ "화살표를 눌러", "영웅을 움직이세요." },
		new string[]{ "책이 빛나면", "영웅을 눌러", "스킬판을 여세요." },
		new string[]{ "아래 단어들을", "문장 순서대로", "눌러 주세요." },
		new string[]{ "빛나는 카드를 눌러", "스킬을 쓰세요." },
		new string[]{ "주문을 잘 외우면 점수가", "모입니다. 아래 버튼은", "그 점수로 유닛을 만들어요.", "(눌러서 계속)" },
		new string[]{ "이제 적의 탑을", "무너뜨리세요!", "행운을 빌어요.", "(눌러서 시작)" },
	};

	string[][] scene_eng_s = new string[][]
	{
		new string[]{ "Welcome!", "Guard our tower and", "break the enemy's.", "(tap to go on)" },
		new string[]{ "Tap the magic book", "below." },
		new string[]{ "Tap the letters in", "the word's order", "to cast a spell.", "Faster is better!" },
		new string[]{ "Tap an arrow to", "move the hero." },
		new string[]{ "When the book shines,", "tap the hero to open", "the skill panel." },
		new string[]{ "Tap the words below", "in the sentence's", "order." },
		new string[]{ "Tap a shining card", "to cast its skill." },
		new string[]{ "Good spells gather points.", "The buttons below will", "spend them on units.", "(tap to go on)" },
		new string[]{ "Now bring down", "the enemy tower!", "Good luck.", "(tap to start)" },
	};

	GameObject box_obj;
	SpriteAni_UI8 box_sp;
	GameObject cursor_obj;
	SpriteAni_UI8 cursor_sp;

	public int scene_i;
	bool scene_next_reserved_b;
	bool last_done_b;
	bool created_b;
	float touch_disable_delay_f;

	SpriteAni_UI8 UI8_create(out GameObject obj, int ui_state_n, float z)
	{
		obj = Instantiate(Resources.Load("Objects/_game/game_ui4"), _trans.position, _trans.rotation) as GameObject;
		obj.AddComponent<SpriteAni_UI8>();
		obj.transform.position = c.SetVector3_z(obj.transform.position, z);

		SpriteAni_UI8 sp = obj.GetComponent<SpriteAni_UI8>();
		sp.ani_state = ui_state_n;
		return sp;
	}

	public void UI_create(Transform tr)
	{
		this._trans = tr;

		Start_m();

		// State 0 is the screen-fixed text box (the wide frame, ani_i 1), state 3 the animated
		// marker; both in front of the battle panel.
		box_sp = UI8_create(out box_obj, 0, game_pan_v.z - 30);
		box_sp.ani_i_will = 1;
		// Upper right: x from the screen centre, y from the screen bottom (menu sprites).
		box_sp.ResetToXY(220, c.C_SCREEN_H / 2 + 110);

		cursor_sp = UI8_create(out cursor_obj, 3, game_pan_v.z - 32);

		created_b = true;
	}

	public void UI_active(bool active_b)
	{
		if (!created_b)
			return;

		box_obj.active = active_b;
		// The text objects exist once the box has started.
		if (box_sp.updated_b)
			box_sp.TXT_active(active_b);
		if (!active_b)
			cursor_obj.active = false;
	}

	/// <summary>
	/// Starts at the first scene.
	/// </summary>
	public void UI_Set()
	{
		scene_i = C_SCENE_WELCOME_I;
		scene_next_reserved_b = false;
		last_done_b = false;
		Scene_Set();
	}

	void Scene_Txt(int n)
	{
		string[] s = c.Lang_IsKorean() ? scene_kor_s[n] : scene_eng_s[n];
		for (int i = 0; i < C_TXT_MAX; i++) {
			box_sp.TXT_set_line_txt(i, (i < s.Length) ? s[i] : string.Empty);
		}
		// Before the box has started, its Start shows the lines set here.
		if (box_sp.updated_b)
			box_sp.TXT_Update_by_user();
	}

	/// <summary>
	/// x from the screen centre, y from the screen centre; the marker sits above the target.
	/// </summary>
	void Cursor_set(float x, float y)
	{
		cursor_obj.active = true;
		cursor_sp.ResetToXY(x, c.C_SCREEN_H / 2 + y + 90);
	}

	void Scene_Set()
	{
		Scene_Txt(scene_i);
		touch_disable_delay_f = 0;

		switch (scene_i) {
		case C_SCENE_BOOK_I:
			// the magic book: 480 across, 334 below the centre
			Cursor_set(0, -334);
			break;
		case C_SCENE_ARROW_I:
			// the right arrow: 860 across, 182 below the centre
			Cursor_set(860 - 480, -182);
			break;
		case C_SCENE_SPELL_I:
		case C_SCENE_SENTENCE_I:
			// placed on the next pan by set_spllec_cursor every frame
			break;
		default:
			cursor_obj.active = false;
			break;
		}
	}

	bool Scene_IsTap()
	{
		return (scene_i == C_SCENE_WELCOME_I || scene_i == C_SCENE_UNIT_I || scene_i == C_SCENE_LAST_I);
	}

	public void Scene_Next_reserved()
	{
		scene_next_reserved_b = true;
	}

	public bool Scene_Islast()
	{
		return (scene_i == C_SCENE_LAST_I && last_done_b);
	}

	public bool Is_disable_magicbook_scene()
	{
		return (scene_i != C_SCENE_BOOK_I);
	}

	public bool Is_disable_skillbook_scene()
	{
		return (scene_i != C_SCENE_HERO_I);
	}

	public void check_require_use_arrow_scene()
	{
		if (scene_i == C_SCENE_ARROW_I)
			Scene_Next_reserved();
	}

	/// <summary>
	/// x: the next pan's place from the screen centre (480). Letter pans in the spelling scene,
	/// word pans in the sentence scene.
	/// </summary>
	public void set_spllec_cursor(int x)
	{
		Cursor_set(x, (scene_i == C_SCENE_SENTENCE_I) ? -335 : -331);
	}

	/// <summary>
	/// Once a gaming frame while the tutorial runs: a tap moves a text scene on, and a reserved
	/// step takes effect here, one frame after it was asked for.
	/// </summary>
	public void UI_Update()
	{
		if (!created_b)
			return;

		touch_disable_delay_f += Time.deltaTime;
		if (Scene_IsTap() && touch_disable_delay_f > c_touch_disable_delay_f && Input.GetMouseButtonUp(0)) {
			touch_disable_delay_f = 0;
			if (scene_i == C_SCENE_LAST_I) {
				last_done_b = true;
			} else {
				scene_next_reserved_b = true;
			}
		}

		if (scene_next_reserved_b) {
			scene_next_reserved_b = false;
			if (scene_i < C_SCENE_LAST_I) {
				scene_i++;
				Scene_Set();
			}
		}
	}

	void Start_m()
	{
		game_pan_v = new Vector3(c.bg_start_x, c.bg_start_y, c.bg_gamepan_z);
	}
}

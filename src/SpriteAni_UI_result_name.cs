using UnityEngine;

/// <summary>
/// リザルト画面のレベルクリア(タイトル)文字のアニメーション。
/// </summary>
public class SpriteAni_UI_result_name : SpriteAni {
	// ※前半はクリア系のみ！
	private const int C_TXT1_EA = 20;
	// マテリアル(テクスチャのフレーム情報を設定するよう)
	private Material[] mats;
	/// <summary>
	/// Index into mats, always 0 to 3: bit 0 picks the sheet for texts 20 and up, and +2 picks the
	/// English pair. The renderer must therefore carry at least four materials.
	/// </summary>
	private int mats_i;
	// アニメーション上何番目の文字？
	private int txt_i;

	// ================================================================
	/// <summary>
	/// 初期化
	/// </summary>
	/// <returns>void</returns>
	private void Init() {
		move_scroll_b	= false;
		increase_aniSW	= false;
		speed_f			= 1000;

		// Row 0 is used for Japanese and row 1 for English, chosen through ani_state in
		// SetMaterial. Each row holds 40 entries. Within each block of 20, the last entry wraps
		// back to the block's first value (0, 20, 40, 60).
		ani_no = new int[][] {
		new int[] {	// 通常
			1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,0,
			21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,C_TXT1_EA,
		},new int[] {	// 英語
			41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,40,
			61,62,63,64,65,66,67,68,69,70,71,72,73,74,75,76,77,78,79,60,
		},
		};
		// Frame rectangles below are pixels in a 512x512 sheet; the largest reach, 471+34, stays
		// inside it.
		sp_img_width = sp_img_height = 512;
		// Coordinates repeat between groups (2,2 appears several times), so each group describes
		// its own sheet.
		sp_frame = new float[][] {	// フレーム x, y, tilingX(W), tilingY(H)
		// クリアフレーム
		new float[]{198,277,162,38,-2,   0.5f},	// 1.クリアー!
		new float[]{  2,  2,132,37,-3,   0   },	// 2.コースクリア!
		new float[]{  2, 41,165,37,-0.5f,0   },	// 3.ミッションクリア!
		new float[]{  2, 80,132,37,-1,   0   },	// 4.ステージクリア!
		new float[]{  2,119,160,38,-2,  -0.5f},	// 5.テストクリア!
		new float[]{  2,159,164,37, 0,   0   },	// 6.ゲームクリア!
		new float[]{  2,198,194,38, 0,  -0.5f},	// 7.ミニゲームクリア!
		new float[]{  2,238,190,37,-2,   0   },	// 8.おつかれさま!
		new float[]{  2,277,136,37,-1,   0   },	// 9.ＧＯＯＤ!
		new float[]{  2,316,165,38,-0.5f,-0.5f},	// 10.パーフェクト!
		new float[]{  2,356,162,38,-3,   0.5f},	// 11.スペシャル!
		new float[]{  2,396,134,37, 0,   0   },	// 12.たいへんよくできました!
		new float[]{  2,435,134,37, 0,   0   },	// 13.あかし!
		new float[]{198,  2,189,37,-1.5f,0   },	// 14.ナイスはこび!
		new float[]{198, 41,165,37,-1.5f,0   },	// 15.花丸!
		new float[]{198, 80,191,37,-1.5f,0   },	// 16.レインボー!
		new float[]{198,119,162,37,-1,   0   },	// 17.オンリーワン!
		new float[]{198,158,134,38, 0,  -0.5f},	// 18.なかよし!
		new float[]{198,198,161,38,-1.5f,-0.5f},	// 19.がんばったね!
		new float[]{198,238,165,37,-1.5f,0   },	// 20.エクセレント!
		new float[]{199,280,191,38,-1.5f,-0.5f},	// 21.タイムアタック!
		// 21~:テキスト
		new float[]{  2,  2,159,37,-1.5f,0   },	// 1.LEVEL CLEAR!
		new float[]{  2, 41,166,38,-1,  -0.5f},	// 2.COURSE CLEAR!
		new float[]{  2, 81,195,38,-0.5f,-0.5f},	// 3.MISSION CLEAR!
		new float[]{  2,121,161,37,-1.5f,0   },	// 4.STAGE CLEAR!
		new float[]{  2,160,165,38,-0.5f,-0.5f},	// 5.TEST CLEAR!
		new float[]{  2,200,163,37,-0.5f,0   },	// 6.GAME CLEAR!
		new float[]{  2,239,165,38,-0.5f,-0.5f},	// 7.MINIGAME CLEAR!
		new float[]{  2,279,131,39,-2.5f,0   },	// 8.GOOD JOB!
		new float[]{  2,320,164,37, 0,   0   },	// 9.GOOD!
		new float[]{  2,359,132,39,-2,   0   },	// 10.EXCELLENT!
		new float[]{  2,400,190,37,-2,   0   },	// 11.WONDERFUL!
		new float[]{  2,439,163,38,-0.5f, 0.5f},	// 12.SPECIAL!
		new float[]{199,  2,130,37,-2,   0   },	// 13.BRILLIANT!
		new float[]{199, 41,191,39,-1.5f,0   },	// 14.MARVELOUS!
		new float[]{199, 82,163,37,-0.5f,0   },	// 15.FANTASTIC!
		new float[]{199,121,164,38, 0,  -0.5f},	// 16.FRIENDLY!
		new float[]{199,161,134,38, 0,  -0.5f},	// 17.GREAT!
		new float[]{199,201,164,38,-1,   0.5f},	// 18.NICE DELIVERY!
		new float[]{199,241,194,37,-1,   0   },	// 19.EXCELLENT!!
		new float[]{198,115,196,27, 0.5f,-0.5f},	// 20.TIME ATTACK!
		// 1-1
		new float[]{  2,  2,172,34, 0.5f, 2   },	// つつみぬけ
		new float[]{  2, 38,186,33, 0.5f, 2.5f},	// りんごとり
		new float[]{  2, 73,189,27, 0,    0.5f},	// おつかい
		new float[]{  2,102,192,29, 2.5f,-2.5f},	// フォークリフト
		new float[]{  2,133,179,32, 0,    2   },	// うけとり
		new float[]{  2,167,181,37,-1,   -0.5f},	// かんせい
		new float[]{  2,206,194,33, 0.5f,-2.5f},	// てわたし
		new float[]{  2,241,154,37, 0.5f,-1.5f},	// しょぶん
		new float[]{  2,280,194,31, 1.5f,-3.5f},	// わたってかえる
		new float[]{  2,313,191,26, 0,   -1   },	// のりきる
		new float[]{  2,341,184,32, 0.5f, 1   },	// よいしょ
		new float[]{  2,375,153,34, 0,    2   },	// リカバー
		new float[]{  2,411,188,29, 0.5f, 0.5f},	// オーシャン
		new float[]{  2,442,144,27, 0.5f,-0.5f},	// ミッション
		new float[]{  2,471,176,34, 0.5f, 2   },	// チャレンジ
		// 1-3
		new float[]{198,  2,191,27, 0,   -0.5f},	// マクロランディング
		new float[]{198, 31,194,25, 0.5f,-1.5f},	// どきどきランディング
		new float[]{198, 58,185,27, 0,   -0.5f},	// おいふちどうろ
		new float[]{198, 87,198,26, 0.5f,-1   },	// リベンジくりあ
		new float[]{209,208,186,37, 0.5f,-1.5f},	// はじめてのなかよし
		// カレンダー
		// 3月
		new float[]{  2,  2,197,27, 0   ,-0.5f},	// 春分の日
		new float[]{  2, 31,204,27, 0.5f,-0.5f},	// ひな祭り
		new float[]{  2, 60,195,51, 4   , 2.5f},	// おかしな天候回復
		new float[]{  2,113,179,55, 1   ,-0.5f},	// どきどき新人研修
		new float[]{  2,170,205,28, 0   , 0   },	// 試験にチャレンジ
		new float[]{  2,200,189,33, 0   ,-2.5f},	// 電撃!大渋滞
		new float[]{  2,235,187,38, 0   ,-1   },	// 世界でいちばん
		new float[]{  2,275,141,35, 0   , 2.5f},	// めざせナンバーワン
		new float[]{  2,312,169,50, 1   , 2   },	// どっちが上手
		new float[]{  2,364,181,35, 0   , 2.5f},	// 何の日?
		new float[]{  2,401,193,30, 0   , 1   },	// また来年
		// 12月
		new float[]{  2,433,191,28, 0   , 0   },	// 大掃除
		new float[]{  2,463,149,35, 0   , 2.5f},	// 早めの仕込み
		new float[]{209,  2,201,28, 0   , 0   },	// 年末の挨拶回り
		new float[]{209, 32,168,35, 0.5f, 2.5f},	// オフィス浄化
		new float[]{209, 69,190,33, 0.5f,-2.5f},	// 荷物配達中!
		new float[]{209,104,192,34, 0.5f,-2   },	// みんな上機嫌☆
		new float[]{209,140,178,31, 0.5f, 1.5f},	// おかえり/また明日
		new float[]{209,173,187,33, 0   ,-2.5f},	// 今年もありがとう
		};
	}

	// ================================================================
	/// <summary>
	/// Awake
	/// </summary>
	/// <returns>void</returns>
	void Awake() {
		Init();
		// 平面のメッシュの生成
		c.setPlaneMesh(this.gameObject);
		// マテリアル取得
		mats = this.gameObject.renderer.materials;
		// トランスフォームの取得
		_trans	= this.transform;
	}

	// ================================================================
	/// <summary>
	/// Start
	/// </summary>
	/// <returns>void</returns>
	void Start() {
		// テキスト番号をセット
		txt_i = c.stage;
		// The material must be chosen before the shared menu start routine runs.
		SetMaterial();
		// UI
		c.SP_Start_menu(this);
	}

	// ================================================================
	/// <summary>
	/// マテリアルの設定
	/// </summary>
	/// <returns>void</returns>
	private void SetMaterial() {
		// Restored from txt_i on every call, so the frame stays tied to the stage number.
		ani_i = txt_i;
		// テキストが20未満なら1つ目のマテリアルを、20以上なら2つ目のマテリアルを選択
		mats_i = ani_i < C_TXT1_EA ? 0 : 1;
		// 設定
		mats_i += c.Lang_IsEnglish() ? 2 : 0;
		// English adds 2 to the sheet index, e.g. text 25 in English gives 1+2 = 3.
		ani_state = c.Lang_IsEnglish() ? 1 : 0;
		// This is the material the shared sprite routines write frame data into.
		_spriteMaterial = mats[mats_i];
		// 不要なマテリアルは隠れてしまう場所へ・・・
		for (int i = 0; i < mats.Length; i ++) {
			if (i != mats_i) {
				// Runs on every call from Update too, so non-selected sheets stay hidden.
				c.SetCurTextureFrame_ea_hide( mats[ i ]);
			}
		}
	}

	// ================================================================
	/// <summary>
	/// Update
	/// </summary>
	/// <returns>void</returns>
	void Update() {
		// Repeated each frame so a language change shows on the next frame.
		SetMaterial();
		// UI
		c.SP_Update_menu(this);
	}
}

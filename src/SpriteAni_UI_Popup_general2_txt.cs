using UnityEngine;

/// <summary>
/// Message of the general popup. SetAniState picks message n (Main_Base.C_POPUP_NOTICE_*), shown as
/// its frame and as two TextMesh lines in the language in use.
/// </summary>
public class SpriteAni_UI_Popup_general2_txt : SpriteAni {
	const int C_TXT_MAX = 2;

	GameObject[] txt_obj = new GameObject[C_TXT_MAX];
	TextMesh[] txt_sp = new TextMesh[C_TXT_MAX];

	/// <summary>
	/// Two lines per message, in the order of Main_Base.C_POPUP_NOTICE_*.
	/// </summary>
	string[][] msg_kor_s = new string[][] {
		new string[]{ "전투를 시작할까요?", string.Empty },                 //0 battle
		new string[]{ "성을 업그레이드 할까요?", string.Empty },            //1 upgrade
		new string[]{ "골드가 부족합니다.", string.Empty },                 //2 no gold
		new string[]{ "먼저 전투에서", "이겨야 합니다." },                  //3 battle first
		new string[]{ "서버와 연결이", "끊어졌습니다." },                   //4 server disconnected
		new string[]{ "전투를 포기할까요?", string.Empty },                 //5 give up
		new string[]{ "업그레이드를", "확정할까요?" },                      //6 post upgrade confirm
		new string[]{ "이미 최고 단계입니다.", string.Empty },              //7 already full upgraded
		new string[]{ "성에서 세금을", "거두었습니다." },                   //8 tax
		new string[]{ "잠시만 기다려 주세요.", string.Empty },              //9 wait
		new string[]{ "정식 버전을", "내려받을까요?" },                     //10 full download
		new string[]{ "모든 성이 최고 단계입니다.", string.Empty },         //11 full upgrade
		new string[]{ "결제할 수 없습니다.", string.Empty },                //12 can't bill
	};

	string[][] msg_eng_s = new string[][] {
		new string[]{ "Start the battle?", string.Empty },                  //0 
		new string[]{ "Upgrade this castle?", string.Empty },               //1 
		new string[]{ "Not enough gold.", string.Empty },                   //2 
		new string[]{ "Win a battle here", "first." },                      //3 
		new string[]{ "The server connection", "was lost." },               //4 
		new string[]{ "Give up the battle?", string.Empty },                //5 
		new string[]{ "Keep the upgrades?", string.Empty },                 //6 
		new string[]{ "Already at the top level.", string.Empty },          //7 
		new string[]{ "Tax collected", "from your castles." },              //8 
		new string[]{ "Please wait.", string.Empty },                       //9 
		new string[]{ "Download the", "full version?" },                    //10 
		new string[]{ "Every castle is", "at the top level." },             //11 
		new string[]{ "Payment is not available.", string.Empty },          //12 
	};

	void Init()
	{
		repeatSW = false;
		move_scroll_b = false;
		increase_aniSW = false;

		// ani_state is the message.
		ani_no = new int[][] {
			new int[]{ 0}, new int[]{ 1}, new int[]{ 2}, new int[]{ 3}, new int[]{ 4},
			new int[]{ 5}, new int[]{ 6}, new int[]{ 7}, new int[]{ 8}, new int[]{ 9},
			new int[]{10}, new int[]{11}, new int[]{12},
		};

		sp_img_width = 512;
		sp_img_height = 1024;

		sp_frame = new float[][] {
			new float[] {  0,  0, 440,72, 0, 0},    //0 
			new float[] {  0, 72, 440,72, 0, 0},    //1 
			new float[] {  0,144, 440,72, 0, 0},    //2 
			new float[] {  0,216, 440,72, 0, 0},    //3 
			new float[] {  0,288, 440,72, 0, 0},    //4 
			new float[] {  0,360, 440,72, 0, 0},    //5 
			new float[] {  0,432, 440,72, 0, 0},    //6 
			new float[] {  0,504, 440,72, 0, 0},    //7 
			new float[] {  0,576, 440,72, 0, 0},    //8 
			new float[] {  0,648, 440,72, 0, 0},    //9 
			new float[] {  0,720, 440,72, 0, 0},    //10 
			new float[] {  0,792, 440,72, 0, 0},    //11 
			new float[] {  0,864, 440,72, 0, 0},    //12 
		};
	}

	/// <summary>
	/// Hides the text lines (the popup closes).
	/// </summary>
	public void deactive_all()
	{
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i].active = false;
		}
	}

	/// <summary>
	/// Sets message n; the popup calls this every frame. The lines show while the message does.
	/// </summary>
	public void SetAniState(int n)
	{
		ani_state = n;

		string[] line_s = c.Lang_IsKorean() ? msg_kor_s[n] : msg_eng_s[n];
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i].active = view_b;
			txt_sp[i].text = line_s[i];
		}
	}

	// Use this for initialization
	void Awake () {
		Init();

		c.setPlaneMesh(gameObject);
		_spriteMaterial = gameObject.renderer.material;
		_trans = transform;

		// Made here, not in Start: the popup sets the message right after adding this script.
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i] = Instantiate(Resources.Load ("Objects/_menu/txt_post_kor"), transform.position, transform.rotation) as GameObject;
			txt_sp[i] = txt_obj[i].GetComponent<TextMesh>();
			txt_obj[i].active = false;
		}
		// Hidden until the popup shows it (TXT_active).
		SetZ_hide();
	}

	void Start () {
		// SP_Start_menu resets the frame, not the message row.
		c.SP_Start_menu(this);
	}

	// Update is called once per frame
	void Update () {
		c.SP_Update_menu(this);

		// The lines sit over the message, 2 nearer the camera.
		for(int i = 0; i < C_TXT_MAX; i++ ) {
			txt_obj[i].transform.position = c.SetVector3(txt_obj[i].transform.position,
														   _trans.position.x,
														   _trans.position.y - i*40+20,
														   _trans.position.z-2);
		}
	}
}

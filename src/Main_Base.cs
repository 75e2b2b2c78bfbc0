/*
 * Base scene behaviour for derived scene classes: it records which popup to show, turns keyboard,
 * mouse and touch input into per-slot state arrays, polls the network on a timer and forwards
 * sound calls to csound. Awake_base must run first, because it creates the audio sources, the two
 * overlay boxes and the cursor object that the sound, box and Cursor_wait methods use. Each frame
 * Update_base reads input, then network data, then mobile cursor visibility. OnGUI_base separately
 * updates the key flags and the press flag that the web input path reads.
 */
using UnityEngine;

public class Main_Base : MonoBehaviour {
	/// <summary>
	/// Popup kinds stored in popup_gubun_i: 0 for an OK-only popup, 1 for a yes/no popup. They
	/// share values with the notice ids below but are kept in a separate field.
	/// </summary>
	public const int C_POPUP_GUBUN_OK_I = 0;
	public const int C_POPUP_GUBUN_YESNO_I = 1;
	/// <summary>
	/// Notice ids stored in popup_i. Popup_Set_Notice_ok_m and Popup_Set_Notice_yesno_m take any
	/// int, including these, and hand it to popup_menu.SetTxt_m unchecked.
	/// </summary>
	public const int C_POPUP_NOTICE_BATTLE = 0; //주술서 몬스터 20섯 아군 3종류 이상,적군 3종류 이상 보유
	public const int C_POPUP_NOTICE_UPGRADE = 1; //주술서 최고레벨
	public const int C_POPUP_NOTICE_NO_GOLD = 2; //돈 부족
	public const int C_POPUP_NOTICE_BATTLE_FIRST = 3; //최초 전투 시작
	public const int C_POPUP_NOTICE_SERVER_DISCONNECTED = 4;
    public const int C_POPUP_NOTICE_GIVEUP = 5;
    public const int C_POPUP_NOTICE_POST_UPGRADE_CONFIRM = 6;
    public const int C_POPUP_NOTICE_POST_ALEADY_FULL_UPGRADED = 7; //주술서 언락 완료
    public const int C_POPUP_NOTICE_TAX = 8;
    public const int C_POPUP_NOTICE_WAIT = 9; //저장 및 불러는 중...
    public const int C_POPUP_NOTICE_FULL_DOWNLOAD = 10; //데이터 내려 받는중...
    public const int C_POPUP_NOTICE_FULL_UPGRADE = 11;
    public const int C_POPUP_NOTICE_CANT_BILL = 12;


	/// <summary>
	/// True on web builds, or when the web-cursor debug flag returns true. It selects the mouse
	/// path in Update_input and hides the system cursor in Awake_base.
	/// </summary>
	public bool IsWeb;

	/// <summary>
	/// Written by each Popup_Set_*_m method together with popup_i, so the pair always describes the
	/// most recent popup request.
	/// </summary>
	public int popup_gubun_i;
	public int popup_i;
	/// <summary>
	/// Must be assigned before any popup setter that fills text runs, or the SetTxt call throws a
	/// NullReferenceException.
	/// </summary>
	public Menu_Popup_General popup_menu;

	/// <summary>
	/// Each setter follows the same order: record the kind and id, fill popup_menu's text, then
	/// queue the general popup sound. The sound is only heard once csound.Sound_effect_play runs.
	/// </summary>
	public void Popup_Set_Guide_Battle_m() {
		popup_gubun_i = C_POPUP_GUBUN_OK_I;
		popup_i = C_POPUP_NOTICE_BATTLE_FIRST;
		popup_menu.SetTxt_battle_guide();
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_Battle_m() {
		popup_gubun_i = C_POPUP_GUBUN_YESNO_I;
		popup_i = C_POPUP_NOTICE_BATTLE;
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_upgrade_m() {
		popup_gubun_i = C_POPUP_GUBUN_YESNO_I;
		popup_i = C_POPUP_NOTICE_UPGRADE;
		popup_menu.SetTxt_upgrade_notice();
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}

	/// <summary>
	/// Also tells PersonalData to disconnect. This setter queues no sound.
	/// </summary>
	public void Popup_Set_Noitce_ServerDisconnected_m() {
		popup_gubun_i = C_POPUP_GUBUN_OK_I;
		popup_i = C_POPUP_NOTICE_SERVER_DISCONNECTED;
		popup_menu.SetTxt_notice_server_disconnected();
        PersonalData.DisconnectToServer();

    }

    /// <summary>
    /// ReceiveData calls this each time it runs while cn.disconnected_b is set, so an override can
    /// run on many frames in a row. The base body does nothing.
    /// </summary>
    public virtual void Popup_Set_Noitce_ServerDisconnected() {

    }

	public void Popup_Set_Notice_nogold_m() {
		popup_gubun_i = C_POPUP_GUBUN_OK_I;
		popup_i = C_POPUP_NOTICE_NO_GOLD;
		popup_menu.SetTxt_nogold_notice();
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_post_aleady_fullupgraded_m() {
		popup_gubun_i = C_POPUP_GUBUN_OK_I;
		popup_i = C_POPUP_NOTICE_POST_ALEADY_FULL_UPGRADED;
		popup_menu.SetTxt_post_aleady_fullupgraded();
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_tax_m() {
		popup_gubun_i = C_POPUP_GUBUN_OK_I;
		popup_i = C_POPUP_NOTICE_TAX;
		popup_menu.SetTxt_tax();
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_giveup_m() {
		popup_gubun_i = C_POPUP_GUBUN_YESNO_I;
		popup_i = C_POPUP_NOTICE_GIVEUP;
		popup_menu.SetTxt_notice_giveup();
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_post_upgrade_confirm_m() {
		popup_gubun_i = C_POPUP_GUBUN_YESNO_I;
		popup_i = C_POPUP_NOTICE_POST_UPGRADE_CONFIRM;
		popup_menu.SetTxt_notice_post_upgrade_confirm();
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_ok_m(int n) { //ok only
		popup_gubun_i = C_POPUP_GUBUN_OK_I;
		popup_i = n;
		popup_menu.SetTxt_m(n);
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}
	public void Popup_Set_Notice_yesno_m(int n) { //yesno
		popup_gubun_i = C_POPUP_GUBUN_YESNO_I;
		popup_i = n;
		popup_menu.SetTxt_m(n);
		Sound_effect_set( C_SND_GAME_AE_POPUP_GENERAL_I );
	}


	/// <summary>
	/// KeyCode.None is 0. An event with no key code still sets cur_key_down_b but keeps the
	/// previous last_key_ch, so last_key_ch holds the most recent event that carried a real key.
	/// </summary>
	public void OnGUI_key_down( Event e) {
		cur_key_down_b = true;
		
		int key_ch = (int)e.keyCode;
		if ( key_ch <= 0 )
			return;
		
		last_key_ch = key_ch;
	}


	public void OnGUI_key_up( Event e) {
		cur_key_down_b = false;
	}
	/// <summary>
	/// Event.current is only filled while OnGUI runs, so this must be called from a derived OnGUI.
	/// On mobile, any press or drag resets the cursor hide timer, so the pointer shows for another
	/// 2 seconds.
	/// </summary>
	public void OnGUI_base() {
        Event e = Event.current;

        switch( e.type ) {
            case EventType.KeyDown:
                OnGUI_key_down( e );
                break;
            case EventType.KeyUp:
                OnGUI_key_up( e );
                break;
            case EventType.MouseDrag:
                if(c.Platform_IsMobile()) {
                    Cursor_mobile_init();
                }
                break;
            case EventType.MouseDown:
                touch_pressed_b = true;
                c.touch_pressed_display_cursor_reserved_b = true;
                if(c.Platform_IsMobile()) {
                    Cursor_mobile_init();
                }
                break;
            case EventType.MouseUp:
                touch_pressed_b = false;
                break;
        }

	}

	//-------------------------------------
	// sound_handle
	//-------------------------------------
	public const int C_SND_GAME_AE_WATER_I = 31;
	/// <summary>
	/// Effect ids for Sound_effect_set. Each id loads Resources path "Audio/ef/" plus the id; for
	/// example, 37 loads "Audio/ef/37".
	/// </summary>
	public const int C_SND_GAME_AE_MAGICBOOK_ENABLE_I = 32;
	public const int C_SND_GAME_AE_HERO_MAGIC_1_I = 5;
	public const int C_SND_GAME_AE_HERO_MAGIC_2_I = 20;
	public const int C_SND_GAME_AE_AWESOME_I = 33;
	public const int C_SND_GAME_AE_BAD_I = 34;
	public const int C_SND_GAME_AE_GOOD_I = 35;
	public const int C_SND_GAME_AE_MISS_I = 36;
	public const int C_SND_GAME_AE_TYPE_I = 28;
	public const int C_SND_GAME_AE_SKILL_1_I = 6;
	public const int C_SND_GAME_AE_SKILL_2_I = 7;
	public const int C_SND_GAME_AE_SKILL_3_I = 8;
	public const int C_SND_GAME_AE_SKILL_4_I = 9;
	public const int C_SND_GAME_AE_POPUP_GENERAL_I = 37;
	public const int C_SND_GAME_AE_POPUP_LEAF_I = 38;
	public const int C_SND_GAME_AE_POPUP_NO_I = 39;
	public const int C_SND_GAME_AE_POPUP_YES_I = 40;
	public const int C_SND_GAME_AE_RESULT_I = 41;
	public const int C_SND_GAME_AE_POPUP_OK_I = 42;
	public const int C_SND_GAME_AE_AT_CASTLE_I = 43;
	public const int C_SND_GAME_AE_DESTORYED_CASTLE_I = 44;
	public const int C_SND_GAME_AE_DIE_BEE_I = 45;
	
	/// <summary>
	/// Background ids for Sound_bg_play. For example, 3 loads "Audio/bg/3" on the looping
	/// background source.
	/// </summary>
	public const int C_SND_BG_BATTLE_I = 0;
	public const int C_SND_BG_INTRO_I = 1;
	public const int C_SND_BG_TITLE_I = 2;
	public const int C_SND_BG_WORLDMAP_I = 3;
	public const int C_SND_BG_POST_SKILL_I = 4;
	public const int C_SND_BG_POST_UNIT_I = 5;
	
	/// <summary>
	/// Must run once before any other sound call, since it adds csound's audio sources to this
	/// GameObject. Awake_base calls it.
	/// </summary>
	public void Sound_create() {
        csound.Sound_create( this.gameObject );
    }
    public void Sound_effect_set(int n) {
        csound.Sound_effect_set( n );
    }
	public void Sound_effect_play() {
        csound.Sound_effect_play();
    }
	
	//-------------------------------------
	// background
	//-------------------------------------
	
	public void Sound_bg_play(int i) {
        csound.Sound_bg_play( i );
    }
	/// <summary>
	/// Does nothing when id i was the last one loaded on the background source, even if that source
	/// has since been stopped.
	/// </summary>
	public void Sound_bg_play_ifnew(int i) {
        csound.Sound_bg_play_ifnew( i );
	}
	
	public void Sound_bg_stop() {
        csound.Sound_bg_stop();
    }

	//-------------------------------------
	// voice
	//-------------------------------------
    public void Sound_voice_stop() {
        csound.Sound_voice_stop();
    }

	public void Sound_voice_play_m(string folder_fname_s, int audio_snd_i, float vol_f, bool loop_b) {
        csound.Sound_voice_play_m( folder_fname_s, audio_snd_i, vol_f, loop_b );
	}
	public void Sound_voice_word_play(string fname_s) {
        csound.Sound_voice_word_play( fname_s );
	}
	public void Sound_voice_sentence_play(int i) {
        csound.Sound_voice_sentence_play( i );
	}
	public void Sound_voice_sentence_no_loop(int i) {
        csound.Sound_voice_sentence_no_loop( i );
	}
	
	//----------------------------------
	//basic
	//----------------------------------
	public void Sound_Play(string folder_s, int audio_snd_i, int i, float vol_f, bool loop_b) {
        csound.Sound_Play( folder_s, audio_snd_i, i, vol_f, loop_b );
	}
	
    public void Sound_Play_ifnew( string folder_s, int audio_snd_i, int i, float vol_f, bool loop_b ) {
        csound.Sound_Play_ifnew( folder_s, audio_snd_i, i, vol_f, loop_b );
	}
	
	//----------------------------------
	// volume
	//----------------------------------
    private void Sound_volume_update( int audio_snd_i, float vol_f ) {
        csound.Sound_volume_update( audio_snd_i, vol_f );
    }

    private float Sound_volume_get( float nf ) {
        return csound.Sound_volume_get( nf );
    }

    public void Sound_bg_volume_update() {
        csound.Sound_bg_volume_update();
    }
    public void Sound_effect_volume_update() {
        csound.Sound_effect_volume_update();
    }

	/// <summary>
	/// Slots filled this frame: 1 on web; otherwise the number of live touches, capped at
	/// C_TOUCH_MAX.
	/// </summary>
	public int multi_touch_cnt;
	public bool touch_pressed_b;
	/// <summary>
	/// World positions per slot. On mobile, slots beyond the current touch count keep their last
	/// value.
	/// </summary>
	public Vector3[] multi_last_mp = new Vector3[C_TOUCH_MAX];
	/// <summary>
	/// State per slot: 0 move, 1 down, 2 up, -1 ignore. The Touch_Is_* helpers test exactly these
	/// values.
	/// </summary>
	public int[] multi_touch_n = new int[C_TOUCH_MAX];
	public const int C_TOUCH_MAX = 3;

	public UnityEngine.Vector3 game_pan_v;
	public bool Touch_Is_Move(int i) {
		return ( multi_touch_n[i]==0 ) ? true : false; }
	public bool Touch_Is_Dn(int i) {
		return ( multi_touch_n[i]==1 ) ? true : false; }
	public bool Touch_Is_Up(int i) {
		return ( multi_touch_n[i]==2 ) ? true : false; }

	//------------------------
	// get movment
	//------------------------
	public void ProcessTouch_set_touch_web() {
		// A held button counts as down every frame, so the web path never reports the move state
		// while pressed. The release is read first: OnGUI clears touch_pressed_b only after it.
		if ( Input.GetMouseButtonUp(0) )
			multi_touch_n[0] = 2;
		else if ( touch_pressed_b || Input.GetMouseButtonDown(0) )
			multi_touch_n[0] = 1;
		else
			multi_touch_n[0] = 0;
	}
	
	public bool first_rendered_ani_objects;
	bool aleady_loading_level_b;
	
	/// <summary>
	/// After the first accepted call this flag is never cleared in this class, so each instance
	/// starts at most one level load. reserved_state_n is written into c.menu_state_reserved2
	/// before the load starts.
	/// </summary>
	public void Run_LoadLevel(int load_lv_n, int reserved_state_n) {
		if ( Application.isLoadingLevel || aleady_loading_level_b ) 
			return;
		aleady_loading_level_b = true;
		
		c.menu_state_reserved2 = reserved_state_n;
			
		
		Cursor_wait();
		Application.LoadLevel( load_lv_n );
	}
	
	//---------------------------------
	//box
	//---------------------------------
	public Vector3 hide_v = new Vector3( -100.0f,0.0f,100.0f );
	const int C_BOX_OBJ_MAX = 2;
	const int C_BOX_BLACK_I = 0;
	const int C_BOX_BLUE_I = 1;
	private GameObject[] bg_box_obj = new GameObject[C_BOX_OBJ_MAX];
	private SpriteAni_box[] bg_box_sp = new SpriteAni_box[C_BOX_OBJ_MAX];
	/// <summary>
	/// Index i selects the slot in both arrays. The attached SpriteAni_box is what Box_setz later
	/// moves. Awake_base creates both boxes at z 100.
	/// </summary>
	private void Box_create(string name_s, int i, float z) {
		bg_box_obj[i] = (GameObject)Object.Instantiate( c.AssetBundle_Load(
			"Objects/_box/", name_s), c.SetVector3_z( this.transform.position, z), this.transform.rotation );
		bg_box_obj[i].AddComponent<SpriteAni_box>();
		bg_box_sp[i] = bg_box_obj[i].GetComponent<SpriteAni_box>();
	}
	/// <summary>
	/// Passes true to SetZ_Is when z is zero or less, and false otherwise. Box_hide_all uses z 100,
	/// so it passes false for both boxes.
	/// </summary>
	private void Box_setz( int i, float z ) {
		bg_box_sp[i]._trans.position = c.SetVector3_z( bg_box_sp[i]._trans.position, z );
		bg_box_sp[i].SetZ_Is( (z>0.0f)?false:true );
	}
	public void Box_view_blue( float z ) {
		Box_setz( C_BOX_BLUE_I, z );
	}
	public void Box_view_back( float z ) {
		Box_setz( C_BOX_BLACK_I, z );
	}
	public void Box_hide_all() {
		for ( int a = 0; a < C_BOX_OBJ_MAX; a++ ) {
			Box_setz( a, 100.0f );
		}
	}
	
	//----------------------------
	// mouse_update
	//----------------------------
	private bool cursor_move_display_b = true;
	private GameObject cursor_obj;
	private GraphicMouse cursor_sp;
	
    public float sum_word_deltatime;
    public float sum_skill_deltatime;

	
	//-----------------
	// frequency_run
	//-----------------

   public void Awake_base () {
        belvito_debug.txt_init_by_start_scene();
        if ( belvito_debug.Use_local_assert_ingame() ) {
            belvito_debug.LoadAssetFromFile();
        }

        first_rendered_ani_objects = false;

        c.Camera_set(this.camera);
        c.Camera_vib_reset();

        IsWeb = c.Platform_IsWeb();

        if (belvito_debug.CheatUseWebMouseCursor()) {
            IsWeb = true;
        }

        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;

        // The system cursor is hidden on web, while the MousePointer object created below stays in
        // the scene.
        Screen.showCursor = (IsWeb) ? false : true;

        Sound_create();

        Box_create("box_alpha_black", C_BOX_BLACK_I,100.0f);
        Box_create("box_alpha_blue",  C_BOX_BLUE_I,100.0f);

        cursor_obj = (GameObject)Object.Instantiate(Resources.Load("Objects/_mouse/MousePointer") );
        cursor_obj.AddComponent<GraphicMouse>();
        cursor_sp = cursor_obj.GetComponent<GraphicMouse>();            
    }
     
    
    public void Start_base () {
    }

    /// <summary>
    /// An override that returns true while first_rendered_ani_objects is false makes Update_base
    /// skip the whole frame. This base version never does.
    /// </summary>
    public virtual bool Has_Not_First_Rendered_Ani_Objects(){
        return false;
    }


    /// <summary>
    /// Seconds since the last dummy send. ReceiveData_network adds each frame's delta and resets it
    /// to 0 at 60.
    /// </summary>
    private float dumy_send_f = 0.0f;
    
    /// <summary>
    /// When true, ReceiveData also runs every frame, in addition to the run on the 60-second tick.
    /// </summary>
    public bool recevie_real_b = true;


    /// <summary>
    /// Reads pending data through PersonalData, then calls the virtual disconnect hook if
    /// cn.disconnected_b is set.
    /// </summary>
    private void ReceiveData() {
        PersonalData.ReceiveData();
        if ( cn.disconnected_b) {
            Popup_Set_Noitce_ServerDisconnected();
        }
    }
    private void ReceiveData_network() {
        if (belvito_debug.NoSnd_Dummy()) {
            return;
        }

        // At 60 fps, deltas of about 0.0167 reach 60 after about 3600 frames. That frame calls
        // ReceiveData, sends the dummy and restarts from zero, so with recevie_real_b true
        // ReceiveData runs twice in it.
        dumy_send_f += cur_deltatime;
        if ( dumy_send_f >= 60.0f ) {
            ReceiveData();

            PersonalData.netSocket.SendDummy();
            dumy_send_f = 0.0f;
        }
        if ( recevie_real_b ) {
            ReceiveData();
        }
    }

    float cursor_show_time_in_mobile_f = 0.0f;
    private void Cursor_mobile_init() {
        cursor_show_time_in_mobile_f = 0.0f;
    }
    private void Cursor_mobile() {

        // For example, 2.1 seconds after the last press the cursor object is deactivated. The next
        // press resets the timer to 0, and the cursor shows again on the following frame.
        cursor_show_time_in_mobile_f += cur_deltatime;
        if ( cursor_show_time_in_mobile_f > 2.0f ) {
            cursor_move_display_b = false;

            cursor_obj.active = false;
        } else {
            cursor_move_display_b = true;

            cursor_obj.active = true;
        }

    }
	/// <summary>
	/// Copied from Time.deltaTime only after the first-render check in Update_base, so it keeps its
	/// old value on frames that return early.
	/// </summary>
	public float cur_deltatime;
	
	private void Update_input() {
	
		// The mouse acts as touch slot 0 here. Slots 1 and 2 are left as they were.
		if (IsWeb) {
			multi_last_mp[0] = this.camera.ScreenToWorldPoint(Input.mousePosition);
			multi_touch_cnt = 1;
			ProcessTouch_set_touch_web();
			return;
		}
		
		multi_touch_cnt = 0;
		for ( int i = 0; i < C_TOUCH_MAX; i++ ) {
			multi_touch_n[i] = ( cursor_move_display_b ) ? 0 : -1; //-1: do'nt handle

			// Slots past the live touch count keep the default state and their old position, and
			// are not counted.
			if ( i >= Input.touches.Length )
				continue;

			
			Touch t = Input.touches[i];

			// Canceled is not listed, so a cancelled touch keeps the default state of 0 or -1.
			switch ( t.phase ) {
			case TouchPhase.Began:
			case TouchPhase.Stationary:
			case TouchPhase.Moved:
				multi_touch_n[i] = 1;
				break;
			case TouchPhase.Ended:
				multi_touch_n[i] = 2;
				break;

			}
			multi_last_mp[i] = this.camera.ScreenToWorldPoint( (Vector3)t.position );

			multi_touch_cnt++;
		}
	
	}
	
	
	//-------------------
	// mobile cursor
	//-------------------
	public void Cursor_wait() {
		// Needs cursor_sp from Awake_base. It restarts the pointer animation at state 2, frame 0,
		// and Run_LoadLevel calls it just before loading.
		cursor_sp.ani_state = 2;
		cursor_sp.ani_i = 0;
	}
	
public string s;
public int last_key_ch;
public int last_key_ch_i;
public bool cur_key_down_b;
	
	//-----------------
	// frequencey run
	//-----------------
	public bool Update_base () {
        if ( !first_rendered_ani_objects && Has_Not_First_Rendered_Ani_Objects() ) {
            return true;
        }

        cur_deltatime = Time.deltaTime;

		// Updates csound's repeat window once per frame. Without this call the delay would stay at
		// 0.5, and the same effect id could never be queued twice in a row.
		csound.Sound_calc();

		Update_input();
		if(c.savetype_i == 0) { //1:local,0 network
			ReceiveData_network();
		}

        c.Camera_vib_update();

        // Runs after Update_input, so a cursor hidden this frame changes touch states only from
        // the next frame.
        if(c.Platform_IsMobile()) {
            Cursor_mobile();
        }
        return false;
	}
	
}

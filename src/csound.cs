/*
 * Static sound mixer built on AudioSources that Sound_create adds to one GameObject: slot 0 for
 * background, slot 1 for voice, slots 2 to 9 for a ring of effect channels. Effects are only
 * queued by Sound_effect_set and are played and cleared by Sound_effect_play. Sound_calc, run each
 * frame, updates the window in which a repeated effect id is refused. Clips are loaded from
 * Resources under "Audio/" plus a folder and id, and volumes pass through Sound_volume_get.
 */
using UnityEngine;

public static class csound {
	/// <summary>
	/// Ten sources: 1 background plus 1 voice plus 8 effect channels, matching the index constants
	/// below.
	/// </summary>
	private const int C_SND_AS_MAX = 10; //audiosource
	//------------------------
	// voice
	//------------------------
	
	private const string folder_backgroundmusic_s = "bg/";
	private const string folder_word_s = "vo/";
	private const string folder_effect_s = "ef/";
	private const string folder_sentence_s = "se/";

	private const int C_SND_AS_BACKGROUND_I = 0;
	private const int C_SND_AS_VOICE_I = 1;
	private const int C_SNE_EFFECT_CHANNEL_MAX = 8;
	private const int C_SND_AS_EFFECT_1_I = 2;

	private static AudioSource[] snd = new AudioSource[C_SND_AS_MAX];

	/// <summary>
	/// Clip id last loaded on each source, -1 after Sound_create. Sound_Play skips reloading when
	/// the id matches.
	/// </summary>
	private static int[] last_snd_i = new int[C_SND_AS_MAX];
	private static int[] cur_snd_n = new int[C_SND_AS_MAX]; //for peformance: set effect sound only playing
	/// <summary>
	/// Next effect channel, 0 to 7. It is added to C_SND_AS_EFFECT_1_I to get the source index.
	/// </summary>
	private static int cur_snd_channel_i = 0;
	private static int prev_snd_effect_n = -1;

	//---------------------------
	// effect
	//---------------------------
	
	const int C_SND_GAME_AE_POPUP_NO_I = 39;
	const int C_SND_GAME_AE_POPUP_YES_I = 40;
	const int C_SND_GAME_AE_POPUP_OK_I = 42;

	/// <summary>
	/// Skip, click and close all use the same id as the no sound, 39.
	/// </summary>
	const int C_SND_GAME_AE_POPUP_SKIP_I = C_SND_GAME_AE_POPUP_NO_I;
	const int C_SND_GAME_AE_POPUP_CLICK_I = C_SND_GAME_AE_POPUP_NO_I;
	const int C_SND_GAME_AE_POPUP_CLOSE_I = C_SND_GAME_AE_POPUP_NO_I;

	const float C_SND_MAX_VOLUME_ADJUST = 0.8f;

	/// <summary>
	/// The window starts at 0.5, but prev_snd_effect_n starts at -1, which no effect id matches, so
	/// the first effect is not refused.
	/// </summary>
	static float prev_snd_effect_delay_f = c_prev_snd_effect_delay_f;
	const float c_prev_snd_effect_delay_f = 0.5f;
	/// <summary>
	/// Adds ten AudioSources to obj. Calling it again replaces the references in snd with new
	/// sources and clears all cached ids.
	/// </summary>
	public static void Sound_create( GameObject obj ) {
		for (int i = 0; i < C_SND_AS_MAX; ++i ) {
			last_snd_i[i] = -1;
			cur_snd_n[i] = -1;
			snd[i] = obj.AddComponent<AudioSource>();
		}
		prev_snd_effect_n = -1;
		cur_snd_channel_i = 0;
	}
	public static void Sound_effect_set_popup_ok() {
		 Sound_effect_set( C_SND_GAME_AE_POPUP_OK_I );
	}
	public static void Sound_effect_set_popup_yes() {
		 Sound_effect_set( C_SND_GAME_AE_POPUP_YES_I );
	}
	public static void Sound_effect_set_popup_no() {
		 Sound_effect_set( C_SND_GAME_AE_POPUP_NO_I );
	}
	public static void Sound_effect_set_popup_skip() {
		 Sound_effect_set( C_SND_GAME_AE_POPUP_SKIP_I );
	}
	public static void Sound_effect_set_popup_click() {
		 Sound_effect_set( C_SND_GAME_AE_POPUP_CLICK_I );
	}
	public static void Sound_effect_set_popup_close() {
		 Sound_effect_set( C_SND_GAME_AE_POPUP_CLOSE_I );
	}
	/// <summary>
	/// Queuing 37 twice within half a second stores it once, while 37 then 40 fills two channels.
	/// After channel 7 the index wraps to 0, so a ninth pending effect overwrites the first slot if
	/// Sound_effect_play has not run yet.
	/// </summary>
	public static void Sound_effect_set(int n) {
		if ( prev_snd_effect_n == n && prev_snd_effect_delay_f > 0.0f ) {
			return;
		}
		cur_snd_n[ cur_snd_channel_i + C_SND_AS_EFFECT_1_I ] = n;

		prev_snd_effect_n = n;
		prev_snd_effect_delay_f = c_prev_snd_effect_delay_f;

		cur_snd_channel_i++;
		if ( cur_snd_channel_i > (C_SNE_EFFECT_CHANNEL_MAX-1) ) {
			cur_snd_channel_i = 0;
		}
	}
	/// <summary>
	/// Plays each pending channel on its own source at the current effect volume, then marks it -1
	/// so it plays only once.
	/// </summary>
	public static void Sound_effect_play() {
		for (int i = 0; i < C_SNE_EFFECT_CHANNEL_MAX; i++ ) {
			int si = cur_snd_n[C_SND_AS_EFFECT_1_I+i];
			if ( si < 0 ) 
				continue;

			Sound_Play( folder_effect_s, C_SND_AS_EFFECT_1_I+i, si, Sound_volume_get(c.snd_volume_sfx), false );
			
			cur_snd_n[C_SND_AS_EFFECT_1_I+i] = -1;
		}
	}

	//-------------------------------------
	// background
	//-------------------------------------
	public static void Sound_bg_play(int i) {
		Sound_Play( folder_backgroundmusic_s, C_SND_AS_BACKGROUND_I, i, Sound_volume_get(c.snd_volume_bgm), true );
	}
	public static void Sound_bg_play_ifnew(int i) {
		Sound_Play_ifnew( folder_backgroundmusic_s, C_SND_AS_BACKGROUND_I, i, Sound_volume_get(c.snd_volume_bgm), true );
	}
	public static void Sound_bg_stop() {
		snd[C_SND_AS_BACKGROUND_I].loop = false; //for 'bg/sound.91' 오브젝트 때문에 정지해 주어야 한다
		snd[C_SND_AS_BACKGROUND_I].Stop();
	}
	public static void Sound_bg_pause() {
		snd[C_SND_AS_BACKGROUND_I].Pause();
	}
	public static void Sound_bg_resume() {
		snd[C_SND_AS_BACKGROUND_I].Play();
	}
	//-------------------------------------
	// voice
	//-------------------------------------

	public static void Sound_voice_stop() {
		snd[C_SND_AS_VOICE_I].loop = false;
		snd[C_SND_AS_VOICE_I].Stop();
	}
	
	/// <summary>
	/// Always loads the clip from "Audio/" plus the full path given, and leaves last_snd_i
	/// unchanged.
	/// </summary>
	public static void Sound_voice_play_m(string folder_fname_s, int audio_snd_i, float vol_f, bool loop_b) {
		snd[ audio_snd_i ].clip = Resources.Load("Audio/" + folder_fname_s) as AudioClip;
		snd[ audio_snd_i ].volume = vol_f;
		snd[ audio_snd_i ].loop = loop_b;
		snd[ audio_snd_i ].Play();
	}
	public static void Sound_voice_word_play(string fname_s) {
		Sound_voice_play_m( folder_word_s+fname_s, C_SND_AS_VOICE_I, 1.0f, false );
	}
	public static void Sound_voice_sentence_play(int i) {
		// D4 pads i+1 to four digits: i 0 gives "Audio/se/SET0001" and i 11 gives
		// "Audio/se/SET0012". The sentence loops until stopped or until looping is cleared.
		string fname_s = string.Format("{0:D4}", i+1);
		Sound_voice_play_m( folder_sentence_s+"SET"+fname_s, C_SND_AS_VOICE_I, 1.0f, true );
	}
	public static void Sound_voice_sentence_no_loop(int i) {
		// Only clears looping, so the current sentence plays to its end and then stops.
		snd[ C_SND_AS_VOICE_I ].loop = false;
	}
	
	//----------------------------------
	//basic
	//----------------------------------
	public static void Sound_Play(string folder_s, int audio_snd_i, int i, float vol_f, bool loop_b) {
		if ( belvito_debug.DisableSound() ) {
			return;
		}

		if ( last_snd_i[audio_snd_i] != i ) {
			snd[ audio_snd_i ].clip = Resources.Load("Audio/" + folder_s + i) as AudioClip;
		}
		snd[ audio_snd_i ].volume = vol_f;
		snd[ audio_snd_i ].loop = loop_b;
        snd[ audio_snd_i ].Play();
		
		last_snd_i[audio_snd_i] = i;
	}
	
    /// <summary>
    /// Compares against the last id loaded on that source, not against whether the source is still
    /// playing.
    /// </summary>
    public static void Sound_Play_ifnew( string folder_s, int audio_snd_i, int i, float vol_f, bool loop_b ) {
		if (last_snd_i[audio_snd_i] != i) {
			Sound_Play( folder_s, audio_snd_i, i, vol_f, loop_b );
		}
	}
	
	//----------------------------------
	// volume
	//----------------------------------
    public static void Sound_volume_update( int audio_snd_i, float vol_f ) {
		snd[audio_snd_i].volume = vol_f;
	}

	/// <summary>
	/// For example, a bgm volume of 0.5 becomes 0.4 while c.gaming_b is true, and stays 0.5
	/// otherwise.
	/// </summary>
	public static float Sound_volume_get( float nf ) {
		return  ( c.gaming_b ) ? nf * C_SND_MAX_VOLUME_ADJUST : nf;
	}
    /// <summary>
    /// Only changes the volume of the background source; it does not reload or restart the clip.
    /// </summary>
    public static void Sound_bg_volume_update() {
		Sound_volume_update( C_SND_AS_BACKGROUND_I, Sound_volume_get(c.snd_volume_bgm) );
	}
	/// <summary>
	/// Applies to all eight effect sources, including silent ones.
	/// </summary>
	public static void Sound_effect_volume_update() {
		for (int i = 0; i < C_SNE_EFFECT_CHANNEL_MAX; i++) {
			Sound_volume_update( C_SND_AS_EFFECT_1_I+i, Sound_volume_get(c.snd_volume_sfx) );
		}
	}

    /// <summary>
    /// Main_Base.Update_base calls this each frame. Sound_effect_set refuses a repeated id while
    /// the resulting value stays above zero.
    /// </summary>
    public static void Sound_calc() {
		prev_snd_effect_delay_f = c.Decrease( prev_snd_effect_delay_f, Time.deltaTime, 0.0f );
	}

}

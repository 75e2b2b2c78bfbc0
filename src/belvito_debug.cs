/*
 * Static debug hooks: every bool switch returns false, every void method has an empty body, and
 * the test credential strings start empty. Because of this, callers such as Main_Base and csound
 * always take their normal branches.
 */
using UnityEngine;

public class belvito_debug : MonoBehaviour {
	public static float stage_game_time_start_f;

	static public string test_user_id_s = string.Empty;
	static public string test_user_passkey_s = string.Empty;
	static public string test_ip_s = string.Empty;
	static public string test_port_s = string.Empty;

	public static float stage_game_time_display_f = 0.0f;

	public static void outlcd( string s ) {
	}

	public static void LoadAssetFromFile () {
	}

	/// <summary>
	/// Returns false for any argument.
	/// </summary>
	public static bool Is( bool b ) {
		return false;
	}

	public static void txt_create( Transform tr ) {
	}
	public static void txt_set( int i, string s ) {
	}
	public static void txt_set( int i, string s, Vector3 v ) {
	}
	public static void txt_set( int i, string s, Vector3 v, Color cl ) {
	}
	/// <summary>
	/// Main_Base.Awake_base calls this first. It does nothing.
	/// </summary>
	public static void txt_init_by_start_scene() {
	}
	public static void display_fps() {
	}

	public static bool Cheat_CP_List_Max() {
		return false;
	}
	public static bool Cheat_FullUPgrade_Build() {
		return false;
	}
	public static bool Cheat_FullUPgrade_Build_half() {
		return false;
	}
	public static bool Cheat_FullUPgrade_Build_only_onelevel() {
		return false;
	}
	public static bool DeleteSaveData() {
		return false;
	}
	public static bool NoCopyGameData() {
		return false;
	}
	public static bool UseTestID() {
		return false;
	}
	public static bool UseSaveLocal() {
		return false;
	}
	public static bool Cheat_FullUPgrade_Skill() {
		return false;
	}
	public static bool Cheat_FullUPgrade_Skill_half() {
		return false;
	}
	public static bool Cheat_FullUPgrade_Unit() {
		return false;
	}
	public static bool Cheat_FullUPgrade_Unit_half() {
		return false;
	}
	/// <summary>
	/// Returning false means ReceiveData_network keeps its 60-second dummy send.
	/// </summary>
	public static bool NoSnd_Dummy() {
		return false;
	}
	public static bool NoSnd_NetworkData() {
		return false;
	}
	public static bool Cheat_NearAppear() {
		return false;
	}
	public static bool Cheat_EnableHotkey_Call_Result() {
		return false;
	}
	public static bool Cheat_TutorialSkip() {
		return false;
	}
	public static bool Use_Connect_TestServer() {
		return false;
	}
	public static bool Use_local_assert() {
		return false;
	}
	/// <summary>
	/// Returning false means Awake_base never calls LoadAssetFromFile.
	/// </summary>
	public static bool Use_local_assert_ingame() {
		return false;
	}
	public static bool DisableMagicMsissile() {
		return false;
	}
	/// <summary>
	/// Returning false lets csound.Sound_Play go on to load and play clips.
	/// </summary>
	public static bool DisableSound() {
		return false;
	}
	public static bool CheatMoney() {
		return false;
	}
	/// <summary>
	/// Returning false leaves IsWeb decided by the platform check alone.
	/// </summary>
	public static bool CheatUseWebMouseCursor() {
		return false;
	}
	public static void display_important_log() {
	}

}

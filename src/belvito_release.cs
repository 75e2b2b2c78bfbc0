/*
 * Static release settings: two public numeric limits, an app identifier string, and boolean
 * switches that each return a fixed value regardless of input or state.
 */
using UnityEngine;

public class belvito_release : MonoBehaviour {
	public static int c_hero_level_limit = 3;
	public static int c_stage_limit = 2;
    public static string appid_s = "com.TORBERO.iphone.AlphaCBugs";

	public static bool AddMoney_InAndroidFullVer() {
		return true;
	}
	public static bool EnableBanner() {
		return false;
	}
	public static bool InApp_Purchase() {
		return false;
	}
	public static bool Is_LimitTryVersion() {
		return false;
	}

	public static bool Use_login_web() {
		return false;
	}
	public static bool No_Assert_download() {
		return true;
	}

	public static bool Release_EnglishModeOnStart() {
		return false;
	}

}

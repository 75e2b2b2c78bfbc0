/*
 * At startup this sets the platform, then either enables the web login object or, for local-save
 * play, loads scene 1 at once.
 */
using UnityEngine;

public class LoginMain : MonoBehaviour {

	public ProcWebContent web_login;

   void Awake () {
		c.Platform_set();
		if( belvito_release.Use_login_web() )
			Awake_web();
		else if( c.Platform_IsSaveTypeLocal() )
			Awake_mobile_localplay();
	}

	void Awake_web() {
		web_login.gameObject.active = true;
	}
	void Awake_mobile_localplay() {
		Application.LoadLevel(1);
	}



} 

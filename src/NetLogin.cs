/*
 * Starts the server login once player data is ready and turns socket events into shared status
 * codes. GameStart polls PersonalData.loaded every 0.1 s. When it is set, the component registers
 * its three callbacks and connects. Update pumps received data each frame, and that pumping is
 * what delivers the login result. Quitting the application closes the connection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NetLogin : MonoBehaviour {
	public void GameStart() {
		StartCoroutine("WaitForPersonalDataLoaded");
	}
	
	// NetworkManager 로딩이 끝난후 서버와 연결합니다.
	private IEnumerator WaitForPersonalDataLoaded()
	{
		yield return new WaitForSeconds(0.1f);
		
		if (PersonalData.loaded)
		{
			PersonalData.SetOnMsgConnect(OnMsgConnect);
			PersonalData.SetOnMsgDisconnect(OnMsgDisconnect);
			PersonalData.SetOnMsgLoginResult(OnMsgLoginResult);
			
			PersonalData.ConnectToServer();
		}
		else
		{
			// Each retry starts a new coroutine by name after a 0.1 s wait, so polling continues
			// until SetData has run.
			StartCoroutine("WaitForPersonalDataLoaded");
		}
	}
	
	void Update()
	{
		//서버와 데이터를 송수신 합니다.
		PersonalData.ReceiveData();
	}

	//게임 종료시 서버와 연결을 종료 합니다.
	void OnApplicationQuit()
	{
		PersonalData.DisconnectToServer();
	}
	
	// 연결이 성공.
	void OnMsgConnect(int message)
	{
		Debug.Log("Connected to Server:message:" + message);
		cn.connect_n = 1;
		cn.popup_msg_i = 1;
	}
	
	// 연결이 실패.
	void OnMsgDisconnect(int message)
	{
		cn.connect_n = -1;
		cn.popup_msg_i = 2;
		Debug.Log("Disconnected to Server:message:" + message);
	}
	
	// 로그인 결과 메시지를 받았습니다.
	void OnMsgLoginResult(int message)
	{
		Debug.Log("OnMsgLoginResult:message:" + message);
		
		// Each server result byte maps to its own negative state; any unlisted code becomes -99.
		switch (message)
		{
		case NetSocket.SMSG_SUCCEED:
			cn.login_state_n = 1;
			Debug.Log ("Login succeed");
			break;
			
		case NetSocket.SMSG_FAILED:
			cn.login_state_n = -1;
			Debug.Log("Login Failed(Unknown Error)");
			break;
			
		case NetSocket.SMSG_MULTICONNECT:
			cn.login_state_n = -2;
			cn.popup_msg_i =7;
			Debug.Log("Login Failed(Duplicated User Login)");
			break;
			
		case NetSocket.SMSG_PASSKEYFAILED:
			cn.login_state_n = -3;
			Debug.Log("Login Failed(Passkey Failed)");
			break;
			
		case NetSocket.SMSG_STOPUSER:
			cn.login_state_n = -4;
			Debug.Log("Login Failed(Stopped User)");
			break;
			
		case NetSocket.SMSG_MAXUSER:
			cn.login_state_n = -5;
			Debug.Log("Login Failed(Maximum User Connection)");
			break;
			
		case NetSocket.SMSG_DBCONNECTFAILED:
			cn.login_state_n = -6;
			Debug.Log("Login Failed(GameServer DB Failed)");
			break;
			
		default:
			cn.login_state_n = -99;
			break;
		}
		// Message 3 is used only when no message has been chosen yet, so a specific one such as 7
		// for duplicate login is kept.
		if(cn.popup_msg_i == 0 && cn.login_state_n < 0)
			cn.popup_msg_i = 3;
	}
}

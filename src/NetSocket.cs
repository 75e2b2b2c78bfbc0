/*
 * A TCP client for the game server, a static holder owning one shared instance, and the login
 * screen that feeds it. PersonalData stores account and server settings, marks them loaded in
 * SetData, and forwards connect, receive and disconnect to its NetSocket. Connect opens a blocking
 * connection and at once sends a login packet. ReceiveData must be polled to collect bytes and
 * dispatch complete packets through ParseMessage to ProcessMessage. ProcWebContent gathers the
 * settings from debug values or the hosting page and shows a status popup. It first downloads an
 * asset bundle unless configured not to, and loads scene 1 once login and game data arrive.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

#region NetSocket
public class NetSocket
{ 
	/// <summary>
	/// Command codes carried in the header: CLT_ values are sent by this client, SVR_ values are
	/// handled in ProcessMessage.
	/// </summary>
	public const short CLT_LOGIN = 1;			// Client로부터 수신:로그인(게임서버로 Join 메시지와 동일)
	public const short SVR_LOGIN = 2;			// Client로 송신:로그인(게임서버로 Join 메시지와 동일)
	public const short CLT_USERHIS = 4;			// Client로부터 수신:사용자 접속정보
	public const short SVR_USERHIS = 5;			// Client로 송신:사용자 접속정보
	public const short CLT_DUMMY = 254;			// Client로부터 수신:Dummy

	// Login Code Message
	public const byte SMSG_SUCCEED = 0x00;				// 로그인 성공
	public const byte SMSG_FAILED = 0x7F;				// SMSG_FAILED	로그인 실패(알수 없는 장애사항)
	public const byte SMSG_MULTICONNECT = 0x01;			// SMSG_MULTICONNECT
	public const byte SMSG_PASSKEYFAILED = 0x02;		// SMSG_PASSKEYFAILED
	public const byte SMSG_STOPUSER = 0x03;				// SMSG_STOPUSER
	public const byte SMSG_MAXUSER = 0x04;				// SMSG_MAXUSER
	public const byte SMSG_DBCONNECTFAILED = 0x05;		// SMSG_DBCONNECTFAILED

    bool _isLogin;							// 게임 서버로 로그인(Join) 인증 결과

	/// <summary>
	/// Byte width of the user id field including its terminating zero, so at most 20 UTF-8 bytes of
	/// id are sent.
	/// </summary>
	protected const int LEN_USERID = 21;
	protected Socket _socket;
	/// <summary>
	/// Updated by every send; SendDummy compares against it to space keep-alive packets.
	/// </summary>
	protected float _lastSendTime = 0;			// 패킷 최종 송신한 시간. Dummy 보낼려고.

	public delegate void OnMessageEvent(int message);

	public OnMessageEvent onMsgConnect;
	public OnMessageEvent onMsgDisconnect;
	public OnMessageEvent onMsgLoginResult;

	public bool isLogin {
		get { return _isLogin; }
	}

    /// <summary>
    /// Every event call site checks for null, so after this call events are dropped without error.
    /// </summary>
    public void ClearEvent()
    {
		onMsgConnect = null;
		onMsgDisconnect = null;
		onMsgLoginResult = null;
    }

	/// <summary>
	/// Defaults stay in use until SetServerInfo or SetPlayerInfo replace them.
	/// </summary>
	string _serverIp = "203.0.113.10";
	int _serverPort = 50000;

	string _userid = "user1";
	int _passkey = 1111;
	
	public void SetServerInfo(string ip, int port)
	{
		_serverIp = ip;
		_serverPort = port;
	}
	
	public void SetPlayerInfo(string uid, int pkey)
	{
		_userid = uid;
		_passkey = pkey;
	}
	// 게임서버 연결 시도.
	public void Connect()
	{
		try
		{
			// The address must be an IPv4 literal, since the socket is InterNetwork; Parse throws
			// FormatException for other input, and only SocketException is caught below.
			IPAddress addr = IPAddress.Parse(_serverIp);
			_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			IPEndPoint endpoint = new IPEndPoint(addr, _serverPort);
			// Socket.Connect is synchronous, so the caller waits until the connection succeeds or
			// fails.
			_socket.Connect(endpoint);
			
			if (_socket.Connected)
			{
				OnConnected();
			}
		}
		catch(SocketException)
		{
			OnConnectionFail();
		}
	}
	// 게임서버 연결 해제.
	public void Disconnect()
	{
		// Cleared before the null check, so login state resets even if no socket was opened.
		_isLogin = false;
		
		if (_socket != null)
		{
			// The reference is dropped so later ReceiveData calls return early instead of using a
			// closed socket.
			_socket.Disconnect(false);
			_socket = null;
		}
	}
	// 게임서버에 접속하자마자 하는 처리.
	void OnConnected()
	{
		// 점보 이벤트 호출. 
		if (onMsgConnect != null)
			onMsgConnect(SMSG_SUCCEED);
		
		// Client --> Server 패킷 처리. ===============
		NetMessage msg = new NetMessage();
		
		// Body order the server must match: 4-byte passkey, then the 21-byte zero-padded id,
		// giving a 25-byte body and a 33-byte packet.
		msg.AddToBuffer(_passkey);
		msg.AddToBuffer(_userid, LEN_USERID);
		
		_lastSendTime = Time.time;
		// The connect callback has already fired; a failed login send reports a disconnect after
		// it.
		bool ret = msg.SendBuffer(_socket, CLT_LOGIN);
		if (ret == false)
			OnDisconnected();
	}
	
	// 접속 실패함.
	void OnDisconnected()
	{		
		_isLogin = false;

		// 점보 이벤트 호출. 
		if (onMsgDisconnect != null)
			onMsgDisconnect(SMSG_FAILED);
		// Unlike OnConnectionFail, this path also raises the shared disconnected_b flag.
		cn.disconnected_b = true;

		Debug.Log("OnDisconnected");
	}
	
	// 접속 실패함.
	void OnConnectionFail()
	{
		_isLogin = false;
		
		// 점보 이벤트 호출. 
		if (onMsgDisconnect != null)
			onMsgDisconnect(SMSG_FAILED);
		
		Debug.Log("OnConnectionFail");
	}

	public void SendDummy()
	{
		Debug.Log ("NetSocket:SendDummy()");
		// Dummy 송신 주기는 1분
		if (Time.time - _lastSendTime < 60)
			return;
		
		// Client --> Server 패킷 처리. ===============
		NetMessage msg = new NetMessage();
		
		_lastSendTime = Time.time;
		bool ret = msg.SendBuffer(_socket, CLT_DUMMY);
		if (ret == false)
			OnDisconnected();
	}

	public void SendUserHis()
	{
		Debug.Log ("NetSocket:SendUserHis()");
		// Client --> Server 패킷 처리. ===============
		NetMessage msg = new NetMessage();
		
		// Also counts as activity, pushing back the next dummy packet.
		_lastSendTime = Time.time;
		bool ret = msg.SendBuffer(_socket, CLT_USERHIS);
		
		if (ret == false)
			OnDisconnected();
	}

	public void Send(NetMessage msg, short clt_gubun_n)
	{
		Debug.Log ("NetSocket:Send:clt_gubun_n:"+clt_gubun_n);
		
		// Client --> Server 패킷 처리. ===============
		_lastSendTime = Time.time;
		// The caller fills msg's body; the command is set here by SendBuffer.
		bool ret = msg.SendBuffer(_socket, clt_gubun_n);
		
		if (ret == false)
			OnDisconnected();
	}
	
	// 데이터 수신 처리 함수.
	public void ReceiveData()
	{
		try
		{
			// Returns without action before Connect or after Disconnect.
			if (_socket == null || _socket.Connected == false)
				return;
			
			// Available counts bytes already buffered, so Receive takes only those. Appending to
			// _receiveData lets a packet split across frames be joined.
			int dataSize = _socket.Available;
			if (dataSize > 0)
			{
				// Receive Packet
				byte[] data = new byte[dataSize];
				SocketFlags flag = new SocketFlags();
				_socket.Receive(data, dataSize, flag);
				_receiveData.Write(data, 0, dataSize);
				
				ParseMessage();
			}
		}
		catch(SocketException)
		{
			OnDisconnected();
		}
	}
	
	void ParseMessage()
	{
		// One message object serves every packet in this pass, because ReceiveHeader replaces its
		// buffer each time.
		NetMessage msg = new NetMessage();
		
		// Example: 41 buffered bytes hold a 33-byte packet plus 8 bytes of the next. The first
		// packet is handled and 8 bytes are kept. The next header then fails its size check until
		// the rest arrives.
		while (_receiveData.Length >= NetMessage.headerSize)
		{
			int remainLen = msg.ReceiveHeader(_receiveData.ToArray());
			if (remainLen > 0)
			{
				ProcessMessage(msg);
				
				MemoryStream stream = new MemoryStream();
				// The leftover bytes go to a new stream whose position is at its end, so later
				// Writes append after them.
				stream.Write(_receiveData.ToArray(), remainLen, (int)_receiveData.Length - remainLen);
				
				_receiveData = stream;
			}
			else
			{
				// 패킷의 데이터 크기가 모자른 상태. 
				// 다른 패킷과 합쳐져서 나중에 예상 길이 이상 받으면 정상적으로 처리됨.
				break;
			}
		}
	}
	
	/// <summary>
	/// Unparsed received bytes; replaced by a trimmed copy after each complete packet.
	/// </summary>
	protected MemoryStream _receiveData = new MemoryStream();

	// 패킷 처리 함수.
	void ProcessMessage(NetMessage msg)
	{
		short command = msg.command;
		
		switch (command)
		{
		case SVR_LOGIN:    // 로그인
			{
				byte rst = msg.GetByte();
				
				// Only a success byte sets isLogin; every result, success or not, is still passed
				// to the callback.
				if (rst == SMSG_SUCCEED)
					_isLogin = true;
				
				if (onMsgLoginResult != null)
					onMsgLoginResult(rst);
			}
			break;
		// User-history replies and unknown commands are accepted and ignored.
		case SVR_USERHIS:  // 사용자 접속정보
			break;

		case cn.SVR_GAMEINFO:	 
			// The handler receives msg with its buffer rewound to the start of the body.
			cn.Recv_SVR_GAMEINFO(msg);
			break;
		case cn.SVR_UPDATEGAMEINFO:	 
			cn.Recv_SVR_UPDATEGAMEINFO(msg);
			break;
		case cn.SVR_UPDATECASTLEINFO:	
			cn.Recv_SVR_UPDATECASTLEINFO(msg);
			break;

		default:
			break;
		}
	}
}
#endregion

#region PersonalData
/// <summary>
/// Static, so the settings and the single NetSocket persist across scene loads for the process
/// lifetime.
/// </summary>
public class PersonalData
{
	static bool _loaded = false;
	static string _userid = "user1";
	static int _passkey = 1111;
	static string _serverIp = "203.0.113.10";
	static int _serverPort = 50000;
	static NetSocket _netSocket = new NetSocket();
	
	public static bool loaded
	{
		get { return _loaded; }
	}
	
	public static string userid
	{
		get { return _userid; }
	}
	
	public static int passkey
	{
		get { return _passkey; }
	}

	public static string serverIp
	{
		get { return _serverIp; }
	}
	
	public static int serverPort
	{
		get { return _serverPort; }
	}
	
	public static NetSocket netSocket
	{
		get { return _netSocket; }
	}
	
	public static void SetData(string uid, int pkey, string ip, int port)
	{
		_userid	= uid;
		_passkey = pkey;
		_serverIp = ip;
		_serverPort = port;
		
		// NetLogin polls this flag before connecting.
		_loaded = true;
	}
	
	public static void ConnectToServer()
	{
		// Settings are copied into the socket right before connecting, so the latest SetData is
		// the one used.
		netSocket.SetServerInfo(_serverIp, _serverPort);
		netSocket.SetPlayerInfo(_userid, _passkey);
		netSocket.Connect();
	}
	
	public static void ReceiveData()
	{
		netSocket.ReceiveData();
	}
	
	public static void DisconnectToServer()
	{
		netSocket.Disconnect();
	}
	
	public static void ClearEvent()
	{
		netSocket.ClearEvent();
	}
    
	public static void SetOnMsgConnect(NetSocket.OnMessageEvent msgFunc)
	{
		// Plain assignment replaces any earlier handler instead of adding to it.
		netSocket.onMsgConnect = msgFunc;
	}
	
	public static void SetOnMsgDisconnect(NetSocket.OnMessageEvent msgFunc)
	{
		netSocket.onMsgDisconnect = msgFunc;
	}
	
	public static void SetOnMsgLoginResult(NetSocket.OnMessageEvent msgFunc)
	{
		netSocket.onMsgLoginResult = msgFunc;
	}
}
#endregion 

public class ProcWebContent : Main_Base 
{
	public Texture Bg_texture;
	public Font label_font;
  
	string webUserID = string.Empty;
	int webPasskey = 0;
	
	string webGameServerIp = string.Empty;
	int webGameServerPort = 0;
	bool request_gameinfo_b = false;
	
	bool popup_b = false;
	bool popup_btn_b = false;
	Rect popup_r = new Rect (0, 0, 300, 120);
	Rect popup_btn_r = new Rect (0, 0, 60, 24);
	Rect[] popup_txt_r = new Rect[2];
	string[] popup_s = new string[2];
	string popup_add_s = string.Empty;

	Rect bg_r = new Rect (0, 0, 768, 512);
	
	void OnGUI() {
		GUI.DrawTexture(bg_r, Bg_texture);

		if(popup_b == false)  return;
		GUI.Box(popup_r, string.Empty);
		GUI.skin.font = label_font;
		GUIStyle style = GUI.skin.GetStyle("Label");
		style.alignment = TextAnchor.MiddleCenter;
		style.normal.textColor = Color.green;
		for (int i = 0; i < 2; ++i) {
			GUI.Label(popup_txt_r[i], popup_s[i],style);
		}

		// The button appears only after an error. Retrying reruns the shared init and GameStart
		// with the settings already given to SetData.
		if(  popup_btn_b && GUI.Button(popup_btn_r, "재시도") ) {
			StartGame_request();
		}
	}

	void GUI_Init(){
		// Integer division happens before the cast. Example: width 1025 gives 512.
		float ScreenWF_f = (float)(Screen.width/2);
		float ScreenHF_f = (float)(Screen.height/2);

		popup_r.x = ScreenWF_f - (popup_r.width / 2.0f) ;
		popup_r.y = ScreenHF_f - (popup_r.height / 2.0f);
		
		for(int i = 0;i<2;++i) {
			popup_txt_r[i] = popup_r;
			popup_txt_r[i].y += (i==0? -10 : 10) + (popup_btn_b ? -10 : 0);
		}
		popup_btn_r.x = ScreenWF_f - popup_btn_r.width / 2.0f;
		// The button sits 10 px above the popup's bottom edge: y + 120 - 24 - 10 = y + 86.
		popup_btn_r.y = popup_r.y + popup_r.height - popup_btn_r.height - 10;

		popup_s[0] = c.Lang_IsKorean() ? c.popup_msg_kor_s[0] : c.popup_msg_eng_s[0];
		popup_s[1] = "...";

		bg_r = new Rect (0, 0, Screen.width, Screen.height);
	}

	// Use this for initialization
	void Awake () {
		popup_b = true;
		GUI_Init();
		// Added at runtime and stored, because StartGame_request calls GameStart through this
		// reference.
		cn.net_login = gameObject.AddComponent<NetLogin>();
	}

	void Start_Login(){
		// Each setter below tries StartGame, so only the last of the four actually proceeds.
		if( belvito_debug.UseTestID() ) {//it will be use DEBUG ON in editor & not use in release version
			SetWebUserID( belvito_debug.test_user_id_s );
			SetWebPasskey( belvito_debug.test_user_passkey_s );
			SetGameServer( belvito_debug.test_ip_s );
			SetGameServerPort( belvito_debug.test_port_s );
		} else if(Application.isWebPlayer) {
			// Asks the hosting page to run its SetAccount function.
			Application.ExternalCall("SetAccount");
		}
	}
	
	// POPUP에서 사용자 Account 확인 후 웹에 전달 한다. POPUP에서 호출
	public void SetWebUserID(string userid) {
		webUserID = userid;
		c.user_id = userid;
		StartGame();
	}
	public void SetWebPasskey(string passkey) {
		int n;
		// A non-numeric passkey is ignored, leaving 0, which keeps CheckForReciveAll false.
		if(int.TryParse(passkey, out n)){
			webPasskey = n;
			StartGame();
		}
	}
	
	// GameServer Address
	public void SetGameServer(string hostip) {
		webGameServerIp = hostip;
		StartGame();
	}
	public void SetGameServerPort(string hostport) {
		int n;
		if (int.TryParse (hostport, out n)) {
			webGameServerPort = n;
			StartGame ();
		}
	}
	
	bool CheckForReciveAll(){
		// Empty or zero counts as not yet received, so a passkey or port of 0 can never start a
		// login.
		if(webUserID.Equals(string.Empty) || webPasskey == 0 || webGameServerIp.Equals(string.Empty) || webGameServerPort == 0)
			return false;
		else
			return true;
	}
	
	// 게임 서버 접속.
	void StartGame(){
		if(CheckForReciveAll()){
			PersonalData.SetData(webUserID, webPasskey, webGameServerIp, webGameServerPort);
			StartGame_request();
		}
	}

	void StartGame_request(){
		// Runs before every attempt, including retries from the popup button.
		cn.Init();
		cn.net_login.GameStart();
	}
		
	void StartGame_m(){
		Run_LoadLevel(1, -1);
	}		
		
	void Update_login(){
		// request_gameinfo_b makes the game info request go out once after login; scene 1 loads
		// once game_data_b is set.
		if(cn.IsLoginSuccess() && request_gameinfo_b==false){
			cn.Send_CLT_GAMEINFO();
			request_gameinfo_b = true;
		}
		if(cn.game_data_b){
			StartGame_m();
		}
	}
		
	public void SetAppVersion(string ver) {
		if( (c.AppBundleVersion != ver) ) {
		}
	}
	public void SetLastVersion(string ver) {
		c.LastBundleVersion = ver;
	}
	public void SetBundleVersion(string ver) {
		// int.Parse throws on non-numeric input, unlike the TryParse setters above.
		c.bundleVersion = int.Parse(ver);
	}
	
	int load_success_assetbundle_n = 0;
	bool update_login_b = false;
	/// <summary>
	/// Seconds to wait after a failed asset bundle download before retrying.
	/// </summary>
	float server_retry_download_asset_f = 2; 

	int popup_wait_i = 0;

	void Start() {
		cs.LoadEnv2();
		
		if(belvito_release.No_Assert_download()) {
			popup_add_s = string.Empty;
			cn.popup_msg_i = 0;
			update_login_b = true;
			
			Start_Login();
		}
		else{
			cn.popup_msg_i = 8;
			StartCoroutine(ReadAssetBundle());
		}
	}

	void Update_messages() {
	    // The message index picks text from the shared tables, and the download percentage is
	    // appended while a download runs.
	    popup_s[0] = (c.Lang_IsKorean() ? c.popup_msg_kor_s[cn.popup_msg_i] : c.popup_msg_eng_s[cn.popup_msg_i])
				+ popup_add_s;
		// Any negative status shows the error codes and the retry button; nothing here hides the
		// button again.
		if(cn.connect_n < 0 || cn.login_state_n < 0 || cn.err_no < 0){
			popup_btn_b = true;
			popup_s[1] = "Err-C:"+cn.connect_n+"/L:"+cn.login_state_n+"/"+cn.err_s;
		}
		else{
			// The wait text changes every 50 frames over three entries. Example: frames 0-49 use
			// index 0, 50-99 index 1, 100-149 index 2, then it repeats.
			popup_s[1] = c.popup_wait_s[((popup_wait_i/50) %3)];
			popup_wait_i = popup_wait_i+1;
		}
	}

	// Update is called once per frame
	void Update () {
		Update_messages();
		
		if(update_login_b) {
			Update_login();
		 }
		else {
			server_retry_download_asset_f = c.Decrease(server_retry_download_asset_f, Time.deltaTime, 0);
			// A retry starts only after a failure (-1) and once the timer has reached 0. Resetting
			// to 0 first prevents a second start while the new download runs.
			if( load_success_assetbundle_n < 0 && server_retry_download_asset_f<=0) {
				load_success_assetbundle_n = 0;
				server_retry_download_asset_f = 2;
				StartCoroutine(ReadAssetBundle());
			}
		}
	}

	IEnumerator ReadAssetBundle() {
		c.ReadAssetBundle();
		// The progress coroutine runs alongside this one, and both wait on the same request.
		StartCoroutine(WaitForDownload(c.www));
		yield return c.www;
		if (c.www.isDone && c.www.error == null) {
			c.assetBundle = c.www.assetBundle;
			// A finished download with no asset bundle also counts as a failure.
			load_success_assetbundle_n = (c.assetBundle == null)?(-1):(1);
			if(load_success_assetbundle_n > 0) {
				popup_add_s = string.Empty;
				
				cn.popup_msg_i = 0;
			
				update_login_b = true;
				Start_Login();
			}
		} else {
			// A failed download is tried again by Update.
			load_success_assetbundle_n = -1;
		}
	}
	
	IEnumerator WaitForDownload(WWW web) {
		while (!web.isDone) {
			// Example: progress 0.456 shows "45%".
			popup_add_s = string.Empty+ (int)(web.progress*100) + "%";
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.1f);

	}
} //class ProcWebContent

public class StoreLib : MonoBehaviour 
{
	public delegate void OnResultDelegate( bool succeed, int idx);
	
	public const int resultNone = 0;
	public const int resultSuccess = 1;
	public const int resultFailed = 2;
	
	OnResultDelegate onResult;

	
	public void BuyItem(int idx, OnResultDelegate proc)
	{
	
	}
}

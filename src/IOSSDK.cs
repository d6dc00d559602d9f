/*
 * Implements the shared robot SDK calls on iOS by invoking native functions linked into the app.
 * Packages are framed with AddProtocol and passed to SendDataToServer with the fixed SendPort
 * value, while Send passes raw bytes unframed. Lua tables are flattened to byte arrays as on
 * Android. Language, version, return and download-path queries forward straight to their native
 * counterparts, and the user-center calls go to native setup and person-center functions.
 */
using SLua;
using System;
using UnityEngine;
using System.Text;


public class IOSSDK : BaseSDK {
	/// <summary>
	/// Passed as the nPortType argument of both SendDataToServer calls.
	/// </summary>
	const int SendPort = 9999;
	/// <summary>
	/// "__Internal" binds each extern to a function statically linked into the iOS app binary
	/// rather than to a separate library.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void disconnectCurrentRobot();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void  setRobotType(int robotType);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void QrCodeInit(int ntype);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void QrCodeEnterBackground();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void QrCodeEnterForward();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void GoToSaoMa();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void SendDataToServer(byte[] arrayData,int nPortType,int length);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern int GetAIWithIndex(int index);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern int GetAIType(int index);	
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern void SendFileToServer(int robottype, byte cmd1, byte cmd2, byte[] downloadFilePath,int length);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern int GetBrainVersion();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern string GetSTM32Version();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern int GetProgramState();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	static extern int GetColor();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void ResetAIType();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern string getPreferredLanguage();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void OpenUrl();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern bool canReturn();
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern string GetDownloadFile();	
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern string OnIOSUpdateApp(string appId);
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern string GetLanguage();
	
	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern string getVersion();

	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void CheckStmVersion();

	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void InitSetupWithMobAppKey(string mobKey, string mobSecret, string appType, int orientType);

	[System.Runtime.InteropServices.DllImport("__Internal")]
	public static extern void enterPersonCenter();

	public IOSSDK(int _robotType, int _appType, string _version) :
		base(_robotType, _appType, _version){}
	/// <summary>
	/// Starts the native QR code module; no robot type is passed here, unlike Scan.
	/// </summary>
	public override void Init(){
		QrCodeInit(1);
	}
	/// <summary>
	/// Native code receives robotType before GoToSaoMa runs.
	/// </summary>
	public override void Scan(){
		setRobotType(robotType);
		GoToSaoMa();
	}
	/// <summary>
	/// Same flattening as on Android: values are copied in enumeration order, Convert.ToByte throws
	/// for values outside 0–255, and the table is disposed only after the send returns.
	/// </summary>
	public override void SendPackage(byte cmd1, byte cmd2, LuaTable table){
		byte[] ret = new byte[table.length()];
		int i = 1;
		foreach (LuaTable.TablePair item in table){
			ret[i-1] = Convert.ToByte(item.value); 
			i++;
		}
		SendPackage(cmd1, cmd2, ret);
		table.Dispose();
	}
	/// <summary>
	/// For example, a 3-byte payload goes out as 15 bytes, and the explicit length argument is 15.
	/// </summary>
	public override void SendPackage(byte cmd1, byte cmd2, byte[] bs){
		byte[] rets = AddProtocol(cmd1, cmd2, bs);
		SendDataToServer(rets, SendPort,rets.Length);
	}
	/// <summary>
	/// Sends bs exactly as given, with no header, robot type or checksum.
	/// </summary>
	public override void Send(byte[] bs){
		SendDataToServer(bs, SendPort,bs.Length);
	}
	/// <summary>
	/// The length sent is the UTF-8 byte count, so a multi-byte character counts more than once;
	/// the robot type comes from the Global singleton's ROBOT_TYPE_CURRENT, not from this
	/// instance's robotType field.
	/// </summary>
	public override void SendFile(byte cmd1, byte cmd2, string targetfileName, string fileName){
		byte[] bs = Encoding.UTF8.GetBytes(fileName); 
		SendFileToServer( PXSingleInstance<Global>.Instance.ROBOT_TYPE_CURRENT, cmd1, cmd2, bs, bs.Length);
	}
	/// <summary>
	/// The numeric app id from the Global singleton is converted to a string for the native update
	/// call.
	/// </summary>
	public override void Upgrade(){
		 OnIOSUpdateApp(PXSingleInstance<Global>.Instance.APP_ID.ToString());
	}

	public override string getStm32Version()
	{
		return GetSTM32Version();
	}


	public override string GetLocalLanguage(){
		return getPreferredLanguage();
	}
	public override void Return(){
		OpenUrl();
	}
	public override bool CanReturn(){
		return canReturn();
	}

	/// <summary>
	/// Unlike the Android path, the result ends with a slash; if the native call returns null,
	/// string concatenation yields just "/".
	/// </summary>
	public override string GetShareFilePath(){
		string url = GetDownloadFile();
		return url + "/";
	}
	public override string GetVersion(){
		return getVersion();
	}
	/// <summary>
	/// Background and foreground transitions make no native call on iOS, whereas the Android
	/// version closes and reopens sockets.
	/// </summary>
	public override void EnterBackGround(){
	}
	public override void EnterForeGround(){
	}
	public override void CheckVersion(){
		CheckStmVersion();
	}
	/// <summary>
	/// The native setup takes the key and secret first and the app id third, followed by
	/// orientation type 1.
	/// </summary>
	public override void LoginUserCenter(){
		String appId="YOUR_APP_ID";
		String mobKey="YOUR_MOB_KEY";
		String mobSecret="YOUR_MOB_SECRET";
		InitSetupWithMobAppKey(mobKey, mobSecret, appId, 1);
	}
	public override void GotoUserCenter()
	{
		enterPersonCenter();
	}


	public override void UploadRobotInfo(string robot, string sn) {

	}

}

/*
 * Implements the shared robot SDK calls on Android by forwarding them to static methods of a Java
 * robot manager class through Unity's JNI bridge. Init hands the current Unity activity to the
 * manager's Init. The other forwarding methods build a fresh AndroidJavaClass for the same class
 * name instead of reusing the stored fields. Lua byte tables are flattened to byte arrays before
 * sending, and packages go to Java without AddProtocol framing, with the robot type as a separate
 * argument.
 */
using SLua;
using UnityEngine;
using System;

public class AndroidSDK : BaseSDK {
	/// <summary>
	/// Java class name resolved by Init and by each forwarding method below.
	/// </summary>
	private const string RobotManagerClass = "com.example.demotest.RobotManager";
	private AndroidJavaClass jc; 
	private AndroidJavaObject jo; 
	
	private AndroidJavaClass jcRobot; 
	public AndroidSDK(int _robotType, int _appType, string _version) :
		base(_robotType, _appType, _version){}
	
	public override void Init(){
		// Unity's player class exposes the running Android activity as the static field
		// currentActivity, which is passed to the manager's Init.
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jcRobot = new AndroidJavaClass(RobotManagerClass);
		jcRobot.CallStatic("Init", jo);
	}
	public override void Scan(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("Scan", robotType, appType, version);
	}

	/// <summary>
	/// Copies the table's values into a byte array in enumeration order, sends it, then disposes
	/// the table, so callers must not use the table afterwards; Convert.ToByte throws
	/// OverflowException for a value outside 0–255, and then the table is not disposed.
	/// </summary>
	public override void SendPackage(byte cmd1, byte cmd2, LuaTable table){
		byte[] ret = new byte[table.length()];
		// i counts from 1, so the first value lands in ret[0].
		int i = 1;
		foreach (LuaTable.TablePair item in table){
			
			ret[i-1] = Convert.ToByte(item.value); 
			
			i++;
		}
		
		SendPackage(cmd1, cmd2, ret);
		
		table.Dispose();
	}
	/// <summary>
	/// The raw payload and the robot type go to Java; no header or checksum is added on the C#
	/// side.
	/// </summary>
	public override void SendPackage(byte cmd1, byte cmd2, byte[] bs){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("Send", robotType, cmd1, cmd2, bs);
	}
	/// <summary>
	/// Sends bs as given, without command bytes or robot type.
	/// </summary>
	public override void Send(byte []bs){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("SendBytes", bs);
	}
	public override void SendFile(byte cmd1, byte cmd2, string targetfileName, string fileName){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("StartSendFile", cmd1, cmd2, targetfileName, fileName);
	}
	/// <summary>
	/// The update data comes from the Global singleton's VersionUpdate.
	/// </summary>
	public override void Upgrade(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("ShowUpgradeDialog", PXSingleInstance<Global>.Instance.VersionUpdate);
	}

	public override string getStm32Version() {
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		return robotManager.CallStatic<string>("getStm32Version");
	}
	public override string GetLocalLanguage(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		return robotManager.CallStatic<string>("getLocalLanguage");
	}

	public override void Return(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("Return");
	}
	public override bool CanReturn(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		return robotManager.CallStatic<bool>("canReturn");
	}
	/// <summary>
	/// A fixed absolute path with no trailing slash, whereas the iOS version appends one.
	/// </summary>
	public override string GetShareFilePath(){
		return "/sdcard/bridelin/com.bridelin.learn.k0brain";  
	}
	public override string GetVersion(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		return robotManager.CallStatic<string>("getVersion");  
	}
	/// <summary>
	/// Closes the manager's sockets; EnterForeGround below asks it to reconnect.
	/// </summary>
	public override void EnterBackGround(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("CloseAllSocket");
	}
	public override void EnterForeGround(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("ReConnect");
	}
	public override void CheckVersion(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("CheckStmVersion");
	}

	/// <summary>
	/// The app version is read through a further Java call via GetVersion.
	/// </summary>
	public override void LoginUserCenter(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		String appId="YOUR_APP_ID";
		String appVersion = GetVersion();
		String mobKey="YOUR_MOB_KEY";
		String mobSecret="YOUR_MOB_SECRET";
		robotManager.CallStatic("GotoUserLogin", appId, appVersion, mobKey, mobSecret);
	}

	public override void GotoUserCenter(){
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		// A fixed string, not the value from GetVersion.
		String version = "1.0.0.0";
		String appId="YOUR_APP_ID";
		robotManager.CallStatic("GotoUserCentre", appId, version);
	}
	public override void UploadRobotInfo(string robot, string sn)
	{
		AndroidJavaClass robotManager = new AndroidJavaClass(RobotManagerClass);
		robotManager.CallStatic("SendRobotInfo", robot, sn);
	}
}

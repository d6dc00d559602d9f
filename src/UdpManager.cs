/*
 * Calls static methods of the Java RobotManager class through Unity's Android bridge for scanning,
 * initialising and sending. Each method returns an empty string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;

[CustomLuaClass]
public class UdpManager : PXSinletonMonoBehaviour<UdpManager>
{
    public List<byte[]> dataList = new List<byte[]>();
	
    public String Scan(int robotType)
    {
		AndroidJavaClass jc = new AndroidJavaClass("com.example.demotest.RobotManager");
		jc.CallStatic("Scan", robotType);
		return string.Empty;
    }
	
	/// <summary>
	/// Passes the current Unity activity to RobotManager.Init on the Java side.
	/// </summary>
	public String ScanTest()
    {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass jcRobotManager = new AndroidJavaClass("com.example.demotest.RobotManager");
		jcRobotManager.CallStatic("Init", jo);
		return string.Empty;
    }

    public String Send()
    {
		AndroidJavaClass jc = new AndroidJavaClass("com.example.demotest.RobotManager");
		jc.CallStatic("Send");
		return string.Empty;
    }
}

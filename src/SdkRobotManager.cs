/*
 * Bridges the app to a platform robot SDK and turns the SDK's text callbacks into
 * WorldEventManager events. Init creates one SDK object, and every later wrapper forwards to it;
 * until then each wrapper does nothing or returns a fixed default. OnConnect, OnUdpMsg and
 * OnSendFile parse comma-separated or base64 text and keep connection state in fields: language,
 * STM32 versions and ApkName. The STM32 upgrade runs as coroutines: a version check fills ApkName,
 * a download writes a .bin file, and SendFile pushes it to the robot, whose result comes back
 * through OnSendFile.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SLua;

[CustomLuaClass]
public class SdkRobotManager : PXSinletonMonoBehaviour<SdkRobotManager>
{
	private BaseSDK sdk;
	
    void Start()
	{
	}
	
    void OnGUI()
    {
    }
	
	public int IsLogined = 0;	
	
	public string softVersion = string.Empty;
	public string stmVersion = string.Empty;
	public string stmShowVersion = string.Empty;
	
	/// <summary>
	/// Set only by ExecuteBin and cleared by UploadUpgrade, so OnSendFile reports success only for
	/// an executed bin and stays silent for a firmware upload.
	/// </summary>
	private bool bExecute = false;
	
	private string msgStr = string.Empty;
    private string msgStr1 = string.Empty;
	
	/// <summary>
	/// Holds a copy of the first 40 bytes of the latest UDP message; longer messages are cut off
	/// here but still parsed in full.
	/// </summary>
	public byte[] readbuffer1 = new byte[40];
	
	public string ApkName = string.Empty;
	
	/// <summary>
	/// Set when a connection succeeds; the first keep-alive after that clears it and reads the
	/// STM32 version again.
	/// </summary>
	private bool bCheckFirstConnect = false;
	
	/// <summary>
	/// Builds the SDK only once: IPhonePlayer gets IOSSDK and every other platform gets AndroidSDK,
	/// both from the current robot type, app type and version in Global.
	/// </summary>
	public void Init()
	{
		if(sdk == null)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
				sdk = new IOSSDK(Global.Instance.ROBOT_TYPE_CURRENT, Global.Instance.APP_TYPE_CURRENT, Global.Instance.Robot_Version);
			else
				sdk = new AndroidSDK(Global.Instance.ROBOT_TYPE_CURRENT, Global.Instance.APP_TYPE_CURRENT, Global.Instance.Robot_Version);
			if(sdk != null)
				sdk.Init();
		}
	}
	
	public void Upgrade()
	{
		if(sdk != null)
			sdk.Upgrade();
	}
	
	public void OnSendMessage(string str)
    {
	}
	
	/// <summary>
	/// Calls the Java RobotManager class directly on every platform, without going through sdk.
	/// </summary>
	public byte[] LoadAsset(string path)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.example.demotest.RobotManager");
		return jc.CallStatic<byte[]>("LoadAsset", path);
	}	
	
	public void OnLanguage(string language)
	{
		// Only the exact string "0" selects Chinese; any other value, including empty, selects
		// English.
		if(language == "0")
		{
			LanguageManager.Instance.RobotLanguage = "cn";
		}
		else
		{
			LanguageManager.Instance.RobotLanguage = "en";
		}
	}

	public void OnConnect(string returnStr)
    {
        // Callbacks arrive as "tag,payload", for example "OnConnect,success" or
        // "OnKeeyLive,<base64>".
        string[] str_arr = returnStr.Split(new char[] { ',' });
        if (str_arr.Length > 0)
        {
            switch (str_arr[0])
            {
			case "OnKeeyLive":
				if (str_arr.Length > 1)
				{
					byte[] keepAliveBytes = Convert.FromBase64String(str_arr[1]);
					if(keepAliveBytes.Length >= 5)
					{
						// Byte 4 of the decoded keep-alive picks the language: 0 gives "cn" and
						// any other value gives "en". Payloads shorter than 5 bytes leave the
						// language as it was.
						if(keepAliveBytes[4] == 0)
						{
							LanguageManager.Instance.RobotLanguage = "cn";
						}
						else
						{
							LanguageManager.Instance.RobotLanguage = "en";
						}
					}
					if(bCheckFirstConnect)
					{
						bCheckFirstConnect = false;
						GetStm32VersionFromSdk();
					}
				}
				break;
			case "OnConnect":
                if (str_arr.Length > 1)
                {
					if(str_arr[1] == "disconnect")
					{
						// The disconnect event goes out before the language, versions and ApkName
						// are cleared, so listeners can still read the old values.
						WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.ROBOTDISCONNECT);
                        LanguageManager.Instance.RobotLanguage = string.Empty;
						stmVersion = string.Empty;
						stmShowVersion = string.Empty;
						ApkName = string.Empty;
						
					}
                    if (str_arr[1] == "success")
                    {
						// The version is read now and again on the first keep-alive, so stmVersion
						// is filled in from whichever read returns a value.
						bCheckFirstConnect = true;
						GetStm32VersionFromSdk();
						msgStr = "0:" + stmVersion + "\n";
						WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.ROBOTCONNECT);
						UpdateRobotInfo();
					}
                }
                break;
            }
        }
    }
	
	private void GetStm32VersionFromSdk()
	{
		stmVersion = getStm32RealVersion();
		stmShowVersion = getStm32Version();
	}
	
	public void GetStmVersion(string tempVersion)
	{
		if(stmVersion != tempVersion && stmVersion != "255.255.255.255" )
		{
			stmVersion = tempVersion;
			stmShowVersion = getStm32Version();
		}
	}
	
	public void getBrainVersion(string returnStr)
	{
		softVersion = returnStr;
	}
	
	public string getStm32RealVersion()
	{
		if (sdk != null)
            return sdk.getStm32Version();
		return string.Empty;
	}
	
	public string getStm32Version()
	{
		if(sdk != null)
		{
			string strVersion = sdk.getStm32Version();
			string[] arr = strVersion.Split('.');
			StringBuilder t = new StringBuilder();
			int i = arr.Length;
			foreach (string s in arr)
			{
				try
				{
				    t.Append(Convert.ToString(Convert.ToInt32(s),16).PadLeft(2, '0'));
				}
				catch
				{
				    t.Append("00");    
				}
				  
				// i counts the parts that are left, so a dot goes between parts but never after
				// the last one.
				i--;
				if (i != 0)
				  t.Append(".");
			}
			return t.ToString();
		}
		return string.Empty;
	}
	
	public void OnUdpMsg(string returnStr)
    {

			// Any text that does not start with "OnUdpFail" is treated as base64 and decoded; the
			// full byte array is parsed into a NetMessage and dispatched.
			if(returnStr.IndexOf("OnUdpFail") != 0)
			{
				byte[] tempbuffer = Convert.FromBase64String(returnStr);	
				Array.Copy(tempbuffer, readbuffer1, Math.Min(tempbuffer.Length, readbuffer1.Length));
			    NetMessage recvMessage = new NetMessage();
			    recvMessage.ReadAll(tempbuffer);
				
				WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.UDPMSGRECEIVE, recvMessage);
			}
			
	}
	
	public void OnSendFile(string returnStr)
	{
		// Failures are recognised by the prefix "Failed" or "Error" and are reported whatever
		// bExecute holds; any other text is ignored.
		if(returnStr == "Success")
		{
			if(bExecute)
			{
				bExecute = false;
				WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.FILESENDSUCCESS);
			}
		}
		else if(returnStr.IndexOf("Failed") == 0 || returnStr.IndexOf("Error") == 0)
		{
			WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.FILESENDFAIL);
		}
	}
	
	#region stm32升级

	
	/// <summary>
	/// Runs a silent check that raises STM32UPGRADE only when a newer firmware exists. Returns
	/// false without checking while stmVersion is empty.
	/// </summary>
	public bool StartCheckStm32Version()
	{
		if(string.IsNullOrEmpty(stmVersion))
			return false;
		StartCoroutine(CheckStm32Version(false));
		return true;
	}
	
	/// <summary>
	/// When bRec is true, an 8-second timer raises CLOSELOADING unless a result stops it first.
	/// Network or parse failures then raise NETERROR and "no update" raises STM32UPGRADENEW; when
	/// bRec is false those outcomes stay silent.
	/// </summary>
	private IEnumerator CheckStm32Version(bool bRec)
    {
		IEnumerator waitFor = WaitFor(8f, WorldEventManager.Instance.CLOSELOADING);
		if(bRec)
		{
			this.StartCoroutine(waitFor);
		}
		WWW www = new WWW(string.Format(Global.Instance.Stm32VersionJsonUrl, Global.Instance.RobotSeries, stmVersion));
		
        yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
        {
			if(bRec)
			{
				this.StopCoroutine(waitFor);
				WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.NETERROR);
			}
			yield break;
        }
		try
		{
			var jd = LitJson.JsonMapper.ToObject(System.Text.Encoding.UTF8.GetString(www.bytes));
			bool bCheckNew = false;
			if(jd != null)
			{
				var str = jd["code"].ToString();
				// An update is offered only when the top-level code reads "false" in any case and
				// data.code is "1". FileName is stored in ApkName even when no update is offered.
				// A missing key throws and ends in the catch.
				if(str.ToLower() == "false")
				{
					if(jd["data"] != null)
					{
						string code = jd["data"]["code"].ToString();
						string FileName = jd["data"]["FileName"].ToString();
						if(code == "1")
						{
							bCheckNew = true;
						}
						ApkName = FileName;
					}
				}
			}
			if(bCheckNew)
			{
				this.StopCoroutine(waitFor);
				WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.STM32UPGRADE);
			}
			else if(bRec)
			{
				this.StopCoroutine(waitFor);
				WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.STM32UPGRADENEW);
			}
		}
		catch
		{
			if(bRec)
			{
				this.StopCoroutine(waitFor);
				WorldEventManager.Instance.Dispatch(WorldEventManager.Instance.NETERROR);
			}
		}
	}
	
	/// <summary>
	/// Raises eventName after the delay unless the caller stops this coroutine first.
	/// </summary>
	private IEnumerator WaitFor(float second, string eventName)
    {
		yield return new WaitForSeconds(second);
		WorldEventManager.Instance.Dispatch(eventName);
    }

	
	public bool StartCheckStm32Version2()
	{
		if(string.IsNullOrEmpty(stmVersion))
			return false;
		StartCoroutine(CheckStm32Version(true));
		return true;
	}
	
	public void StartDownLoadStm32()
	{
		if(!string.IsNullOrEmpty(ApkName))
		StartCoroutine(DownLoadStm32(ApkName));
	}
	
	/// <summary>
	/// Downloads Stm32VersionUrl plus the file name into the temp folder as "c.bin", then sends it
	/// as a firmware upgrade. A download error ends the coroutine without any event.
	/// </summary>
	private IEnumerator DownLoadStm32(string name)
    {
		WWW www = new WWW(Global.Instance.Stm32VersionUrl + name);
		
        yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
        {
			yield break;
        }
        
		string fileName = PXResourcePath.InterpretPath(Global.Instance.TempBinPath) + "c.bin";
		FileHelper.WriteAllBytes(fileName, www.bytes);
		UploadUpgrade(fileName);
    }
	

	public void StartDownLoadBin(string name)
	{
		StartCoroutine(DownLoadBin(name));
	}
	
	/// <summary>
	/// Like DownLoadStm32, but saves the file as "p.bin" and sends it through ExecuteBin, so
	/// success is reported.
	/// </summary>
	private IEnumerator DownLoadBin(string name)
    {
		WWW www = new WWW(Global.Instance.Stm32VersionUrl + name);
		
        yield return www;
		
		if (!string.IsNullOrEmpty(www.error))
        {
			yield break;
        }
        
		string fileName = PXResourcePath.InterpretPath(Global.Instance.TempBinPath) + "p.bin";
		FileHelper.WriteAllBytes(fileName, www.bytes);
		ExecuteBin(fileName);
    }
	
	public byte M_GetByte(char c)
	{
		return (byte)(c & 0xff);
	}
	
	public void UploadUpgrade(string fileName)
	{
		bExecute = false;
		//STM32Upgrade
	    SendFile(10, 0x03, string.Empty, fileName);
	}
	
	public void ExecuteBin(string fileName)
	{
		bExecute = true;
		//STM32PBin
		SendFile(0x01, 0x04, string.Empty, fileName);
	}
	#endregion
	
	public void Scan()
	{
		if(sdk != null)
			sdk.Scan();
	}
	
	#region 包信息
	public void SendPackage(byte cmd1, byte cmd2, LuaTable table)
	{
		if(sdk != null)
			sdk.SendPackage(cmd1, cmd2, table);
	}
	
	public void SendPackage(byte cmd1, byte cmd2, byte[] bs)
	{
		if(sdk != null)
			sdk.SendPackage(cmd1, cmd2, bs);
	}
	
	public void SendFile(byte cmd1, byte cmd2, string targetFileName, string fileName)
	{
		if(sdk != null)
			sdk.SendFile(cmd1, cmd2, targetFileName, fileName);
	}
	#endregion
	
	public void Send(byte[] bs)
	{
		if(sdk != null)
			sdk.Send(bs);
	}
	#region 系统信息
	public string GetLocalLanguage()
	{
		if(sdk != null)
			return sdk.GetLocalLanguage();
		return "en";
	}
	
	public void Return()
	{
		if(sdk != null)
			sdk.Return();
	}
	
	public bool CanReturn()
	{
		if(sdk != null)
			return sdk.CanReturn();
		return false;
	}
	#endregion
	public string GetShareFilePath()
	{
		if(sdk != null)
			return sdk.GetShareFilePath();
		return string.Empty;
	}
	
	
	public string GetVersion()
	{
		if(sdk != null)
			return sdk.GetVersion();
		return "0.0.0.0";
	}
	
	public void EnterBackGround()
	{
		if(sdk != null)
			sdk.EnterBackGround();
	}
	
	public void EnterForeGround()
	{
		if(sdk != null)
			sdk.EnterForeGround();
	}
	
	public void CheckStmVersion()
	{
		if(sdk != null)
			sdk.CheckVersion();
	}
	
	public void LoginUserCentre()
	{
		if(sdk != null)
			sdk.LoginUserCenter();
	}
	
	public void GotoUserCentre()
	{
		if(sdk != null)
			sdk.GotoUserCenter();
	}
	
	/// <summary>
	/// Sends the current robot type from Global as text, with an empty robot ID.
	/// </summary>
	public void UpdateRobotInfo()
	{
		if(sdk != null)
		{
			string robotCode = Global.Instance.ROBOT_TYPE_CURRENT.ToString();
			string robotID = string.Empty;
			//无法知道连接的是哪个型号的机器人，需要发送查询语句
			sdk.UploadRobotInfo(robotCode, robotID);
		}
	}
}

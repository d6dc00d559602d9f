/*
 * Abstract base for the platform SDKs: it stores the robot type, app type and version given at
 * construction and declares the operations each platform implements. AddProtocol builds the framed
 * packet used by a platform that frames messages on the C# side.
 */
using SLua;
using System;
using UnityEngine;

public abstract class BaseSDK : ISDK {
	public int robotType;
	public int appType;
	public string version;
	public abstract void Init();
	public abstract void Scan();

	public abstract string getStm32Version();
	public abstract void SendPackage(byte cmd1, byte cmd2, LuaTable table);
	public abstract void SendPackage(byte cmd1, byte cmd2, byte[] bs);
	public abstract void Send(byte []bs);
	public abstract void SendFile(byte cmd1, byte cmd2, string targetfileName, string fileName);
	public abstract string GetLocalLanguage();
	public abstract void Upgrade();
	public abstract void Return();
	public abstract bool CanReturn();
	public abstract string GetShareFilePath();
	public abstract string GetVersion();
	public abstract void EnterBackGround();
	public abstract void EnterForeGround();
	public abstract void CheckVersion();
	public abstract void LoginUserCenter();
	public abstract void GotoUserCenter();
	public abstract void UploadRobotInfo(string robot, string sn);
	
	public BaseSDK(int _robotType, int _appType, string _version){
		robotType = _robotType;
		appType = _appType;
		version = _version;
	}
	
	/// <summary>
	/// Builds a frame of bs.Length + 12 bytes: bytes 0–1 a fixed header, 2–3 the big-endian count
	/// of bytes after the first four, 4 the robot type, 5–6 the commands, 7–10 left zero, payload
	/// from 11, and a last byte equal to the sum of all earlier bytes modulo 256. Example: a 3-byte
	/// payload gives 15 bytes, length field 0x00 0x0B, payload at 11–13, checksum at 14.
	/// </summary>
	protected byte[] AddProtocol(byte cmd1, byte cmd2, byte[] bs){
		byte[] rets = new byte[bs.Length + 5 + 7];
		int length = rets.Length;
		Array.Copy(bs, 0, rets, 11, bs.Length);
		rets[0] = 0xAA;
		rets[1] = 0x55;
		rets[3] = (byte)((length - 4) & 0xff);
		rets[2] = (byte)(((length - 4) >> 8) & 0xff);
		rets[4] = (byte)robotType;
		rets[5] = cmd1;
		rets[6] = cmd2;
		
		byte sum = 0;
		for (int i = 0; i < length - 1; i++){
			sum = (byte)(sum + rets[i]);
		}
		rets[length - 1] = sum;
		return rets;
	}
}

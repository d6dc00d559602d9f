/*
 * Every static function is a Lua callback on the SdkRobotManager at stack index 1. It reads
 * arguments from index 2 up with checkType, checkArray or matchType, calls the member of the same
 * name and returns how many values it pushed. True always comes first, followed by the member's
 * result if it has one. Exceptions go to error(l,e). reg places every callback and the six
 * read-write properties in one type table, which has no constructor and uses
 * PXSinletonMonoBehaviour<SdkRobotManager> as its parent type.
 */
using System;
using SLua;
/// <summary>
/// Exposes the members of SdkRobotManager to Lua: the robot link, the firmware upgrade and the
/// phone's system calls.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_SdkRobotManager : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init(IntPtr l) {
		try {
			// Init, Upgrade, Scan and the other methods with no arguments read only self and push
			// just true, returning 1.
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			self.Init();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Upgrade(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			self.Upgrade();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnSendMessage(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			// OnSendMessage, OnLanguage, OnConnect, OnUdpMsg and OnSendFile each take one string
			// at index 2 and pass it on unchanged. None of them gives Lua anything beyond true.
			checkType(l,2,out a1);
			self.OnSendMessage(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadAsset(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// LoadAsset returns two values: true and its result for the string at index 2.
			var ret=self.LoadAsset(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnLanguage(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.OnLanguage(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnConnect(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.OnConnect(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetStmVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// GetStmVersion and getBrainVersion take a string at index 2 but return only true.
			// Anything they produce never reaches the Lua stack.
			self.GetStmVersion(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getBrainVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.getBrainVersion(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getStm32RealVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			// getStm32RealVersion and getStm32Version take no argument and push their result after
			// true, returning 2.
			var ret=self.getStm32RealVersion();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int getStm32Version(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			var ret=self.getStm32Version();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnUdpMsg(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.OnUdpMsg(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnSendFile(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.OnSendFile(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartCheckStm32Version(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			// Both check functions take no argument and return their result as the second of two
			// values.
			var ret=self.StartCheckStm32Version();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartCheckStm32Version2(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			var ret=self.StartCheckStm32Version2();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartDownLoadStm32(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			// StartDownLoadStm32 takes nothing after self, whereas StartDownLoadBin below takes a
			// string at index 2.
			self.StartDownLoadStm32();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartDownLoadBin(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.StartDownLoadBin(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int M_GetByte(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			char a1;
			// The index-2 argument is read as a char. Two values come back: true and M_GetByte's
			// result.
			checkType(l,2,out a1);
			var ret=self.M_GetByte(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UploadUpgrade(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// UploadUpgrade and ExecuteBin each pass on one string from index 2 and return only
			// true.
			self.UploadUpgrade(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ExecuteBin(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			self.ExecuteBin(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Scan(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			self.Scan();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendPackage(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// matchType compares the Lua values from index 2 onward with the listed types. The
			// overloads are tried in order, so when the first test succeeds, the LuaTable overload
			// runs and the byte[] test is never made.
			if(matchType(l,argc,2,typeof(byte),typeof(byte),typeof(LuaTable))){
				SdkRobotManager self=(SdkRobotManager)checkSelf(l);
				byte a1;
				checkType(l,2,out a1);
				byte a2;
				checkType(l,3,out a2);
				LuaTable a3;
				checkType(l,4,out a3);
				self.SendPackage(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(byte),typeof(byte),typeof(byte[]))){
				SdkRobotManager self=(SdkRobotManager)checkSelf(l);
				byte a1;
				checkType(l,2,out a1);
				byte a2;
				checkType(l,3,out a2);
				byte[] a3;
				checkArray(l,4,out a3);
				self.SendPackage(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			// Neither overload matched, for example with only two arguments after self. Two values
			// come back, false and a message, and SendPackage is never called.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendFile(IntPtr l) {
		try {
			// Reads two bytes at indices 2 and 3 and two strings at indices 4 and 5, in the order
			// SendFile takes them.
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			byte a1;
			checkType(l,2,out a1);
			byte a2;
			checkType(l,3,out a2);
			string a3;
			checkType(l,4,out a3);
			string a4;
			checkType(l,5,out a4);
			self.SendFile(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Send(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			byte[] a1;
			// Send takes one byte array at index 2, read with checkArray.
			checkArray(l,2,out a1);
			self.Send(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLocalLanguage(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			// GetLocalLanguage, CanReturn, GetShareFilePath and GetVersion take no argument and
			// return true plus the member's result.
			var ret=self.GetLocalLanguage();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Return(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			// Return only runs the member and pushes true. CanReturn below reports a result
			// separately, as a second value.
			self.Return();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CanReturn(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			var ret=self.CanReturn();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetShareFilePath(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			var ret=self.GetShareFilePath();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			var ret=self.GetVersion();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EnterBackGround(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			// EnterBackGround and EnterForeGround take nothing after self and only push true.
			self.EnterBackGround();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int EnterForeGround(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			self.EnterForeGround();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckStmVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			// CheckStmVersion, LoginUserCentre, GotoUserCentre and UpdateRobotInfo likewise pass
			// on no arguments and return only true.
			self.CheckStmVersion();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoginUserCentre(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			self.LoginUserCentre();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GotoUserCentre(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			self.GotoUserCentre();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdateRobotInfo(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			self.UpdateRobotInfo();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsLogined(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			pushValue(l,true);
			// Property getters push true and then the current value, returning 2.
			pushValue(l,self.IsLogined);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsLogined(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			int v;
			// IsLogined is read as an int, not a bool, so Lua must assign it a whole number.
			checkType(l,2,out v);
			self.IsLogined=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_softVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.softVersion);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_softVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// The softVersion, stmVersion and stmShowVersion setters each store the string from
			// index 2 and return only true.
			self.softVersion=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_stmVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.stmVersion);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_stmVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.stmVersion=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_stmShowVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.stmShowVersion);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_stmShowVersion(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.stmShowVersion=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_readbuffer1(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			pushValue(l,true);
			// The getter pushes the stored byte[] as it is. The setter below reads its replacement
			// with checkArray.
			pushValue(l,self.readbuffer1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_readbuffer1(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			byte[] v;
			checkArray(l,2,out v);
			self.readbuffer1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ApkName(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ApkName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ApkName(IntPtr l) {
		try {
			SdkRobotManager self=(SdkRobotManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// ApkName, like the other five properties, has both a getter and a setter.
			self.ApkName=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Every addMember call fills the table opened here, so the calls must stay between
		// getTypeTable and createTypeMetatable. The six properties come last, each with both
		// accessors.
		getTypeTable(l,"SdkRobotManager");
		addMember(l,Init);
		addMember(l,Upgrade);
		addMember(l,OnSendMessage);
		addMember(l,LoadAsset);
		addMember(l,OnLanguage);
		addMember(l,OnConnect);
		addMember(l,GetStmVersion);
		addMember(l,getBrainVersion);
		addMember(l,getStm32RealVersion);
		addMember(l,getStm32Version);
		addMember(l,OnUdpMsg);
		addMember(l,OnSendFile);
		addMember(l,StartCheckStm32Version);
		addMember(l,StartCheckStm32Version2);
		addMember(l,StartDownLoadStm32);
		addMember(l,StartDownLoadBin);
		addMember(l,M_GetByte);
		addMember(l,UploadUpgrade);
		addMember(l,ExecuteBin);
		addMember(l,Scan);
		addMember(l,SendPackage);
		addMember(l,SendFile);
		addMember(l,Send);
		addMember(l,GetLocalLanguage);
		addMember(l,Return);
		addMember(l,CanReturn);
		addMember(l,GetShareFilePath);
		addMember(l,GetVersion);
		addMember(l,EnterBackGround);
		addMember(l,EnterForeGround);
		addMember(l,CheckStmVersion);
		addMember(l,LoginUserCentre);
		addMember(l,GotoUserCentre);
		addMember(l,UpdateRobotInfo);
		addMember(l,"IsLogined",get_IsLogined,set_IsLogined,true);
		addMember(l,"softVersion",get_softVersion,set_softVersion,true);
		addMember(l,"stmVersion",get_stmVersion,set_stmVersion,true);
		addMember(l,"stmShowVersion",get_stmShowVersion,set_stmShowVersion,true);
		addMember(l,"readbuffer1",get_readbuffer1,set_readbuffer1,true);
		addMember(l,"ApkName",get_ApkName,set_ApkName,true);
		// With a null constructor Lua cannot create an SdkRobotManager. Members not listed here
		// come through the PXSinletonMonoBehaviour<SdkRobotManager> parent type.
		createTypeMetatable(l,null, typeof(SdkRobotManager),typeof(PXSinletonMonoBehaviour<SdkRobotManager>));
	}
}

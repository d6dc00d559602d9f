/*
 * Binds UdpManager's Scan, ScanTest and Send methods and its dataList property so Lua scripts can
 * use them on a UdpManager object. Each wrapper takes the instance from slot 1, reads any further
 * arguments, calls the C# member and returns a true flag followed by the result. If anything
 * throws, error turns it into a false flag and a message. reg must run once at binding time: it
 * opens the UdpManager type table, adds every member and closes the table.
 */
using System;
using System.Collections.Generic;
using SLua;
/// <summary>
/// Exposes the members of UdpManager to Lua.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_UdpManager : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Scan(IntPtr l) {
		try {
			// checkSelf reads the instance from slot 1, so Lua must call with ':'; a missing or
			// non-object self throws and comes back as false plus a message.
			UdpManager self=(UdpManager)checkSelf(l);
			int a1;
			// Slot 2 holds the first real argument and must be a Lua number.
			checkType(l,2,out a1);
			var ret=self.Scan(a1);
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
	static public int ScanTest(IntPtr l) {
		try {
			UdpManager self=(UdpManager)checkSelf(l);
			var ret=self.ScanTest();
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
	static public int Send(IntPtr l) {
		try {
			UdpManager self=(UdpManager)checkSelf(l);
			var ret=self.Send();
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
	static public int get_dataList(IntPtr l) {
		try {
			UdpManager self=(UdpManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.dataList);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_dataList(IntPtr l) {
		try {
			UdpManager self=(UdpManager)checkSelf(l);
			List<byte[]> v;
			checkType(l,2,out v);
			self.dataList=v;
			pushValue(l,true);
			// A setter returns only the success flag, with no value after it.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"UdpManager");
		addMember(l,Scan);
		addMember(l,ScanTest);
		addMember(l,Send);
		// true makes dataList an instance property, read and written as obj.dataList on a
		// UdpManager object.
		addMember(l,"dataList",get_dataList,set_dataList,true);
		// Naming PXSinletonMonoBehaviour<UdpManager> as parent lets members bound for that base
		// type also be found on UdpManager objects.
		createTypeMetatable(l,null, typeof(UdpManager),typeof(PXSinletonMonoBehaviour<UdpManager>));
	}
}

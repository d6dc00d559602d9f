using System;
using System.Collections.Generic;
using SLua;
/// <summary>
/// Exposes HttpManager.Request to Lua: a Lua table as the form and a Lua function for the answer.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_HttpManager : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Request(IntPtr l) {
		try {
			HttpManager self=(HttpManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			Dictionary<string,string> a2;
			checkType(l,3,out a2);
			RequestFinishedAction a3;
			LuaDelegation.checkDelegate(l,4,out a3);
			self.Request(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"HttpManager");
		addMember(l,Request);
		createTypeMetatable(l,null, typeof(HttpManager),typeof(PXSinletonMonoBehaviour<HttpManager>));
	}
}

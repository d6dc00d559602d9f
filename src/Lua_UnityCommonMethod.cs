/*
 * Binds the static helpers of UnityCommonMethod for Lua, and each wrapper reads its arguments from
 * slot 1 on because there is no self. Where a helper has overloads, the wrapper picks one at run
 * time. Some choose by argument count from lua_gettop, and others use matchType, which tests the
 * Lua types of the arguments against each C# signature in order. Each successful call returns true
 * before any result. When no overload fits, the wrapper returns false and a message without
 * raising, and exceptions reach Lua the same way through error. reg puts every wrapper on the
 * UnityCommonMethod table, and the _s suffix marks each one as static.
 */
using System;
using System.Collections.Generic;
using SLua;
/// <summary>
/// Exposes the static helpers of UnityCommonMethod to Lua; the generic GetEnumValue methods are
/// left out.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_UnityCommonMethod : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddGamejectToParrent_s(IntPtr l) {
		try {
			// The overloads differ only in count: two arguments call the one without the bool and
			// three the one with it. Any other count falls through to the no-match reply.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==2){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				UnityEngine.GameObject a2;
				checkType(l,2,out a2);
				UnityCommonMethod.AddGamejectToParrent(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(argc==3){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				UnityEngine.GameObject a2;
				checkType(l,2,out a2);
				bool a3;
				// The third argument must be a Lua boolean; a number or nil there throws and comes
				// back as false plus the message.
				checkType(l,3,out a3);
				UnityCommonMethod.AddGamejectToParrent(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			// Reached only when the argument count fits no overload, and it gives the same
			// false-and-message shape as the catch path.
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
	static public int InsertGamejectToParrent_s(IntPtr l) {
		try {
			// Three arguments pick the overload without the panel dictionary and four the one with
			// it; slot 4 is read only in that second case.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==3){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				UnityEngine.GameObject a2;
				checkType(l,2,out a2);
				int a3;
				checkType(l,3,out a3);
				UnityCommonMethod.InsertGamejectToParrent(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			else if(argc==4){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				UnityEngine.GameObject a2;
				checkType(l,2,out a2);
				int a3;
				checkType(l,3,out a3);
				Dictionary<string,IPXPanel> a4;
				checkType(l,4,out a4);
				UnityCommonMethod.InsertGamejectToParrent(a1,a2,a3,a4);
				pushValue(l,true);
				return 1;
			}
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
	static public int SetGOWholeLayer_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// Both overloads take two arguments, so the count can't decide. matchType requires
			// exactly two arguments and checks slot 2 for an int first, so a Lua number always
			// picks the int overload and a Lua string picks the other.
			if(matchType(l,argc,1,typeof(UnityEngine.GameObject),typeof(int))){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				int a2;
				checkType(l,2,out a2);
				UnityCommonMethod.SetGOWholeLayer(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,1,typeof(UnityEngine.GameObject),typeof(string))){
				UnityEngine.GameObject a1;
				checkType(l,1,out a1);
				string a2;
				checkType(l,2,out a2);
				UnityCommonMethod.SetGOWholeLayer(a1,a2);
				pushValue(l,true);
				return 1;
			}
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
	static public int FindTransFromTree_s(IntPtr l) {
		try {
			UnityEngine.Transform a1;
			// Helpers without overloads skip the count test: checkType reads slots 1 and 2
			// directly, and any extra arguments are ignored.
			checkType(l,1,out a1);
			string a2;
			checkType(l,2,out a2);
			var ret=UnityCommonMethod.FindTransFromTree(a1,a2);
			pushValue(l,true);
			// A null result from the helper reaches Lua as nil after the true flag.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsContainInRect_s(IntPtr l) {
		try {
			UnityEngine.Vector2[] a1;
			checkType(l,1,out a1);
			UnityEngine.Vector2 a2;
			checkType(l,2,out a2);
			var ret=UnityCommonMethod.IsContainInRect(a1,a2);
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
	static public int DestroyWaitForSecond_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			float a2;
			checkType(l,2,out a2);
			var ret=UnityCommonMethod.DestroyWaitForSecond(a1,a2);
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
	static public int GetEnumValue_s(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// The type of slot 1 decides: a number selects the int overload and a string the
			// string one, with slot 2 matched as a Type in both cases.
			if(matchType(l,argc,1,typeof(int),typeof(Type))){
				int a1;
				checkType(l,1,out a1);
				Type a2;
				checkType(l,2,out a2);
				var ret=UnityCommonMethod.GetEnumValue(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(string),typeof(Type))){
				string a1;
				checkType(l,1,out a1);
				Type a2;
				checkType(l,2,out a2);
				var ret=UnityCommonMethod.GetEnumValue(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// A first argument that is neither a number nor a string, or a wrong count, ends here.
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
	static public int StartMovie_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			UnityCommonMethod.StartMovie(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLastFolderName_s(IntPtr l) {
		try {
			string a1;
			checkType(l,1,out a1);
			var ret=UnityCommonMethod.GetLastFolderName(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// getTypeTable opens the table, each addMember strips _s and stores the function under the
		// helper's name, and createTypeMetatable closes the table.
		getTypeTable(l,"UnityCommonMethod");
		addMember(l,AddGamejectToParrent_s);
		addMember(l,InsertGamejectToParrent_s);
		addMember(l,SetGOWholeLayer_s);
		addMember(l,FindTransFromTree_s);
		addMember(l,IsContainInRect_s);
		addMember(l,DestroyWaitForSecond_s);
		addMember(l,GetEnumValue_s);
		addMember(l,StartMovie_s);
		addMember(l,GetLastFolderName_s);
		// No constructor is passed, so Lua gets only the static functions and no way to create
		// instances.
		createTypeMetatable(l,null, typeof(UnityCommonMethod));
	}
}

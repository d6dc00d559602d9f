/*
 * Every static function is a Lua callback on the LanguageManager found at stack index 1. It reads
 * arguments from index 2 up, calls the matching member and returns how many values it pushed, with
 * true always pushed first on success. Exceptions are handed to error(l,e). reg assembles the Lua
 * type table with no constructor and with PXSingleInstance<LanguageManager> as its parent type.
 */
using System;
using System.Collections.Generic;
using SLua;
/// <summary>
/// Exposes the members of LanguageManager to Lua: loading the language files and reading a text.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_LanguageManager : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitLanuageInfo(IntPtr l) {
		try {
			// argc counts self as well. So 2 means self plus the list, and 4 means self, the list
			// and the two enums at indices 3 and 4.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==2){
				LanguageManager self=(LanguageManager)checkSelf(l);
				List<object> a1;
				checkType(l,2,out a1);
				self.InitLanuageInfo(a1);
				pushValue(l,true);
				return 1;
			}
			else if(argc==4){
				LanguageManager self=(LanguageManager)checkSelf(l);
				List<object> a1;
				checkType(l,2,out a1);
				PXEnumGameType a2;
				checkEnum(l,3,out a2);
				PXEnumResType a3;
				checkEnum(l,4,out a3);
				self.InitLanuageInfo(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			// No overload matched, for example with argc 3. Two values come back, false and a
			// message, instead of a call.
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
	static public int GetLanguageMsgById(IntPtr l) {
		try {
			LanguageManager self=(LanguageManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// Two values come back: true, then the text GetLanguageMsgById returns for the id
			// string at index 2.
			var ret=self.GetLanguageMsgById(a1);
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
	static public int Init(IntPtr l) {
		try {
			LanguageManager self=(LanguageManager)checkSelf(l);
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
	static public int UnInit(IntPtr l) {
		try {
			LanguageManager self=(LanguageManager)checkSelf(l);
			self.UnInit();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CurLanguage(IntPtr l) {
		try {
			LanguageManager self=(LanguageManager)checkSelf(l);
			pushValue(l,true);
			// Getters push true and then the value, returning 2. Setters read the new string at
			// index 2, push only true and return 1.
			pushValue(l,self.CurLanguage);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CurLanguage(IntPtr l) {
		try {
			LanguageManager self=(LanguageManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.CurLanguage=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RobotLanguage(IntPtr l) {
		try {
			LanguageManager self=(LanguageManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.RobotLanguage);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_RobotLanguage(IntPtr l) {
		try {
			LanguageManager self=(LanguageManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.RobotLanguage=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// The addMember calls fill the table opened here, so they must stay between getTypeTable
		// and createTypeMetatable.
		getTypeTable(l,"LanguageManager");
		addMember(l,InitLanuageInfo);
		addMember(l,GetLanguageMsgById);
		addMember(l,Init);
		addMember(l,UnInit);
		addMember(l,"CurLanguage",get_CurLanguage,set_CurLanguage,true);
		addMember(l,"RobotLanguage",get_RobotLanguage,set_RobotLanguage,true);
		// The null constructor means Lua cannot call LanguageManager(...) to make an instance.
		createTypeMetatable(l,null, typeof(LanguageManager),typeof(PXSingleInstance<LanguageManager>));
	}
}

/*
 * Marshals PXLuaPanel's constructor and its two read-only properties between Lua and C#. Inherited
 * members come through the PXPanelBase parent type.
 */
using System;
using SLua;
/// <summary>
/// Exposes PXLuaPanel to Lua: a panel made from the script's table; its other members are those of
/// PXPanelBase and PXView.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_PXLuaPanel : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			PXLuaPanel o;
			// Needs exactly a table at index 2 and a string at index 3. Any other argument count
			// goes to error(l, "New object failed.") instead of returning false.
			if(argc==3){
				LuaTable a1;
				checkType(l,2,out a1);
				string a2;
				checkType(l,3,out a2);
				o=new PXLuaPanel(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LuaTable(IntPtr l) {
		try {
			PXLuaPanel self=(PXLuaPanel)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.LuaTable);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Remove(IntPtr l) {
		try {
			PXLuaPanel self=(PXLuaPanel)checkSelf(l);
			pushValue(l,true);
			// Remove is pushed as whatever value the property holds at that moment.
			pushValue(l,self.Remove);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PXLuaPanel");
		// A null setter leaves both properties read-only from Lua.
		addMember(l,"LuaTable",get_LuaTable,null,true);
		addMember(l,"Remove",get_Remove,null,true);
		createTypeMetatable(l,constructor, typeof(PXLuaPanel),typeof(PXPanelBase));
	}
}

/*
 * Lets Lua create a PXLuaItemCell from a table and a string and read or replace its Template.
 * PXView is passed as the parent type for everything else.
 */
using System;
using SLua;
/// <summary>
/// Exposes PXLuaItemCell to Lua: a cell made from the script's table.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_PXLuaItemCell : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			PXLuaItemCell o;
			// argc includes the value at index 1, so 3 means the table at index 2 and the string
			// at index 3. Any other count ends in error(l, "New object failed.").
			if(argc==3){
				LuaTable a1;
				checkType(l,2,out a1);
				string a2;
				checkType(l,3,out a2);
				o=new PXLuaItemCell(a1,a2);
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
	static public int get_Template(IntPtr l) {
		try {
			PXLuaItemCell self=(PXLuaItemCell)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Template);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Template(IntPtr l) {
		try {
			PXLuaItemCell self=(PXLuaItemCell)checkSelf(l);
			object v;
			// Template accepts any Lua value, read as object.
			checkType(l,2,out v);
			self.Template=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PXLuaItemCell");
		addMember(l,"Template",get_Template,set_Template,true);
		createTypeMetatable(l,constructor, typeof(PXLuaItemCell),typeof(PXView));
	}
}

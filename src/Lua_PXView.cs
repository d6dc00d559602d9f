/*
 * Maps PXView's constructors, methods and properties onto a Lua type with no parent type. Each
 * callback finds self at index 1, reads arguments from index 2, calls the member and returns the
 * count of values pushed, with true pushed first. Exceptions go to error(l,e). reg gathers the
 * callbacks into the type table and attaches the constructor, which makes PXView callable from
 * Lua.
 */
using System;
using SLua;
/// <summary>
/// Exposes PXView to Lua: a control that a script makes and a panel binds to a GameObject.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_PXView : LuaObject {
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			PXView o;
			// argc 1 maps to PXView(), with nothing after index 1. argc 2 maps to PXView(name),
			// with the string at index 2. Any other count goes to error(l, "New object failed.").
			if(argc==1){
				o=new PXView();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==2){
				string a1;
				checkType(l,2,out a1);
				o=new PXView(a1);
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
	static public int AddControl(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			IPXControl a1;
			// AddControl and AddToPanel both take one IPXControl at index 2 and differ only in
			// which PXView member they call.
			checkType(l,2,out a1);
			self.AddControl(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddToPanel(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			IPXControl a1;
			checkType(l,2,out a1);
			self.AddToPanel(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetVisible(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			bool a1;
			checkType(l,2,out a1);
			// Methods with no result push only true and return 1, so Lua sees no return value.
			self.SetVisible(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Position(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			float a1;
			// The first float comes from index 2 and the second from index 3. A Lua call
			// view:Position(10, 20) reaches Position(10f, 20f) in that order.
			checkType(l,2,out a1);
			float a2;
			checkType(l,3,out a2);
			self.Position(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Rotation(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			int a1;
			// Unlike Position, the single Rotation argument is read as an int.
			checkType(l,2,out a1);
			self.Rotation(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetControl(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// Two values come back: true and whatever GetControl finds for the string at index 2.
			var ret=self.GetControl(a1);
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
	static public int DisPose(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			// DisPose, Lock and UnLock take nothing after self and return only true.
			self.DisPose();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Lock(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			self.Lock();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnLock(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			self.UnLock();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Name(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Name(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			string v;
			checkType(l,2,out v);
			// Name has both a getter and a setter; the setter stores the string from index 2.
			self.Name=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Source(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Source);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Source(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.Source=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CurPanel(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			pushValue(l,true);
			// CurPanel has a getter only, so Lua can read it but not assign it.
			pushValue(l,self.CurPanel);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UIPosition(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.UIPosition);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_UIPosition(IntPtr l) {
		try {
			PXView self=(PXView)checkSelf(l);
			PXEnumUIPosition v;
			// UIPosition is read through checkEnum into PXEnumUIPosition, while the other setters
			// use checkType.
			checkEnum(l,2,out v);
			self.UIPosition=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// The nine methods and four properties are added to the table opened here.
		// createTypeMetatable then registers that table together with the constructor.
		getTypeTable(l,"PXView");
		addMember(l,AddControl);
		addMember(l,AddToPanel);
		addMember(l,SetVisible);
		addMember(l,Position);
		addMember(l,Rotation);
		addMember(l,GetControl);
		addMember(l,DisPose);
		addMember(l,Lock);
		addMember(l,UnLock);
		addMember(l,"Name",get_Name,set_Name,true);
		addMember(l,"Source",get_Source,set_Source,true);
		addMember(l,"CurPanel",get_CurPanel,null,true);
		addMember(l,"UIPosition",get_UIPosition,set_UIPosition,true);
		createTypeMetatable(l,constructor, typeof(PXView));
	}
}

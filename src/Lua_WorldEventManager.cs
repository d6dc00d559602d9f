/*
 * Exposes WorldEventManager to Lua through SLua: every static function here reads its arguments
 * from the Lua stack, calls the matching member on the managed instance and pushes results back.
 * The first value pushed is always a boolean status, and the int returned is how many values were
 * pushed in total. RegisterEvent, UnRegisterEvent and Dispatch take a string name as their first
 * argument, and the string properties get plain getter and setter pairs. reg must run once per Lua
 * state to build the type table before Lua code can construct or use the type.
 */
using System;
using SLua;
/// <summary>
/// Preserve keeps Unity's managed code stripping from removing this class, since it is reached only
/// through the registration in reg and never by a direct call.
/// </summary>
[UnityEngine.Scripting.Preserve]
public class Lua_WorldEventManager : LuaObject {
	public Lua_WorldEventManager() {}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			WorldEventManager o;
			o=new WorldEventManager();
			// The leading true is the success flag of SLua's calling convention, and it is counted
			// in the return value along with the object.
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// Catching here turns any managed exception into a Lua error through error(l,e), so
			// the exception never unwinds through the native Lua call that invoked this callback.
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RegisterEvent(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			PXEventCallBack a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.RegisterEvent(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnRegisterEvent(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			PXEventCallBack a2;
			LuaDelegation.checkDelegate(l,3,out a2);
			self.UnRegisterEvent(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Dispatch(IntPtr l) {
		try {
			// lua_gettop counts every value on the stack, and that count includes self at index 1.
			int argc = lua_gettop(l);
			if(argc==2){
				WorldEventManager self=(WorldEventManager)checkSelf(l);
				string a1;
				checkType(l,2,out a1);
				self.Dispatch(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(PXEvent))){
				WorldEventManager self=(WorldEventManager)checkSelf(l);
				string a1;
				checkType(l,2,out a1);
				PXEvent a2;
				checkType<PXEvent>(l,3,out a2);
				self.Dispatch(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,argc,2,typeof(string),typeof(object))){
				WorldEventManager self=(WorldEventManager)checkSelf(l);
				string a1;
				checkType(l,2,out a1);
				object a2;
				checkType<object>(l,3,out a2);
				self.Dispatch(a1,a2);
				pushValue(l,true);
				return 1;
			}
			// When no branch matches, this reports failure as false plus a message instead of
			// throwing, so the caller gets two values.
			pushValue(l,false);
			lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int Init(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			self.Init();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int UnInit(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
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
	static public int get_LANGUAGECHANGE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.LANGUAGECHANGE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_LANGUAGECHANGE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.LANGUAGECHANGE=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APPLICATIONONFOCUS(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.APPLICATIONONFOCUS);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_APPLICATIONONFOCUS(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.APPLICATIONONFOCUS=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APPLICATIONONPAUSE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.APPLICATIONONPAUSE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_APPLICATIONONPAUSE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.APPLICATIONONPAUSE=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOTDISCONNECT(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ROBOTDISCONNECT);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_ROBOTDISCONNECT(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.ROBOTDISCONNECT=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOTCONNECT(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ROBOTCONNECT);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_ROBOTCONNECT(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.ROBOTCONNECT=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UDPMSGRECEIVE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.UDPMSGRECEIVE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_UDPMSGRECEIVE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.UDPMSGRECEIVE=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_STM32UPGRADE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.STM32UPGRADE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_STM32UPGRADE(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.STM32UPGRADE=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_STM32UPGRADENEW(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.STM32UPGRADENEW);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_STM32UPGRADENEW(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.STM32UPGRADENEW=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FILESENDFINISHED(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.FILESENDFINISHED);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_FILESENDFINISHED(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.FILESENDFINISHED=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ANDROIDEXIT(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ANDROIDEXIT);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_ANDROIDEXIT(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.ANDROIDEXIT=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NETERROR(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.NETERROR);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_NETERROR(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.NETERROR=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CLOSELOADING(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CLOSELOADING);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_CLOSELOADING(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.CLOSELOADING=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FILESENDSUCCESS(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.FILESENDSUCCESS);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_FILESENDSUCCESS(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.FILESENDSUCCESS=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_FILESENDFAIL(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.FILESENDFAIL);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_FILESENDFAIL(IntPtr l) {
		try {
			WorldEventManager self=(WorldEventManager)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.FILESENDFAIL=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Opens the table that will hold this type's Lua members. Every addMember call below adds
		// to it, so they must run between this call and createTypeMetatable.
		getTypeTable(l,"WorldEventManager");
		// Adding a function this way makes it callable from Lua under the method's own name, for
		// example mgr:RegisterEvent(name, fn).
		addMember(l,RegisterEvent);
		addMember(l,UnRegisterEvent);
		addMember(l,Dispatch);
		addMember(l,Init);
		addMember(l,UnInit);
		// Each property is registered under its own string key with its getter and setter. The
		// final true marks it as an instance member, which is why each accessor calls checkSelf on
		// index 1.
		addMember(l,"LANGUAGECHANGE",get_LANGUAGECHANGE,set_LANGUAGECHANGE,true);
		addMember(l,"APPLICATIONONFOCUS",get_APPLICATIONONFOCUS,set_APPLICATIONONFOCUS,true);
		addMember(l,"APPLICATIONONPAUSE",get_APPLICATIONONPAUSE,set_APPLICATIONONPAUSE,true);
		addMember(l,"ROBOTDISCONNECT",get_ROBOTDISCONNECT,set_ROBOTDISCONNECT,true);
		addMember(l,"ROBOTCONNECT",get_ROBOTCONNECT,set_ROBOTCONNECT,true);
		addMember(l,"UDPMSGRECEIVE",get_UDPMSGRECEIVE,set_UDPMSGRECEIVE,true);
		addMember(l,"STM32UPGRADE",get_STM32UPGRADE,set_STM32UPGRADE,true);
		addMember(l,"STM32UPGRADENEW",get_STM32UPGRADENEW,set_STM32UPGRADENEW,true);
		addMember(l,"FILESENDFINISHED",get_FILESENDFINISHED,set_FILESENDFINISHED,true);
		addMember(l,"ANDROIDEXIT",get_ANDROIDEXIT,set_ANDROIDEXIT,true);
		addMember(l,"NETERROR",get_NETERROR,set_NETERROR,true);
		addMember(l,"CLOSELOADING",get_CLOSELOADING,set_CLOSELOADING,true);
		addMember(l,"FILESENDSUCCESS",get_FILESENDSUCCESS,set_FILESENDSUCCESS,true);
		addMember(l,"FILESENDFAIL",get_FILESENDFAIL,set_FILESENDFAIL,true);
		// Finishes the table begun by getTypeTable and attaches constructor as the Lua-side
		// constructor. PXSingleInstance<WorldEventManager> is given as the parent type, so Lua
		// lookups that fail here fall back to members registered for that base. It must be the
		// last call in reg.
		createTypeMetatable(l,constructor, typeof(WorldEventManager),typeof(PXSingleInstance<WorldEventManager>));
	}
}

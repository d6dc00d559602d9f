/*
 * Binds NetMessage to Lua so scripts can construct it, call its read and reset methods, and get or
 * set cmd1, cmd2 and bs. Each callback takes the target object from stack index 1 with checkSelf
 * and reads any argument from index 2. It then pushes true, followed by any result, and returns
 * the number of values pushed. An exception instead goes to error(l,e), whose return value is
 * handed back to Lua. reg wires the callbacks into the type table and must end with
 * createTypeMetatable.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_NetMessage : LuaObject
{
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			NetMessage o;
			o=new NetMessage();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// Any failure in construction is reported through error rather than thrown across the
			// native boundary into Lua.
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReadInt32(IntPtr l) {
		try {
			// The cast throws if index 1 holds a different type, and the catch below reports that
			// as a Lua error.
			NetMessage self=(NetMessage)checkSelf(l);
			System.Int32 ret=self.ReadInt32();
			pushValue(l,true);
			// The Int32 result is pushed as the second return value, after the true flag.
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReadShort(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			System.Int16 ret=self.ReadShort();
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
	static public int ReadByte(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			System.Byte ret=self.ReadByte();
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
	static public int ReadAll(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			System.Byte[] a1;
			// Index 2 is the first real argument because index 1 holds self. The Lua value there
			// is converted to a byte array and passed to ReadAll.
			checkArray(l,2,out a1);
			self.ReadAll(a1);
			pushValue(l,true);
			// ReadAll is void, so only the success flag is returned, which makes the count 1.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reset(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			self.Reset();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cmd1(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cmd1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_cmd1(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			System.Byte v;
			// checkType converts argument 2 to a Byte, and a value that cannot be converted ends
			// up in the catch.
			checkType(l,2,out v);
			self.cmd1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cmd2(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cmd2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_cmd2(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			System.Byte v;
			checkType(l,2,out v);
			self.cmd2=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_bs(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.bs);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_bs(IntPtr l) {
		try {
			NetMessage self=(NetMessage)checkSelf(l);
			System.Byte[] v;
			// The array converted from Lua argument 2 replaces bs.
			checkArray(l,2,out v);
			self.bs=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// Must run before the addMember calls, because they register into this table.
		getTypeTable(l,"NetMessage");
		addMember(l,ReadInt32);
		addMember(l,ReadShort);
		addMember(l,ReadByte);
		addMember(l,ReadAll);
		addMember(l,Reset);
		// Binds get_cmd1 and set_cmd1 together under the Lua field name "cmd1", so reading and
		// assigning that field from Lua goes through them.
		addMember(l,"cmd1",get_cmd1,set_cmd1,true);
		addMember(l,"cmd2",get_cmd2,set_cmd2,true);
		addMember(l,"bs",get_bs,set_bs,true);
		// Runs last, once all members are in place, and links the constructor and the CLR type to
		// the table.
		createTypeMetatable(l,constructor, typeof(NetMessage));
	}
}

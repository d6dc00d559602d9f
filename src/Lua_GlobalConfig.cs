/*
 * Exposes the static integer settings of GlobalConfig to Lua scripts through SLua, so scripts can
 * read and change them and create GlobalConfig instances. Each exposed field gets a getter that
 * pushes a success flag and the current value, and a setter that reads one integer argument and
 * writes it straight into the static field. reg builds the Lua type table named GlobalConfig: it
 * opens the table, adds every getter/setter pair under its field name, then finishes with a
 * metatable that uses constructor. All state lives in GlobalConfig's static fields, so every Lua
 * state and every instance sees the same values.
 */
using System;
using SLua;
using UnityEngine.Scripting;

/// <summary>
/// Preserve keeps Unity's code stripping from removing this class, whose methods are reached only
/// as delegates handed to Lua in reg.
/// </summary>
[Preserve]
public class Lua_GlobalConfig : LuaObject {
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			var o = new GlobalConfig();
			// The success flag goes on the stack before the object, so Lua receives true first and
			// the new instance second, which is why the method returns 2.
			pushValue(l, true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// Any exception from construction is reported to Lua through error, and the count that
			// error returns is handed back as this function's result count.
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UDP_CONTROL_PORT(IntPtr l) {
		try {
			pushValue(l,true);
			// The static field is read at call time, so a value set earlier from Lua or from C# is
			// what the script sees.
			pushValue(l,GlobalConfig.UDP_CONTROL_PORT);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_UDP_CONTROL_PORT(IntPtr l) {
		try {
			int v;
			// If argument 2 cannot be read as an int, checkType throws before the assignment below
			// runs, so the field keeps its old value and the catch reports the error.
			checkType(l,2,out v);
			// No range check is made, so any int, including zero or a negative number, is stored;
			// assigning 9000 in Lua leaves GlobalConfig.UDP_CONTROL_PORT equal to 9000 for all
			// later reads.
			GlobalConfig.UDP_CONTROL_PORT=v;
			pushValue(l,true);
			// Only the success flag is returned; the stored value is not echoed back to Lua.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_0(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_0);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_0(IntPtr l) {
		try {
			int v;
			// As with every setter here, a failed conversion of argument 2 leaves APP_TYPE_0
			// unchanged and surfaces as a Lua error.
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_0=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_1(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_1(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_2(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_2);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_2(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_2=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_3(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_3);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_3(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_3=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_4(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_4);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_4(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_4=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_5(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_5);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_5(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_5=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_6(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_6);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_6(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_6=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_7(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_7);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_7(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_7=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_8(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_8);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_8(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_8=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_APP_TYPE_9(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.APP_TYPE_9);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_APP_TYPE_9(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.APP_TYPE_9=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_COM(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_COM);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_COM(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			// Writing ROBOT_TYPE_COM changes the shared static value at once, so every caller
			// reading it afterwards gets the new number.
			GlobalConfig.ROBOT_TYPE_COM=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_C(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_C);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_C(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.ROBOT_TYPE_C=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_C0(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_C0);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_C0(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.ROBOT_TYPE_C0=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_M(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_M);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_M(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.ROBOT_TYPE_M=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_H(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_H);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_H(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.ROBOT_TYPE_H=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_F(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_F);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_F(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.ROBOT_TYPE_F=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_S(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_S);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_S(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			GlobalConfig.ROBOT_TYPE_S=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ROBOT_TYPE_AF(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,GlobalConfig.ROBOT_TYPE_AF);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ROBOT_TYPE_AF(IntPtr l) {
		try {
			int v;
			checkType(l,2,out v);
			// This is the last setter; like the rest it returns 1 after storing the value, or the
			// error count if checkType throws.
			GlobalConfig.ROBOT_TYPE_AF=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		// Opens the type table under the name GlobalConfig; the addMember calls that follow add
		// their entries to this table.
		getTypeTable(l,"GlobalConfig");
		// The string is the key Lua code uses, so it must match the name scripts write; the final
		// false registers the pair as a non-instance member, matching accessors that touch static
		// fields rather than an object.
		addMember(l,"UDP_CONTROL_PORT",get_UDP_CONTROL_PORT,set_UDP_CONTROL_PORT,false);
		addMember(l,"APP_TYPE_0",get_APP_TYPE_0,set_APP_TYPE_0,false);
		addMember(l,"APP_TYPE_1",get_APP_TYPE_1,set_APP_TYPE_1,false);
		addMember(l,"APP_TYPE_2",get_APP_TYPE_2,set_APP_TYPE_2,false);
		addMember(l,"APP_TYPE_3",get_APP_TYPE_3,set_APP_TYPE_3,false);
		addMember(l,"APP_TYPE_4",get_APP_TYPE_4,set_APP_TYPE_4,false);
		addMember(l,"APP_TYPE_5",get_APP_TYPE_5,set_APP_TYPE_5,false);
		addMember(l,"APP_TYPE_6",get_APP_TYPE_6,set_APP_TYPE_6,false);
		addMember(l,"APP_TYPE_7",get_APP_TYPE_7,set_APP_TYPE_7,false);
		addMember(l,"APP_TYPE_8",get_APP_TYPE_8,set_APP_TYPE_8,false);
		addMember(l,"APP_TYPE_9",get_APP_TYPE_9,set_APP_TYPE_9,false);
		// Each addMember pairs a getter with the setter for the same field; pairing a getter with
		// another field's setter would make reads and writes disagree.
		addMember(l,"ROBOT_TYPE_COM",get_ROBOT_TYPE_COM,set_ROBOT_TYPE_COM,false);
		addMember(l,"ROBOT_TYPE_C",get_ROBOT_TYPE_C,set_ROBOT_TYPE_C,false);
		addMember(l,"ROBOT_TYPE_C0",get_ROBOT_TYPE_C0,set_ROBOT_TYPE_C0,false);
		addMember(l,"ROBOT_TYPE_M",get_ROBOT_TYPE_M,set_ROBOT_TYPE_M,false);
		addMember(l,"ROBOT_TYPE_H",get_ROBOT_TYPE_H,set_ROBOT_TYPE_H,false);
		addMember(l,"ROBOT_TYPE_F",get_ROBOT_TYPE_F,set_ROBOT_TYPE_F,false);
		addMember(l,"ROBOT_TYPE_S",get_ROBOT_TYPE_S,set_ROBOT_TYPE_S,false);
		addMember(l,"ROBOT_TYPE_AF",get_ROBOT_TYPE_AF,set_ROBOT_TYPE_AF,false);
		// Finishes the table and ties constructor to the GlobalConfig type, so calling
		// GlobalConfig from Lua reaches the constructor defined above.
		createTypeMetatable(l,constructor, typeof(GlobalConfig));
	}
}

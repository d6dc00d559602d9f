/*
 * Lets Lua scripts use the static members of PXResourcePath: two static functions and five static
 * properties, three of which can be written. No callback except the constructor needs a receiver,
 * so static-function arguments start at stack slot 1. Each call pushes true ahead of any result,
 * and exceptions go to error. reg registers everything under "PXResourcePath" together with a
 * constructor that takes no arguments.
 */
using System;

using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PXResourcePath : LuaObject
{

    /// <summary>
    /// Reads no Lua arguments and always uses the parameterless constructor, returning true and the
    /// new object.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            var o = new PXResourcePath();
            pushValue(l, true);
            pushValue(l, o);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// The _s suffix marks a static function: the path is read from slot 1 because there is no
    /// receiver, and InterpretPath's result follows the flag.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int InterpretPath_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            var ret = PXResourcePath.InterpretPath(a1);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// The three strings are read from slots 1 to 3 and passed to AssignVarValue in that same
    /// order, so Lua argument order maps directly to parameter order.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int AssignVarValue_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.String a2;
            checkType(l, 2, out a2);
            System.String a3;
            checkType(l, 3, out a3);
            var ret = PXResourcePath.AssignVarValue(a1, a2, a3);
            pushValue(l, true);
            pushValue(l, ret);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_LUA_PATH(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PXResourcePath.LUA_PATH);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// Setters take the new value from slot 2, because slot 1 holds the table the assignment was
    /// made on; they return only the flag.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_LUA_PATH(IntPtr l)
    {
        try
        {
            System.String v;
            checkType(l, 2, out v);
            PXResourcePath.LUA_PATH = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_IsDebug(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PXResourcePath.IsDebug);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_IsDebug(IntPtr l)
    {
        try
        {
            System.Boolean v;
            checkType(l, 2, out v);
            PXResourcePath.IsDebug = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Version(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PXResourcePath.Version);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_Version(IntPtr l)
    {
        try
        {
            System.String v;
            checkType(l, 2, out v);
            PXResourcePath.Version = v;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// SourceServer and Path have getters here but no setters.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_SourceServer(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PXResourcePath.SourceServer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Path(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PXResourcePath.Path);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    [Preserve]
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "PXResourcePath");
        addMember(l, InterpretPath_s);
        addMember(l, AssignVarValue_s);
        // The trailing false marks these as static properties, matching getters and setters that
        // never call checkSelf.
        addMember(l, "LUA_PATH", get_LUA_PATH, set_LUA_PATH, false);
        addMember(l, "IsDebug", get_IsDebug, set_IsDebug, false);
        addMember(l, "Version", get_Version, set_Version, false);
        // A null setter leaves SourceServer and Path readable but not assignable from Lua.
        addMember(l, "SourceServer", get_SourceServer, null, false);
        addMember(l, "Path", get_Path, null, false);
        // Unlike PXPanelBase, no base type is passed, so this table is linked to no parent
        // binding.
        createTypeMetatable(l, constructor, typeof(PXResourcePath));
    }
}

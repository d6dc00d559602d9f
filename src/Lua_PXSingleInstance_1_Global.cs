/*
 * Exposes PXSingleInstance<Global> to Lua under the table name "Global". Init and UnInit act on a
 * receiver read from stack slot 1 and return only a true flag. Instance is a static, read-only
 * property that pushes true and then the shared object. Exceptions from any call are returned
 * through error.
 */
using System;

using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PXSingleInstance_1_Global : LuaObject
{

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Init(IntPtr l)
    {
        try
        {
            // A receiver of another type makes this cast throw, and the catch turns that into a
            // Lua error.
            PXSingleInstance<Global> self = (PXSingleInstance<Global>)checkSelf(l);
            self.Init();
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
    static public int UnInit(IntPtr l)
    {
        try
        {
            PXSingleInstance<Global> self = (PXSingleInstance<Global>)checkSelf(l);
            self.UnInit();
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
    static public int get_Instance(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PXSingleInstance<Global>.Instance);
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
        getTypeTable(l, "Global");
        addMember(l, Init);
        addMember(l, UnInit);
        addMember(l, "Instance", get_Instance, null, false);
        // No constructor callback is passed, so the object is reached through Instance rather than
        // built by a call.
        createTypeMetatable(l, null, typeof(PXSingleInstance<Global>));
    }
}

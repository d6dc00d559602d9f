/*
 * Publishes PXSingleInstance<WorldEventManager> to Lua under "WorldEventManager". Init and UnInit
 * work on the receiver found in slot 1 and return a single true flag. Instance is a static getter
 * with no setter, pushing true and then the shared object. Every callback routes exceptions to
 * error.
 */
using System;

using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PXSingleInstance_1_WorldEventManager : LuaObject
{

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Init(IntPtr l)
    {
        try
        {
            // The cast throws when slot 1 holds anything other than a
            // PXSingleInstance<WorldEventManager>, and the catch below reports it.
            PXSingleInstance<WorldEventManager> self = (PXSingleInstance<WorldEventManager>)checkSelf(l);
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
            PXSingleInstance<WorldEventManager> self = (PXSingleInstance<WorldEventManager>)checkSelf(l);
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
            pushValue(l, PXSingleInstance<WorldEventManager>.Instance);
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
        getTypeTable(l, "WorldEventManager");
        addMember(l, Init);
        addMember(l, UnInit);
        addMember(l, "Instance", get_Instance, null, false);
        // Because the constructor is null, Lua reaches this object through Instance and cannot
        // construct it by calling the table.
        createTypeMetatable(l, null, typeof(PXSingleInstance<WorldEventManager>));
    }
}

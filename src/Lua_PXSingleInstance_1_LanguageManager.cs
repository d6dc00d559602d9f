/*
 * Binds PXSingleInstance<LanguageManager> for Lua under the table name "LanguageManager". Init and
 * UnInit are instance methods that take the receiver from slot 1 and push just a true flag.
 * Instance is a static getter, registered without a setter, that returns the shared object after
 * the flag. Thrown exceptions are handed to error.
 */
using System;

using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PXSingleInstance_1_LanguageManager : LuaObject
{

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Init(IntPtr l)
    {
        try
        {
            // The explicit cast throws if slot 1 holds something other than a
            // PXSingleInstance<LanguageManager>, and that lands in the catch below.
            PXSingleInstance<LanguageManager> self = (PXSingleInstance<LanguageManager>)checkSelf(l);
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
            PXSingleInstance<LanguageManager> self = (PXSingleInstance<LanguageManager>)checkSelf(l);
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
            pushValue(l, PXSingleInstance<LanguageManager>.Instance);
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
        getTypeTable(l, "LanguageManager");
        addMember(l, Init);
        addMember(l, UnInit);
        addMember(l, "Instance", get_Instance, null, false);
        // The constructor argument is null, so scripts get the object from Instance instead of
        // creating one.
        createTypeMetatable(l, null, typeof(PXSingleInstance<LanguageManager>));
    }
}

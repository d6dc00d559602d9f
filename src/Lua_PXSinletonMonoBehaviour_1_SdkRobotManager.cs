/*
 * Exposes PXSinletonMonoBehaviour<SdkRobotManager>.Instance to Lua as a static read-only property
 * of the "SdkRobotManager" table, returning true and the instance.
 */
using System;

using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PXSinletonMonoBehaviour_1_SdkRobotManager : LuaObject
{

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Instance(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, PXSinletonMonoBehaviour<SdkRobotManager>.Instance);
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
        getTypeTable(l, "SdkRobotManager");
        addMember(l, "Instance", get_Instance, null, false);
        // No constructor is registered, and UnityEngine.MonoBehaviour is linked as the base type.
        createTypeMetatable(l, null, typeof(PXSinletonMonoBehaviour<SdkRobotManager>), typeof(UnityEngine.MonoBehaviour));
    }
}

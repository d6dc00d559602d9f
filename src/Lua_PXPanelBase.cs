/*
 * Exposes PXPanelBase to Lua through SLua. Each static callback reads its receiver and arguments
 * off the Lua stack, calls the matching PXPanelBase member, and pushes a true flag followed by any
 * result. reg builds the "PXPanelBase" type table, attaches the methods and read-only properties,
 * and links the table to PXView as its base. Every callback catches exceptions and passes them to
 * error, so a failure reaches the Lua caller as a returned error instead of escaping the native
 * callback.
 */
using System;
using System.Collections.Generic;

using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PXPanelBase : LuaObject
{

    /// <summary>
    /// The stack count picks the overload, and slot 1 is never read as a user argument; for example
    /// PXPanelBase("Main") gives a count of 2 and runs the string constructor with "Main". On
    /// success it returns two values, true and the new object.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            int argc = LuaDLL.lua_gettop(l);
            PXPanelBase o;
            // A count of 1 means no user arguments, so the parameterless constructor is used.
            if (argc == 1)
            {
                o = new PXPanelBase();
                pushValue(l, true);
                pushValue(l, o);
                return 2;
            }
            else if (argc == 2)
            {
                System.String a1;
                checkType(l, 2, out a1);
                o = new PXPanelBase(a1);
                pushValue(l, true);
                pushValue(l, o);
                return 2;
            }
            // Any other count matches no overload and is reported as an error rather than building
            // an object.
            return error(l, "New object failed.");
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int Bind(IntPtr l)
    {
        try
        {
            // checkSelf reads the receiver from slot 1, which is why method arguments start at
            // slot 2.
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            UnityEngine.GameObject a1;
            checkType<UnityEngine.GameObject>(l, 2, out a1);
            self.Bind(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// Returns only the success flag, because RemoveControl yields nothing to pass back.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int RemoveControl(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            IPXControl a1;
            checkType<IPXControl>(l, 2, out a1);
            self.RemoveControl(a1);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// OpenMask's result is pushed after the flag, so Lua receives two values here.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int OpenMask(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            var ret = self.OpenMask();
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
    /// RemoveFromWindow, Ready, Show and Hide share one shape: no arguments beyond the receiver,
    /// one call, one returned flag.
    /// </summary>
    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int RemoveFromWindow(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            self.RemoveFromWindow();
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
    static public int Ready(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            self.Ready();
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
    static public int Show(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            self.Show();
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
    static public int Hide(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            self.Hide();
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
    static public int get_Remove(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Remove);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_Layout(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.Layout);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [Preserve]
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_PanelName(IntPtr l)
    {
        try
        {
            PXPanelBase self = (PXPanelBase)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.PanelName);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// addMember attaches to the table opened by getTypeTable, so every addMember call must sit
    /// between getTypeTable and createTypeMetatable.
    /// </summary>
    [Preserve]
    static public void reg(IntPtr l)
    {
        getTypeTable(l, "PXPanelBase");
        addMember(l, Bind);
        addMember(l, RemoveControl);
        addMember(l, OpenMask);
        addMember(l, RemoveFromWindow);
        addMember(l, Ready);
        addMember(l, Show);
        addMember(l, Hide);
        // Each property gets a getter and null as its setter, so Lua can read it but not assign
        // it; the trailing true matches getters that need a receiver via checkSelf.
        addMember(l, "Remove", get_Remove, null, true);
        addMember(l, "Layout", get_Layout, null, true);
        addMember(l, "PanelName", get_PanelName, null, true);
        // Passing typeof(PXView) registers PXView as the base type of this binding.
        createTypeMetatable(l, constructor, typeof(PXPanelBase), typeof(PXView));
    }
}

/*
 * Forwards a panel's lifecycle hooks to functions of the same names in a Lua table, and lets that
 * table's GetLayout and Remove override the base values when present. On ready, every PXView
 * stored in the table is attached to the panel's descendant named like the view's Name, or like
 * its table key when the Name is null. After that, the table's OnReady runs with the panel as its
 * argument.
 */
using UnityEngine;
using System;
using SLua;
[CustomLuaClass]
public class PXLuaPanel : PXPanelBase
{
    LuaTable _luaTable;

    public PXLuaPanel(LuaTable v, string pname)
        : base(pname)
    {
        _luaTable = v;
    }

    public LuaTable LuaTable
    {
        get
        {
            return _luaTable;
        }
    }

    /// <summary>
    /// The Lua OnDisPose runs only after the base has disposed the child controls and requested
    /// destruction of Source.
    /// </summary>
    protected override void OnDisPose()
    {
        base.OnDisPose();

        var onDisposeMethod = (LuaFunction)_luaTable["OnDisPose"];
        if (onDisposeMethod != null)
            onDisposeMethod.call();
    }

    protected override void OnShow()
    {
        base.OnShow();

        var onShowMethod = (LuaFunction)_luaTable["OnShow"];
        if (onShowMethod != null)
            onShowMethod.call();
    }

    protected override void OnHide()
    {
        base.OnHide();

        var onHideMethod = (LuaFunction)_luaTable["OnHide"];
        if (onHideMethod != null)
            onHideMethod.call();
    }

    protected override int GetLayout()
    {
        var layoutMethod = (LuaFunction)_luaTable["GetLayout"];
        if (layoutMethod != null)
        {
            // The Lua result is converted with Convert.ToInt32, so a numeric result such as 3.0
            // becomes layer 3.
            return Convert.ToInt32(layoutMethod.call());
        }
        return base.GetLayout();
    }

    protected override void OnReady()
    {
        Transform[] childList = this.Source.GetComponentsInChildren<Transform>(true);
        Transform child;

        PXView pxview = null;

        GameObject go = null;
        string childName = null;
        foreach (LuaTable.TablePair p in this._luaTable)
        {
            pxview = p.value as PXView;
            if (pxview == null)
            {
                continue;
            }
            go = null;
            childName = pxview.Name;
            // A null Name is filled from the table key, so the lookup and the warning below both
            // use it.
            if (childName == null)
            {
                childName = p.key.ToString();
                pxview.Name = childName;
            }
            for (int i = 0; i < childList.Length; i++)
            {
                child = childList[i];
                if (childName == child.name)
                {
                    go = child.gameObject;
                    break;
                }
            }
            if (go != null)
            {
                pxview.Source = go;
                // Views are added to this panel itself rather than to CurPanel.
                pxview.AddToPanel(this);


            }
            else
            {
                Debug.LogWarning(CurPanel.PanelName + "==========can't map the  control named=======" + pxview.Name);
            }
        }

        LuaFunction func = this._luaTable["OnReady"] as LuaFunction;
        if (func != null)
        {
            func.call(this);
        }
    }

    public override bool Remove
    {
        get
        {
            var removeMethod = (LuaFunction)_luaTable["Remove"];
            if (removeMethod != null)
            {
                // The result is unboxed with a bool cast, so the Lua function must return a
                // boolean.
                return (bool)removeMethod.call();
            }
            return base.Remove;
        }
    }

    protected override void onLock()
    {
        base.onLock();
        var onLockMethod = (LuaFunction)_luaTable["onLock"];
        if (onLockMethod != null)
        {
            onLockMethod.call();
        }
    }

    protected override void onUnLock()
    {
        base.onUnLock();
        var onUnLockMethod = (LuaFunction)_luaTable["onUnLock"];
        if (onUnLockMethod != null)
        {
            onUnLockMethod.call();
        }
    }
}

/*
 * Binds a Lua table to a cell view: setting Template stores the value and passes it to the table's
 * onTemplate function. When the view becomes ready, each PXView value in the table is attached to
 * a descendant transform matched by its name or its table key, and then the table's OnReady runs.
 * Disposal calls the table's OnDisPose before the base cleanup.
 */
using UnityEngine;
using SLua;
[CustomLuaClass]
public class PXLuaItemCell : PXView
{
    object _template;
    LuaTable _luaCell;
    public PXLuaItemCell(LuaTable lCell ,string v):base(v)
    {
        _luaCell = lCell;
    }

    public object Template
    {
        get
        {
            return _template;
        }
        set
        {
            _template = value;
            LuaFunction function = _luaCell["onTemplate"] as LuaFunction;
            if (function != null)
            {
                function.call(_luaCell, _template);
            }
            else
            {
                LoggerHelper.Warning("不存在在lua函数=====onTemplate", true);
            }
        }
    }
    protected override void OnReady()
    {
        Transform[] childList = this.Source.GetComponentsInChildren<Transform>(true);
        Transform child;
        PXView pxview = null;
        // For each field, the view's own Name is tried first and then the table key; a key match
        // also renames the view. Only the first matching descendant in GetComponentsInChildren
        // order is used, and the cell itself is skipped.
        foreach (LuaTable.TablePair p in this._luaCell)
        {
            pxview = p.value as PXView;
            if (pxview == null)
            {
                continue;
            }
            if (pxview == this)
            {
                continue;
            }
            for (int i = 0; i < childList.Length; i++)
            {
                child = childList[i];
                if (pxview.Name== child.name)
                {
                    pxview.Source = child.gameObject;
                    pxview.AddToPanel(CurPanel);
                    break;
                }
                else if (p.key.ToString() == child.name)
                {
                    pxview.Name = child.name;
                    pxview.Source = child.gameObject;
                    pxview.AddToPanel(CurPanel);
                    break;
                }
            }
            if (pxview.Source == null)
            {
                LoggerHelper.Warning(p.key+"===========没有找到对应的控件==="+this.Source.name, true);
            }
        }

        // Runs after all fields are bound, so the Lua side can use them.
        LuaFunction func = _luaCell["OnReady"] as LuaFunction;
        if (func != null)
        {
            func.call(_luaCell, this);
        }
        else
        {
            LoggerHelper.Warning("不存在在lua函数=====OnReady", true);
        }
    }
    protected override void OnDisPose()
    {
        LuaFunction func = _luaCell["OnDisPose"] as LuaFunction;
        if (func != null)
        {
            func.call(_luaCell);
        }
        base.OnDisPose();
    }
}

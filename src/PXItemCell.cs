/*
 * Holds one data template per grid cell and shows the cell only while that template is non-null;
 * subclasses react to each new template through the onTemplate hook.
 */
using UnityEngine;


/// <summary>
/// 物品格子容器
/// 用于背包等...可重写
/// </summary>
public class PXItemCell<T> : PXView
{
    protected T _template;

    public PXItemCell()
        : base()
    {
    }

    /// <summary>
    /// 数据模板
    /// </summary>
    public T Template
    {
        get
        {
            return _template;
        }
        set
        {
            // Runs before the field is updated, so an override still reads the previous template
            // from _template.
            onTemplate(value);
            _template = value;
            if (_template == null)
            {
                SetVisible(false);
            }
            else
            {
                SetVisible(true);
            }
        }
    }

    protected virtual void onTemplate(T v)
    {
    }



    public int Width
    {
        get;
        set;
    }
    public int Height
    {
        get;
        set;
    }
}

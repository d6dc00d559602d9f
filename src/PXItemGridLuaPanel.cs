using UnityEngine;
/// <summary>
/// 物品格子容器
/// 用于背包等...可重写
/// </summary>
public class PXItemGridLuaPanel : PXItemGridLuaPanelBase<GridAndLoop>
{
    /// <summary>
    /// This is the concrete grid panel that script code creates. All behaviour comes from the base
    /// class.
    /// </summary>
    public PXItemGridLuaPanel()
        :base()
    {
    }

}

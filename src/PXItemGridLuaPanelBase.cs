/*
 * Drives a scrolling, recycling grid of Lua-backed cells. Init swaps any GridAndLoop on the source
 * object for a fresh one, copies its layout settings and hooks onRefreshItem as the item callback.
 * InitIndexCell wraps child objects in PXLuaItemCell views, and the SourceData setter records the
 * item count and the loop's maxIndex. On each refresh the real index is mapped onto the data list
 * and that element is pushed into the cell at the wrap index. Init must run before SourceData is
 * set, because the setter writes to _gridLoop.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 物品格子容器
/// 用于背包等...可重写
/// </summary>

public class PXItemGridLuaPanelBase<GridType> : PXView where GridType : GridAndLoopBase
{
    protected List<object> _sourceData;
    protected GridAndLoop _gridLoop;
    protected int _itemCount;

    protected List<PXLuaItemCell> _items;

    public System.Action onFinished;

    //背包的开始点
    public float startX = 0f;
    public float startY = 0f;

    public float centerScale = 1.0f;

    int selectIndex = -1;

    public PXItemGridLuaPanelBase()
        : base()
    {
        _items = new List<PXLuaItemCell>();
    }
    public PXItemGridLuaPanelBase(string viewName)
        : base(viewName)
    {
        _items = new List<PXLuaItemCell>();
    }
    
    /// <summary>
    /// The arguments are only fallbacks: when a GridAndLoop already exists, its cell size,
    /// constraint count, scale and positions are used instead. Re-adding the component leaves every
    /// setting not copied below at its default.
    /// </summary>
    public virtual void Init( int arra,int cellx, int celly, int num,int bCenter)
    {
        GridAndLoop gp = Source.GetComponent<GridAndLoop>();
        Vector2 startPOS = Vector2.zero;
        Vector2 firstPosition = Vector2.zero;
        bool bInit = gp != null && gp.bInit;
        if (gp != null)
        {
            centerScale = gp.centerScale;
            cellx = gp.cell_x;
            celly = gp.cell_y;
            num = gp.ConstraintCount;
            startPOS = gp.startPosition;
            firstPosition = gp.firstPosition;
        }
        GameObject.DestroyImmediate(gp);

        _gridLoop = Source.AddComponent<GridAndLoop>();

        _gridLoop.startPosition = startPOS;
        _gridLoop.firstPosition = firstPosition;
        _gridLoop.centerScale = centerScale;
        _gridLoop.bInit = bInit;

        _gridLoop.IsPositionCenter = bCenter==1;

        _gridLoop.onInitializeItem = null;
        _gridLoop.onInitializeItem += onRefreshItem;
        // arra is cast straight to the enum, so it must match ArrangeType's numeric values.
        _gridLoop.arrangeType = (GridAndLoopBase.ArrangeType)arra;
        _gridLoop.cell_x = cellx;
        _gridLoop.cell_y = celly;
        _gridLoop.ConstraintCount = num;
        _gridLoop.cullContent = true;
        _gridLoop.minIndex = 0;

    }
    public virtual int CellCount
    {
        get
        {
            return Source.transform.childCount;
        }
    }
    /// <summary>
    /// index must be a valid child index, and cells should be inserted in child order, because
    /// onRefreshItem looks up _items by the loop's wrap index.
    /// </summary>
    public virtual void InitIndexCell(SLua.LuaTable cellTable, int index)
    {
        PXLuaItemCell pxCell;

        Transform child = Source.transform.GetChild(index);

        pxCell = new PXLuaItemCell(cellTable, child.name);
        _items.Insert(index, pxCell);

        pxCell.Source = child.gameObject;
        pxCell.AddToPanel(CurPanel);
    }
    /// <summary>
    /// itemCell刷新
    /// </summary>
    protected virtual void onRefreshItem(GameObject item, int wrapIndex, int realIndex)
    {
        if (_itemCount <= 0)
        {
            return;
        }
        // Modulo wraps the real index into the data range: realIndex 12 with 5 items reads element
        // 2. A null element hides the cell instead of assigning a template.
        int index = realIndex % (_itemCount);
        if (_sourceData[index] == null)
        {
            item.SetActive(false);
        }
        else
        {
            item.SetActive(true);
            _items[wrapIndex].Template = _sourceData[index];
        }
    }

    /// <summary>
    /// 格子数据
    /// </summary>
    public virtual List<object> SourceData
    {
        set
        {
            _sourceData = value;
            if (_sourceData == null)
            {
                _itemCount = 0;
                _gridLoop.maxIndex = 0;
            }
            else
            {
                _itemCount = _sourceData.Count;
                _gridLoop.maxIndex = _sourceData.Count;
            }
        }
    }

    /// <summary>
    /// 设置滚动Index
    /// </summary>
    public int SelectIndex
    {
        get
        {
            return 0;
        }
        set
        {
            selectIndex = value;
            if (_gridLoop != null)
            {
                _gridLoop.SelectIndex = selectIndex;
            }
        }
    }
    protected override void OnDisPose()
    {
        base.OnDisPose();
        _items.Clear();
    }
}

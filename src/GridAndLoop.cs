using UnityEngine;

/// <summary>
/// 循环格子: the children are a fixed set of cells laid out in rows (Horizontal) or columns
/// (Vertical) of ConstraintCount, cell_x and cell_y apart from startPosition. When maxIndex or
/// SelectIndex changes, each cell is handed the data index it now shows, SelectIndex first; with
/// cullContent a cell outside minIndex to maxIndex is hidden.
/// </summary>
public class GridAndLoop : GridAndLoopBase
{
    public delegate void OnInitializeItem(GameObject item, int wrapIndex, int realIndex);

    public bool bInit;
    public float centerScale = 1.0f;
    public int cell_x = 100;
    public int cell_y = 100;
    public int ConstraintCount = 1;
    public Vector2 startPosition;
    public Vector2 firstPosition;
    public bool IsPositionCenter;
    public OnInitializeItem onInitializeItem;
    public ArrangeType arrangeType;
    public bool cullContent;
    public int minIndex;

    int _maxIndex;
    int _selectIndex;

    public int maxIndex
    {
        get { return _maxIndex; }
        set
        {
            _maxIndex = value;
            Reposition();
        }
    }

    public int SelectIndex
    {
        get { return _selectIndex; }
        set
        {
            _selectIndex = value;
            Reposition();
        }
    }

    void Reposition()
    {
        int count = System.Math.Max(1, ConstraintCount);
        // A centred grid has startPosition in the middle of each row or column.
        float offset = IsPositionCenter ? (count - 1) / 2f : 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject item = transform.GetChild(i).gameObject;
            float along = i % count - offset;
            int line = i / count;
            item.transform.localPosition = arrangeType == ArrangeType.Horizontal
                ? new Vector3(startPosition.x + along * cell_x, startPosition.y - line * cell_y, 0)
                : new Vector3(startPosition.x + line * cell_x, startPosition.y - along * cell_y, 0);
            int realIndex = _selectIndex + i;
            bool shown = !cullContent || (realIndex >= minIndex && realIndex < _maxIndex);
            item.SetActive(shown);
            if (shown && onInitializeItem != null)
            {
                onInitializeItem(item, i, realIndex);
            }
        }
    }
}

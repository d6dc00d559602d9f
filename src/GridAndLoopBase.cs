/*
 * A MonoBehaviour with no behaviour of its own whose only member is the two-value ArrangeType
 * enum.
 */
using UnityEngine;

/// <summary>
/// 循环格子基类
/// </summary>
public class GridAndLoopBase : MonoBehaviour
{
    public enum ArrangeType
    {
        Horizontal,
        Vertical
    }
}

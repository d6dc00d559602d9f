/// <summary>
/// UI位置: how a view's RectTransform sits in its parent.
/// </summary>
public enum PXEnumUIPosition
{
    CenterStretch
}

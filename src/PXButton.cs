/// <summary>
/// 按钮
/// </summary>
public class PXButton : PXView
{
    public PXButton(string name)
        : base(name)
    {
    }
}

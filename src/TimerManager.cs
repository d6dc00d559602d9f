/// <summary>
/// 定时器管理: updated every frame by GameRoot.
/// </summary>
public class TimerManager : PXSingleInstance<TimerManager>
{
    public void Update()
    {
    }
}

/// <summary>
/// 场景管理
/// </summary>
public class SceneManager : PXSingleInstance<SceneManager>
{
}

/// <summary>
/// 单例基类: one instance per T, made on the first use of Instance.
/// </summary>
public class PXSingleInstance<T> : IPXManager where T : PXSingleInstance<T>, new()
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    public virtual void Init()
    {
    }

    public virtual void UnInit()
    {
    }
}

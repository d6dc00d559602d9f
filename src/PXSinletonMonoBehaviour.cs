using UnityEngine;

/// <summary>
/// 单例组件: Instance is the live component of T, or a new GameObject named after T that carries
/// it. Instance does not wait for Awake, which subclasses may hide.
/// </summary>
public class PXSinletonMonoBehaviour<T> : MonoBehaviour where T : PXSinletonMonoBehaviour<T>
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            if (_instance == null)
            {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return _instance;
        }
    }

    protected void Awake()
    {
        _instance = (T)this;
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}

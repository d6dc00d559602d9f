using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理: the UI root that panels are bound under, and the panels bound there by name.
/// </summary>
public class UIManager : PXSingleInstance<UIManager>
{
    static GameObject _root;

    public Dictionary<string, IPXPanel> _uiMap = new Dictionary<string, IPXPanel>();

    public static GameObject Root
    {
        get
        {
            if (_root == null)
            {
                _root = new GameObject("UIRoot");
            }
            return _root;
        }
    }
}

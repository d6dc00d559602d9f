/*
 * A UI control that wraps a GameObject (Source), keeps a list of child controls and passes its
 * lifecycle on to them. A control joins a panel through AddToPanel, which stores the panel, adds
 * the control to the panel's list and then runs the OnReady hook. DisPose calls OnDisPose once,
 * and OnDisPose disposes the children from last added to first, then empties the list. Subclasses
 * change behaviour only through the protected hooks, which Lock, UnLock and the lifecycle methods
 * call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 控件基类: a control bound to a GameObject, with the controls added to it.
/// </summary>
public class PXView : IPXControl, IPXSource<GameObject>
{
    protected IPXPanel _panel;
    /// <summary>
    /// Child controls, each at most once because AddControl skips one already present.
    /// </summary>
    protected List<IPXControl> _controls;
    PXEnumUIPosition _uiPosition;
    bool _disposed;

    public PXView()
    {
        _controls = new List<IPXControl>();
    }

    public PXView(string name)
        : this()
    {
        Name = name;
    }

    public string Name { get; set; }

    public GameObject Source { get; set; }

    public IPXPanel CurPanel
    {
        get { return _panel; }
    }

    public void AddControl(IPXControl v)
    {
        if (!_controls.Contains(v))
        {
            _controls.Add(v);
        }
    }

    /// <summary>
    /// Registers this control with the panel and makes it ready.
    /// </summary>
    public void AddToPanel(IPXControl panel)
    {
        // _panel becomes null when the argument is not an IPXPanel, but the control is still added
        // to that argument's list.
        _panel = panel as IPXPanel;
        // Ready runs after registration even when the panel is null, so OnReady already sees
        // CurPanel set.
        if (panel != null)
        {
            panel.AddControl(this);
        }
        ((IPXControl)this).Ready();
    }

    void IPXControl.Ready()
    {
        OnReady();
    }

    public void SetVisible(bool v)
    {
        if (Source != null)
        {
            Source.SetActive(v);
        }
    }

    public void Position(float x, float y)
    {
        Source.transform.localPosition = new Vector3(x, y, 0);
    }

    public void Rotation(int v)
    {
        Source.transform.localEulerAngles = new Vector3(0, 0, v);
    }

    public IPXControl GetControl(string name)
    {
        // Returns the first child with that name, or null; string == handles null, so a null name
        // matches a child whose Name is null.
        return _controls.Find(c => c.Name == name);
    }

    /// <summary>
    /// Runs once: a panel is in its own control list.
    /// </summary>
    public void DisPose()
    {
        if (_disposed)
        {
            return;
        }
        // The flag is set before OnDisPose runs, so a call back into DisPose during disposal
        // returns at once.
        _disposed = true;
        OnDisPose();
    }

    public void Lock()
    {
        onLock();
    }

    public void UnLock()
    {
        onUnLock();
    }

    public PXEnumUIPosition UIPosition
    {
        get { return _uiPosition; }
        set
        {
            _uiPosition = value;
            // Whatever value is set, the RectTransform is stretched over its parent: anchors 0 to
            // 1 with sizeDelta 0 give exactly the parent's size, at the parent's origin.
            RectTransform rt = Source.GetComponent<RectTransform>();
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.sizeDelta = Vector2.zero;
            rt.localPosition = Vector3.zero;
        }
    }

    protected virtual void OnReady()
    {
    }

    protected virtual void OnDisPose()
    {
        // Walking backwards keeps the loop valid if a child's DisPose removes that child from this
        // list; Clear then drops whatever remains.
        for (int i = _controls.Count - 1; i >= 0; i--)
        {
            _controls[i].DisPose();
        }
        _controls.Clear();
    }

    protected virtual void onLock()
    {
    }

    protected virtual void onUnLock()
    {
    }

    /// <summary>
    /// Takes the panel out of the UI map.
    /// </summary>
    protected void ReleaseUI(string name)
    {
        // Only the map entry is removed; the GameObject and the controls are left as they are.
        PXSingleInstance<UIManager>.Instance._uiMap.Remove(name);
    }
}

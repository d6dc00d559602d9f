/*
 * Base for UI panels that own their child controls and run the ready, show, hide and dispose
 * lifecycle behind guard flags. Bind places the panel's object under the UI root at its layer,
 * records the panel in the UIManager map under its name and makes the panel its own panel. Show
 * and Hide toggle visibility and call the event and show/hide hooks in mirrored order. Ready runs
 * OnReady only once, and disposal disposes the controls before destroying the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using SLua;
[CustomLuaClass]
public class PXPanelBase : PXView, IPXControl, IPXPanel
{
    bool _isReady;
    bool _isShow;

    public PXPanelBase()
        : base()
    {
        Name = this.GetType().Name;
        _controls = new List<IPXControl>();
    }
    public PXPanelBase(string panelName)
        : base(panelName)
    {
    }

    /// <summary>
    /// Builds a transparent 1920x1180 Image with a Button as this panel's first child, so it is
    /// drawn behind the other children. An existing PXButton named mask on the current panel is
    /// reused instead of a new one being registered.
    /// </summary>
    IPXControl IPXPanel.Mask()
    {
        GameObject m = new GameObject("mask");
        Image image = m.AddComponent<Image>();
        image.rectTransform.sizeDelta = new Vector2(1920, 1180);
        image.color = new Color(0, 0, 0, 0);

        UnityCommonMethod.InsertGamejectToParrent(m, this.Source, 0);

        m.AddComponent<Button>();

        PXButton pxbt = this.CurPanel.GetControl("mask") as PXButton;
        bool loaded = true;
        if (pxbt == null)
        {
            loaded = false;
            pxbt = new PXButton("mask");
        }

        pxbt.Source = m;
        if (loaded == false)
        {
            pxbt.AddToPanel(this.CurPanel);
        }

        return pxbt;
    }
    /// <summary>
    /// 在UIroot中注册为window
    /// </summary>
    public void Bind(GameObject gameObj)
    {
        UnityCommonMethod.InsertGamejectToParrent(gameObj, UIManager.Root, this.Layout, PXSingleInstance<UIManager>.Instance._uiMap);
        PXSingleInstance<UIManager>.Instance._uiMap[this.Name] = this;
        this.Source = gameObj;
        this._panel = this;
        this.AddToPanel(this);
        this.UIPosition = PXEnumUIPosition.CenterStretch;
    }
    public void RemoveControl(IPXControl v)
    {
        _controls.Remove(v);
    }

    
    /// <summary>
    /// panel初始化
    /// </summary>
    protected override void OnReady()
    {

    }

    public IPXControl OpenMask()
    {
        return CurPanel.Mask();
    }

    protected virtual void OnShow()
    {

    }

    protected virtual void OnHide()
    {

    }

    protected virtual void OnAddEvents()
    {
    }

    protected virtual void OnRemoveEvents()
    {
    }

    protected virtual int GetLayout()
    {
        return 0;
    }
    /// <summary>
    /// 从父窗体移除
    /// </summary>
    public void RemoveFromWindow()
    {
        OnRemoveEvents();
        DisPose();
    }
    protected override void OnDisPose()
    {
        Debug.LogWarning(PanelName + "============释放UI:"+ _controls.Count);

        // Iterating backwards keeps the indices valid even if a control's DisPose removes it from
        // _controls through RemoveControl.
        for (int i = _controls.Count - 1; i >= 0; i--)
        {
            _controls[i].DisPose();
        }
        _controls.Clear();
        GameObject.Destroy(Source);
        ReleaseUI(Name);
    }

    /// <summary>
    /// 显示完成后调用
    /// </summary>
    public void Ready()
    {
        if (_isReady)
        {
            return;
        }
        _isReady = true;
        OnReady();
    }
    /// <summary>
    /// 显示窗体
    /// </summary>
    public void Show()
    {
        // The flag turns repeated Show calls into no-ops, so events are added only once per
        // showing.
        if (_isShow)
        {
            return;
        }
        _isShow = true;
        SetVisible(true);
        OnAddEvents();
        OnShow();

    }

    public void Hide()
    {
        if (_isShow == false)
        {
            return;
        }
        _isShow = false;
        SetVisible(false);
        // OnHide runs before the events are removed, the reverse of Show's order.
        OnHide();
        OnRemoveEvents();
    }

    public virtual bool Remove
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// 层级
    /// </summary>
    public int Layout
    {
        get
        {
            return GetLayout();
        }
    }

    public string PanelName
    {
        get
        {
            return this.Name;
        }
    }
}

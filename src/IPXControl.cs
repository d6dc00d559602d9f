/*
 * Base UI control contract covering panel nesting, visibility, placement, locking, name lookup and
 * disposal, plus parameterless drag-finished delegates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public delegate void BeginDragFinished();
public delegate void EndDragFinished(); 
public interface IPXControl
{
	void AddControl(IPXControl v);
	void AddToPanel(IPXControl panel);
	void Ready();
	void SetVisible(bool v);
	void Position(float x, float y);
	/// <summary>
	/// Rotation takes an int, unlike Position's float coordinates.
	/// </summary>
	void Rotation( int v);
	IPXControl GetControl(string name);
    void DisPose();//销毁
    void Lock();
    void UnLock();
    IPXPanel CurPanel  { get; }
    string Name
    {
        get; set;
    }


}

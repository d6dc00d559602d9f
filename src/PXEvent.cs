/// <summary>
/// Handlers get the body the event was dispatched with, or null.
/// </summary>
public delegate void PXEventCallBack(object body);

/// <summary>
/// 事件: a body that Dispatch hands on to the handlers as it is.
/// </summary>
public class PXEvent
{
}

/*
 * A singleton event hub keyed by event name. Each name maps to one multicast PXEventCallBack, so
 * registering adds a handler to the chain and Dispatch calls every handler in registration order
 * with the given body. The string properties supply shared event names. Because they are settable,
 * changing one stops it from matching handlers already registered under the old name. UnInit drops
 * every handler.
 */
using System.Collections.Generic;
using SLua;

/// <summary>
/// 事件中心: handlers are registered under an event name and get the body it is dispatched with.
/// </summary>
[CustomLuaClass]
public class WorldEventManager : PXSingleInstance<WorldEventManager>, IPXEventDispatcher
{
    Dictionary<string, PXEventCallBack> _events = new Dictionary<string, PXEventCallBack>();

    public WorldEventManager()
    {
    }

    public string LANGUAGECHANGE { get; set; } = "LANGUAGECHANGE";
    public string APPLICATIONONFOCUS { get; set; } = "APPLICATIONONFOCUS";
    public string APPLICATIONONPAUSE { get; set; } = "APPLICATIONONPAUSE";
    public string ROBOTDISCONNECT { get; set; } = "ROBOTDISCONNECT";
    public string ROBOTCONNECT { get; set; } = "ROBOTCONNECT";
    public string UDPMSGRECEIVE { get; set; } = "UDPMSGRECEIVE";
    public string STM32UPGRADE { get; set; } = "STM32UPGRADE";
    public string STM32UPGRADENEW { get; set; } = "STM32UPGRADENEW";
    public string FILESENDFINISHED { get; set; } = "FILESENDFINISHED";
    public string ANDROIDEXIT { get; set; } = "ANDROIDEXIT";
    public string NETERROR { get; set; } = "NETERROR";
    public string CLOSELOADING { get; set; } = "CLOSELOADING";
    public string FILESENDSUCCESS { get; set; } = "FILESENDSUCCESS";
    public string FILESENDFAIL { get; set; } = "FILESENDFAIL";

    public void ClearAllEvents()
    {
        _events.Clear();
    }

    public bool HasRegister(string key)
    {
        return _events.ContainsKey(key);
    }

    public void RegisterEvent(string key, PXEventCallBack call)
    {
        PXEventCallBack calls;
        _events.TryGetValue(key, out calls);
        // For a new key, calls is null and null + call is just call. Registering the same handler
        // twice makes it run twice per dispatch.
        _events[key] = calls + call;
    }

    public void Dispatch(string key)
    {
        // Handlers receive null as the body.
        Dispatch(key, (object)null);
    }

    public void Dispatch(string key, PXEvent body)
    {
        // The cast sends the call to the object overload; without it this method would call
        // itself.
        Dispatch(key, (object)body);
    }

    public void Dispatch(string key, object body)
    {
        PXEventCallBack calls;
        if (_events.TryGetValue(key, out calls))
        {
            // Unknown keys are ignored. A handler that throws stops the rest of the chain, and the
            // exception reaches the caller of Dispatch.
            calls(body);
        }
    }

    public void UnRegisterEvent(string key)
    {
        // Removes every handler of that key at once.
        _events.Remove(key);
    }

    public void UnRegisterEvent(string key, PXEventCallBack call)
    {
        PXEventCallBack calls;
        if (_events.TryGetValue(key, out calls))
        {
            // Delegate removal takes off the last matching occurrence, and a handler that is not
            // in the chain leaves it unchanged. An empty chain removes the key, so HasRegister
            // becomes false.
            calls -= call;
            if (calls == null)
            {
                _events.Remove(key);
            }
            else
            {
                _events[key] = calls;
            }
        }
    }

    public override void UnInit()
    {
        ClearAllEvents();
    }
}

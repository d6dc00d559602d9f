/// <summary>
/// String-keyed event registry: register callbacks, dispatch with or without a payload, and
/// unregister one callback or a whole key.
/// </summary>
public interface IPXEventDispatcher
{
	void ClearAllEvents();
	bool HasRegister(string key);
	void RegisterEvent(string key, PXEventCallBack call);
	void Dispatch(string key);
	void Dispatch(string key, object body);
	void UnRegisterEvent(string key);
	void UnRegisterEvent(string key, PXEventCallBack call);
}

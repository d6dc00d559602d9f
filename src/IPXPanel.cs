/*
 * Panel contract that extends the control contract with show/hide, child removal, GameObject
 * binding, a mask control and a layout value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public interface IPXPanel:IPXControl
{
	void Show();
	void Hide();
	void RemoveControl(IPXControl v);
	void RemoveFromWindow();
	void Bind(GameObject gameObj);
	IPXControl Mask();
	bool Remove { get;}
	int Layout { get;}
	string PanelName {get;}
}

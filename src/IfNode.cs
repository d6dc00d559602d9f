using UnityEngine;

/// <summary>
/// Empty component. Start and Update run each frame without effect.
/// </summary>
public class IfNode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

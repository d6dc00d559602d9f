using UnityEngine;

/// <summary>
/// Empty component. Both Unity callbacks are present but have no body.
/// </summary>
public class GoToNode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

using UnityEngine;

/// <summary>
/// Empty component. Unity calls Start and Update, but both do nothing.
/// </summary>
public class ActionNode : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

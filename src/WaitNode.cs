using UnityEngine;

/// <summary>
/// Empty component. Unity invokes its empty Start and Update callbacks.
/// </summary>
public class WaitNode : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

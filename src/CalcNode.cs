using UnityEngine;

/// <summary>
/// Empty component whose Start and Update methods do nothing at all.
/// </summary>
public class CalcNode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}

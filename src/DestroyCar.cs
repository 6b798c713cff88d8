using UnityEngine;

/// <summary>
/// Marker component. Car looks these up as trip end points.
/// </summary>
public class DestroyCar : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

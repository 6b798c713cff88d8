using UnityEngine;

public class OverlapSphere : MonoBehaviour
{
    public Collider[] gameObjects;
    
    // Use this for initialization
	void Start ()
	{
	    // NameToLayer returns -1 for an unknown layer name, which turns this mask into an
	    // unexpected value.
	    Debug.Log(1 << LayerMask.NameToLayer("Building"));
	    // The query runs once, at Start, with a radius of 5.
	    gameObjects = Physics.OverlapSphere(this.gameObject.transform.position, 5, 1 << LayerMask.NameToLayer("Building"));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    
}

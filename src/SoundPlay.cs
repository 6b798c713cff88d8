using UnityEngine;

/// <summary>
/// This component has empty lifecycle methods and does nothing at runtime.
/// </summary>
public class SoundPlay : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

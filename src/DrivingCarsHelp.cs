/*
 * An empty MonoBehaviour, run in edit mode, with no fields or behaviour.
 */
using UnityEngine;
[ExecuteInEditMode]
public class DrivingCarsHelp : MonoBehaviour
{
    
}

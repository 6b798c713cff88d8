/*
 * On any collision, only fetches the NPCInfo component from the linked object and stores it.
 */
using UnityEngine;

public class AddScore:MonoBehaviour
{
    public GameObject game;
    public NPCInfo nPCInfo;
    public void OnCollisionEnter(Collision collision)
    {
        nPCInfo = game.GetComponent<NPCInfo>();
    }
}

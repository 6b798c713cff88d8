using System;
using UnityEngine;


public class NPCInfo : MonoBehaviour
{
    public Action<int> UpLevel;
    public int Experience;
    public int Level = 1;
    public void Start()
    {
        UpLevel = e =>
        {
            AddExp(e);
        };
    }
    
    public void AddExp(int e)
    {
        Experience += e;
        // Level rises only when the running total is an exact multiple of 10; for example, 8 plus
        // 2 raises it, but 8 plus 3 then 9 skips 10 and 20.
        if (Experience % 10 == 0)
        {
            Level++;
        }
    }
}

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
        // Level rises once for every 10 experience in the running total; for example, 8 plus 3
        // raises it to 2, and 9 more to 3.
        while (Experience / 10 >= Level)
        {
            Level++;
        }
    }
}

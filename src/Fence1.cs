/*
 * A fence worth 1 point at level 1, so only a player of level 1 or higher can pull it into the
 * hole.
 */
using UnityEngine;

public class Fence1 : Phagocytic
{
    public override AppConst.PhagocyticType Type
    {
        get
        {
            return AppConst.PhagocyticType.Fence;
        }
    }


    public override int Score
    {
        get
        {
            return 1;
        }
    }
    public override int Level
    {
        get
        {
            return 1;
        }
    }
}

/*
 * A prop worth 2 points at level 2, so only a player of level 2 or higher can pull it into the
 * hole.
 */
using UnityEngine;

public class Prop2 : Phagocytic
{

    public override AppConst.PhagocyticType Type
    {
        get
        {
            return AppConst.PhagocyticType.Prop;
        }
    }


    public override int Score
    {
        get
        {
            return 2;
        }
    }
    public override int Level
    {
        get
        {
            return 2;
        }
    }
}

/*
 * A house scored 4 at level 4 whose IgnoreTransparentLevel is also 4, so by the base-class rule,
 * characters above level 4 ignore its transparency.
 */
using UnityEngine;

public class House4 : BaseBuilding
{
    public override AppConst.PhagocyticType Type
    {
        get
        {
            return AppConst.PhagocyticType.House;
        }
    }


    public override int Score
    {
        get
        {
            return 4;
        }
    }

    public override int Level
    {
        get
        {
            return 4;
        }
    }

    public override int IgnoreTransparentLevel
    {
        get
        {
            return 4;
        }
    }
}

/*
 * A building scored 10 at level 7; its IgnoreTransparentLevel is int.MaxValue, and no int level
 * can be above that, so the ignore rule never applies.
 */
using UnityEngine;

public class Building10 : BaseBuilding
{
    public override AppConst.PhagocyticType Type
    {
        get
        {
            return AppConst.PhagocyticType.Building;
        }
    }


    public override int Score
    {
        get
        {
            return 10;
        }
    }

    public override int Level
    {
        get
        {
            return 7;
        }
    }

    public override int IgnoreTransparentLevel
    {
        get
        {
            return int.MaxValue;
        }
    }
}

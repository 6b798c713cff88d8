/*
 * A house scored 8 at level 4 with IgnoreTransparentLevel 9: level 4 is enough to swallow it, but
 * only characters above 9 ignore its transparency.
 */
using UnityEngine;

public class House8House17 : BaseBuilding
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
            return 8;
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
            return 9;
        }
    }
}

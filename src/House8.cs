/*
 * A house scored 8 at level 6; characters above level 6 ignore its transparency under the
 * base-class rule.
 */
using UnityEngine;

public class House8 : BaseBuilding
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
            return 6;
        }
    }

    public override int IgnoreTransparentLevel
    {
        get
        {
            return 6;
        }
    }
}

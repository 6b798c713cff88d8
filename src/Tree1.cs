/*
 * A tree scoring 1 at level 1, so any player of level 1 or higher can swallow it.
 */
using UnityEngine;

public class Tree1 : Phagocytic
{
    public override AppConst.PhagocyticType Type 
	{
		get
		{
			return AppConst.PhagocyticType.Tree;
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

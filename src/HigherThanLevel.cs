/*
 * Behavior Designer condition comparing this object's CurLevel with the CurLevel of the
 * GamePlayerRole that owns the shared NPC transform. For Fell it succeeds when the other is
 * higher, and for Seek when the other is lower. Equal levels, other state types and a missing
 * transform all fail.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class HigherThanLevel : Conditional
{
    public SharedTransform NPC;
    public AIStateType stateType;
    public override TaskStatus OnUpdate()
    {
        if (NPC == null || NPC.Value == null)
        {
            return TaskStatus.Failure;
        }
        switch (stateType)
        {
            case AIStateType.Fell:
                // The role sits on the transform's grandparent when that object is named Player;
                // otherwise it is one level further up, on the great-grandparent.
                if (NPC.Value.parent.parent.name == "Player")
                {
                    if (NPC.Value.parent.parent.GetComponent<GamePlayerRole>().CurLevel > GetComponent<GamePlayerRole>().CurLevel)
                    {
                        return TaskStatus.Success;
                    }
                }
                else
                {
                    if (NPC.Value.parent.parent.parent.GetComponent<GamePlayerRole>().CurLevel > GetComponent<GamePlayerRole>().CurLevel)
                    {
                        return TaskStatus.Success;
                    }
                }
                break;
            case AIStateType.Seek:
                if (NPC.Value.parent.parent.name == "Player")
                {
                    // Example: the other at level 2 and this object at level 3 succeeds here,
                    // while under Fell the same pair fails.
                    if (NPC.Value.parent.parent.GetComponent<GamePlayerRole>().CurLevel < GetComponent<GamePlayerRole>().CurLevel)
                    {
                        return TaskStatus.Success;
                    }
                }
                else
                {
                    if (NPC.Value.parent.parent.parent.GetComponent<GamePlayerRole>().CurLevel < GetComponent<GamePlayerRole>().CurLevel)
                    {
                        return TaskStatus.Success;
                    }
                }
                break;
            default:break;
        }

        return TaskStatus.Failure;
    }
}

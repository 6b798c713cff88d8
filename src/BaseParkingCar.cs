/*
 * Parked cars are still swallowable objects of type ParkingCar at level 2; subclasses only give
 * the score.
 */
using UnityEngine;

public abstract class BaseParkingCar : Phagocytic
{
    public override AppConst.PhagocyticType Type
    {
        get
        {
            return AppConst.PhagocyticType.ParkingCar;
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

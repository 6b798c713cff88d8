/*
 * A parked car scoring 2; its level and type come from BaseParkingCar.
 */
using UnityEngine;

public class ParkingCar2 : BaseParkingCar
{

    public override int Score
    {
        get
        {
            return 2;
        }
    }
}

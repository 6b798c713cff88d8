/*
 * A parked car scoring 3; its level and type come from BaseParkingCar.
 */
using UnityEngine;

public class ParkingCar3 : BaseParkingCar
{
    public override int Score
    {
        get
        {
            return 3;
        }
    }
}

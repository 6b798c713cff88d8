/*
 * A parked car scoring 4; its level and type come from BaseParkingCar.
 */
using UnityEngine;

public class ParkingCar4 : BaseParkingCar
{
    public override int Score
    {
        get
        {
            return 4;
        }
    }
}

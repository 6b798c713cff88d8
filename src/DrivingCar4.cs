/*
 * A driving car scoring 4; movement and pooling come from BaseDrivingCar.
 */
using UnityEngine;

public class DrivingCar4 : BaseDrivingCar
{
    public override int Score
    {
        get
        {
            return 4;
        }
    }
}

/*
 * Spawns cars from the object pool at this transform. While fewer than 60 cars are active, it
 * fires every 4 seconds of accumulated time, placing a pooled car here facing the same way and
 * giving it a fresh Car component.
 */
using UnityEngine;

public class CreateCar : MonoBehaviour {
    private int CarNumber;
    public float _Time;
    // Use this for initialization
    void Start () {
		
	}
	
    // Update is called once per frame
    void Update () {
        // The active count is the pool's total minus the cars waiting in the list.
        CarNumber = ObjectPool.CarAmount - ObjectPool.Instance.gameObject_list.Count;//实际个数
        if (CarNumber < 60)
		{
            _Time += Time.deltaTime;
            if(_Time>4)
            {
                _Time = 0;
                CreatCar();
            }
		}
	}
    public void CreatCar() 
    {
        // With an empty pool nothing spawns, and the timer has already been reset, so the next try
        // comes 4 seconds later.
        if (ObjectPool.Instance.gameObject_list.Count<= 0)
        {
            return;
        }
        GameObject car = ObjectPool.Instance.PopGameObject();
        car.SetActive(true);
        car.transform.position = this.transform.position;
        car.transform.forward = this.transform.forward;
        Car c = car.AddComponent<Car>();
        c.AngleView = 20;//小车视野时
        c.Speed = 8;//小车速度
    }
}

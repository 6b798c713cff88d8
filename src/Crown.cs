using UnityEngine;

//皇冠旋转操作
public class Crown : MonoBehaviour {

    float Speed = 200;
 
    // Update is called once per frame
    void LateUpdate () {
        // Spins at 200°/s. y then swings between 3 and 4 over two seconds.
        transform.Rotate(Vector3.forward * Speed * Time.deltaTime);
        //上下移动
        this.transform.position = new Vector3(this.transform.position.x, 3 + Mathf.PingPong(Time.time, 1), this.transform.position.z);
    }
}

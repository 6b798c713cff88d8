/*
 * Logs Fibonacci term 4 (3) and the sum of terms 0 through 4 (7) at Start.
 */
using UnityEngine;

public class TEST : MonoBehaviour
{
    /*
     * 算法-fibonacci。
     * 公式：前两个数相加等于后一个数。
     * 0 1 1 2 3 5 8 13 21 34...
     * 所需条件：根据参数返回结果。
     * 传入n为0则返回0，传入1则返回1.其余情况则循环计算返回值。
     * 同时设置临时的数组存放先前的结果。
     */
    // Use this for initialization
    void Start ()
    {
        Debug.Log("第4项的值为："+GetNValue(4));
        Debug.Log("前4项的和为：" + Sum(4));
    }
	
    // Update is called once per frame
    void Update () {
		
    }

    public int GetNValue(int n)
    {
        // Terms up to n are filled into a fresh 21-slot array, so n can range only from 0 to 20; a
        // negative n skips the loop and returns 0.
        int[] arr = new int[21];

        int result = 0;
        
        arr[0] = 0;
        arr[1] = 1;

        if (n == 0)
        {
            return arr[0];
        }
        if (n == 1)
        {
            return arr[1];
        }

        for (int i = 0; i <= n; i++)
        {
            if (i > 1)
            {
                arr[i] = arr[i - 1] + arr[i - 2];
            }

            result = arr[i];
        }

        return result;
    }

    public int Sum(int n)
    {
        var sum = 0;
        // Each term is recomputed from scratch; for n 4 this adds 0, 1, 1, 2 and 3 to give 7.
        for (var i = 0; i <= n; i++)
        {
            sum += GetNValue(i);
        }
        return sum;
    }
}

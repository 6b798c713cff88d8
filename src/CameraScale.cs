/*
 * Scales the camera's field of view against a 720x1280 design size, widening it on screens taller
 * than that ratio and leaving it unchanged otherwise.
 */
using System;
using UnityEngine;

/// <summary>
/// 根据分辨率的不同调整摄像机的视野
/// </summary>
public class CameraScale : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        int initWidth=720;//开发时设计的宽高
        int initHeight=1280;
        int adaptWidth;//适应后的width
        if (Convert.ToSingle(Screen.height) / Screen.width > Convert.ToSingle(initHeight) / initWidth)
        {//判断是否是宽屏,按照宽度适应
            // Example: a 1080x2340 screen has ratio 2.17, above 1.78, so adaptWidth =
            // 720/1080*2340 = 1560 and the FOV is multiplied by 1560/1280, about 1.22.
            adaptWidth = Mathf.RoundToInt(Convert.ToSingle(initWidth) / Screen.width * Screen.height);
        }
        else
        {//按照宽度适应
            adaptWidth = initHeight;
        }

        Camera cam = GetComponent<Camera>();
        cam.fieldOfView *= Convert.ToSingle(adaptWidth) / initHeight;//根据一个已知大小，然后与自己设备的比值进行缩放

    }
}

/*
 * Keeps this camera at the offset (x, y, z) from the followed object every frame and, when the
 * parent's GamePlayerRole raises UpLevelHandle, tweens the x and y offsets outward over one second
 * so the view widens with level. It also drives an optional CameraRayCast on the same object: it
 * starts it once, updates it each frame and resets its direction after a level-up.
 */
using DG.Tweening;
using UnityEngine;

public class CameraFollowing : MonoBehaviour
{

    public GameObject game;
    public GameObject Player;
    Vector3 OriginaPosition;
    // 摄像机偏移量
    [Tooltip("摄像机偏移")]
    public float x = 10, y = 10, z = 10;
    CameraRayCast cameraRayCast;
    void Start()
    {
        this.transform.LookAt(game.transform);
        // The followed object must have a parent carrying GamePlayerRole; otherwise GetComponent
        // returns null and subscribing throws.
        game.transform.parent.GetComponent<GamePlayerRole>().UpLevelHandle += delegate { UpLevel(); };
        gameObject.transform.position = game.transform.position + new Vector3(x, y, z);
        cameraRayCast = GetComponent<CameraRayCast>();
        if (cameraRayCast != null)
        {
            cameraRayCast.OnStart();
        }
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = game.transform.position + new Vector3(x, y, z);
        if (cameraRayCast != null)
        {
            cameraRayCast.OnUpdate();
        }
    }
    /// <summary>
    /// 角色升级处理
    /// </summary>
    void UpLevel()
    {
        gameObject.transform.LookAt(game.transform);
        // Example: CurLevel 2 gives levelScale 1 + 1.6 = 2.6, so x and y tween toward 26; z keeps
        // its value.
        float levelScale = 1 + Player.GetComponent<GamePlayerRole>().CurLevel * 0.8f;
        float finalx = levelScale * 10;
        float finaly = levelScale * 10;
        DOTween.To(() => x, (float value) => { x = value; }, finalx, 1.0f);
        DOTween.To(() => y, (float value) => { y = value; }, finaly, 1.0f);
        gameObject.transform.LookAt(game.transform);
        if (cameraRayCast != null)
        {
            cameraRayCast.RestDir();
        }
    }
}

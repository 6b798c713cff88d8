/*
 * Drag-to-move control. While InputValidity is true and the button or touch is held, Update
 * records the player's position, turns the drag offset since the press into a unit direction and
 * moves the player; release clears the start point. LateUpdate asks LimtWall which walls the
 * player's rect touches and undoes the x and/or z part of a step heading into a touched wall.
 */
using UnityEngine;
using UnityEngine.UI;
public class InputEvent : MonoBehaviour
{
    private string PlayerName;
    private Vector3 FirstPosition;//点击屏幕的第一个点的位置
    public GameObject player;
    public float PlayerSpeed;
    public static InputEvent Instance;
    public bool InputValidity;//输入有效性
    private GamePlayerRole playerRole;
    private Vector3 dir;
    Vector3 lastPos;
    private void Awake()
    {
        Instance = this;
        playerRole = player.GetComponent<GamePlayerRole>();
    }
    void Update()
    {
        if (!InputValidity)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            // Recorded before moving, so LateUpdate can restore the pre-move x or z.
            lastPos = player.transform.position;
            //1.获取摇杆方向

            dir = GetDir();
            //2.玩家移动
            player.transform.Translate(dir * PlayerSpeed * Time.deltaTime);
        }
        if (Input.GetMouseButtonUp(0))
        {
            FirstPosition = Vector3.zero;
        }
    }
    private void LateUpdate()
    {
        // Bits 0 and 1 block movement toward negative and positive x, and bits 2 and 3 block
        // negative and positive z.
        var flag = LimtWall.CheckInWall(playerRole.GetFbxRect);
        print("flag:" + flag);
        if (flag == 0)
        {
            return;
        }

        bool isHorizontalLimit = false;
        //检查水平限制
        if (((flag & (1 << 0)) != 0 && dir.x < 0) || ((flag & (1 << 1)) != 0 && dir.x > 0))
        {
            //撞到了左右墙
            isHorizontalLimit = true;
        }
        //检查垂直限制
        if (((flag & (1 << 2)) != 0 && dir.z < 0) || ((flag & (1 << 3)) != 0 && dir.z > 0))
        {
            if (isHorizontalLimit)
            {
                player.transform.position = new Vector3(lastPos.x, player.transform.position.y, lastPos.z);
            }
            else
            {
                player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, lastPos.z);
            }
        }
        else if (isHorizontalLimit)
        {
            player.transform.position = new Vector3(lastPos.x, player.transform.position.y, player.transform.position.z);
        }
    }
    public Vector3 GetDir()
    {
        //1.获取手指滑动的方向
        if (FirstPosition == Vector3.zero)
        {
            FirstPosition = Input.mousePosition;
        }
        Vector3 nextPosition = Input.mousePosition;
        Vector3 dir = nextPosition - FirstPosition;
        // Example: dragging right by (100,0) maps to (0,0,-100), which negated and normalized is
        // (0,0,1); dragging up (0,100) becomes (-1,0,0).
        Vector3 ForwardDir = new Vector3(dir.y, 0, -dir.x);
        ForwardDir = -ForwardDir;//滑动方向与鼠标方向刚好相反
        return ForwardDir.normalized;
    }
}

/*
 * Holds shared data for one animal's IAIState machine. Start gathers the NPCFSM, NavMeshAgent and
 * GamePlayerRole, builds the movement settings and enters patrol. After that, the Patrol, Eat,
 * CatchUp and Flee instances read and write the fields here every frame. OtherPlayer is filled
 * from the game model while it is empty and the animal is at level 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using System.Linq;

public class AIController : MonoBehaviour
{
    /// <summary>
    /// 状态机
    /// </summary>
    [HideInInspector]
    public NPCFSM fsm;
    /// <summary>
    /// 导航器
    /// </summary>
    [HideInInspector]
    public NavMeshAgent navMeshAgent;

    [HideInInspector]
    public GamePlayerRole m_gamePlayerRole;//当前动物对象

    public NPC m_npc;//NPC配置

    public IO npcIO = IO.Low;//此NPC的智商

    /// <summary>
    /// 进食目的地
    /// </summary>
    [HideInInspector]
    public Vector3 TargetPosition = Vector3.zero;//判断是否被设置目的地 
    /// <summary>
    /// 上一个进食坐标
    /// </summary>
    [HideInInspector]
    public Vector3 LastDontEatPosition;


    /// <summary>
    /// 判断进食距离
    /// </summary>
    [Space(20)]
    public float EatDistance = 1f;
    /// <summary>
    /// 随机巡逻目的地的刷新时间
    /// </summary>
    public float PratoRandomVectorTimer = 3f;
    /// <summary>
    /// 食物的列表
    /// </summary>
    [HideInInspector]
    public List<Vector3> FoodPosiotionList;
    /// <summary>
    /// 周围的其他玩家
    /// </summary>
    [Space(30)]
    public List<GamePlayerRole> OtherPlayer;

    #region 状态机 巡逻状态方式1
    [HideInInspector]

    public IAIState patrol = new Patrol();//巡逻
    [HideInInspector]
    public IAIState eat = new Eat();//进食
    [HideInInspector]
    public IAIState catchUp = new CatchUp();//追赶
    [HideInInspector]
    public IAIState flee = new Flee();//逃跑

    #endregion

    void Start()
    {
        fsm = GetComponent<NPCFSM>();//状态机
        navMeshAgent = GetComponent<NavMeshAgent>();//导航
        m_gamePlayerRole = GetComponent<GamePlayerRole>();//动物属性
        // Constructor order gives speed 10, random rate 20, stay times 5 and 2, warning distance
        // 10, die distance 0.5, die timer 4, and 2 seconds each for chasing and fleeing.
        m_npc = new NPC(10, 20, 5, 2, 10, 0.5f, 4, 2, 2);//NPC配置
        // Set again before the first ChangeState, which passes ac to every state hook.
        fsm.ac = this;
        fsm.ChangeState(patrol);//设置初始状态
    }

    private void Update()
    {
        // Rebuilt only while the list is empty and the level is exactly 2: all NPCs plus the
        // player, minus this animal.
        if (m_gamePlayerRole.CurLevel == 2 && OtherPlayer.Count == 0)
        {
            OtherPlayer = GameControl.Instance.model.NPC.ToList();
            OtherPlayer.Add(GameControl.Instance.model.Player);
            OtherPlayer.Remove(m_gamePlayerRole);
        }
    }
}

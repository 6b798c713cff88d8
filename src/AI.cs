/*
 * Drives one animal's AI with the singleton AIState states. Start lists the rivals and enters
 * patrol. Update runs the current state every frame and re-arms the seek and flee flags. Once per
 * second the AIMonitoring coroutine finds the nearest live rival, compares levels and squared
 * distances against the range fields, and switches states through FSM. The states read
 * MinDistanceTransform and write SeekTime and FeelTime, and the coroutine compares those times
 * against RandCD to end a chase or a flight.
 */
using BehaviorDesigner.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour
{
    public FSM fSM;

    public int Level = 0;//AI的等级
    public int Speed;//移动的速度
    public float ViewDistance;//视野范围
    public float FellDistance;//逃跑范围
    public float SeekDistance;//追踪范围
    public float DeathDistance;//死亡距离范围
    public BehaviorTree behaviorTree; //获取行为树
    public List<Transform> ATtransforms;//存放所有玩家或者NPC的Transform
    public int MinDistanceAIFlog;//最近距离的标记
    /// <summary>
    /// Holds a squared distance, so it is compared against squared ranges such as ViewDistance *
    /// ViewDistance.
    /// </summary>
    public float MinDistanceAIDate = float.MaxValue;//最近距离
    public Transform MinDistanceTransform;//最近距离的玩家或者NPC
    public Transform MinDistanceFood = null;//最近距离的食物
    private float MinDistanceFoodDate = float.MaxValue;//记录最近距离食物的长度
    public bool IsDeath;//是否死亡状态（GamePlayerRole.IsDeath）
    /// <summary>
    /// Gates both entering KillEnmyState and chasing inside it; KillEnmyState.ExitState clears it
    /// and Update sets it again after the timer.
    /// </summary>
    public bool IsSeek;//是否追踪过一次
    /// <summary>
    /// Gates both entering RunAwayState and moving inside it; RunAwayState.ExitState clears it and
    /// Update sets it again after the timer.
    /// </summary>
    public bool IsFeel;//是否逃跑过一次
    /// <summary>
    /// Counted down by one per AIMonitoring tick while this AI is dead; at 0 or below it is set
    /// back to 5 and the AI returns to patrol.
    /// </summary>
    public float DeathTime;//死亡时间（假死亡状态）

    /// <summary>
    /// 检查时间
    /// </summary>
    public float ResetTime;

    /// <summary>
    /// 追踪时间
    /// </summary>

    public float SeekTime;

    /// <summary>
    /// 逃跑时间
    /// </summary>
    public float FeelTime;

    /// <summary>
    /// 判断玩家的状态转变CD
    /// </summary>
    public float RandCD;//追踪/XX追踪完之后进行正常活动，活动的CD时间触发


    /// <summary>
    /// The rival list is built once here, without this AI, so NPCs added later are never considered;
    /// the player is always the last entry.
    /// </summary>
    public void Start()
    {
        ATtransforms = new List<Transform>();
        for (int i = 0; i < GameControl.Instance.model.NPC.Count;i++)
        {
            // Compares components, so only this object's own GamePlayerRole is left out of the
            // rivals.
            if (GameControl.Instance.model.NPC[i] != GetComponent<GamePlayerRole>())
            ATtransforms.Add(GameControl.Instance.model.NPC[i].transform);
        }
        ATtransforms.Add(GameControl.Instance.model.Player.transform);

        #region fsm状态机
        fSM = new FSM(PatrolState.Instance,RunAwayState.Instance,this);//ai的状态机,初始状态设置为巡逻状态
        // FsmEnter must follow construction so PatrolState.EnterState runs for the starting state;
        // the coroutine starts after fSM exists because it calls ChangeFsm.
        fSM.FsmEnter();
        #endregion

        StartCoroutine(AIMonitoring());//开始AI心跳的协程
    }

    public void Update()
    {

        if (fSM.CurState != null)//状态机刷新
        {
            fSM.FsmExecute();
        }

        #region 判断追踪和逃跑是否进入状态
        if (!IsSeek)
        {      
            // ResetTime is shared by both flags. While both are false it gains two frame deltas
            // per frame, so IsSeek turns true after about 3.5 seconds. The timer then restarts at
            // 0, and IsFeel needs roughly another 7 seconds.
            ResetTime += Time.deltaTime;//计时器
            if (ResetTime >= 7.0f)
            {
                ResetTime = 0;
                IsSeek = true;//状态的改变
            }
        }
        if (!IsFeel)
        {
            ResetTime += Time.deltaTime;
            if (ResetTime >= 7f)
            {
                ResetTime = 0;
                IsFeel = true;//状态改变
            }
        }
        #endregion
    }
    //距离的平方（避免开方）
    private float GetSquareDistance(Vector3 a, Vector3 b)
    {
        // With (0,0,0) and (3,4,0) this returns 25 rather than 5, which avoids a square root in
        // the once-per-second scans.
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z);
    }

    /// <summary>
    /// 游戏的心跳
    /// --根据玩家与AI的距离关系进行判断状态
    /// </summary>
    /// <returns></returns>
    public IEnumerator AIMonitoring()
    {
        while (true)
        {
            // Decisions are made once per second, while the states act every frame.
            yield return new WaitForSeconds(1f);//每秒
            // The int overload excludes the upper bound, so RandCD is a whole number from 2 to 7.
            RandCD = Random.Range(2,8);//追踪/XX追踪完之后进行正常活动，活动的CD时间触发

            // MinDistanceAIDate is reset before the scan, so the nearest live rival wins; if every
            // rival is dead, the old index is kept.
            MinDistanceAIDate = float.MaxValue;
            for (int i = 0; i < ATtransforms.Count;i++)
            {
                // The strict > keeps the earlier index when two live rivals are equally near.
                if (!ATtransforms[i].GetComponent<GamePlayerRole>().IsDeath && MinDistanceAIDate > GetSquareDistance(transform.position, ATtransforms[i].position))
                {
                    MinDistanceAIDate = GetSquareDistance(transform.position, ATtransforms[i].position);//获取最近距离的玩家或AI
                    MinDistanceAIFlog = i;//获取最近距离的玩家或AI标记
                }
            }

            #region 计算最近距离

            // Recomputed from the chosen index so the stored distance follows the target even when
            // every rival is dead.
            MinDistanceAIDate = GetSquareDistance(transform.position, ATtransforms[MinDistanceAIFlog].position);
            MinDistanceTransform = ATtransforms[MinDistanceAIFlog];
            #endregion

            // Own level and death flag are refreshed on each tick before the comparisons below use
            // them.
            Level = GetComponent<GamePlayerRole>().CurLevel;//ai自身的等级
            IsDeath = GetComponent<GamePlayerRole>().IsDeath;//AI自身死亡状态

            // Branch order sets priority: a dead target first, then own death, then the chase and
            // flee timeouts, and only then the range checks.
            if (MinDistanceTransform.GetComponent<GamePlayerRole>().IsDeath)
            {
                fSM.ChangeFsm(PatrolState.Instance);
            }
            else
            if (IsDeath)  //当AI假死亡（IsDeath = true)
            {
                Debug.Log(DeathTime);
                // Starting at 5, DeathTime reaches 0 on the fifth one-second tick, is set back to
                // 5, and patrol resumes.
                DeathTime--;
                if (DeathTime <= 0)
                {
                    DeathTime = 5;
                    if (fSM.CurState != PatrolState.Instance)
                    {
                        fSM.ChangeFsm(PatrolState.Instance);
                    }
                }
                    
            }
            else if (fSM.CurState == KillEnmyState.Instance && SeekTime > RandCD)//如果是AI追踪玩家的状态， 时间大于CD时间块， 变为巡逻状态（继续食物）
            {
                // SeekTime grows in KillEnmyState.ExecuteState; with RandCD 4, a chase lasting
                // more than 4 seconds ends here.
                fSM.ChangeFsm(PatrolState.Instance);
            }
            else if(fSM.CurState == RunAwayState.Instance && FeelTime > RandCD)//如果是AI逃跑的状态， 时间大于CD时间块， 变为巡逻状态（继续食物）
            {
                // FeelTime is advanced by RunAwayState.ExecuteState, so a flight ends once it
                // exceeds this tick's RandCD.
                fSM.ChangeFsm(PatrolState.Instance);
            }
            //和最近距离的怪物进行判断，查看是否处在自己范围内
            //如果存在在自己范围内，查看是否和自己为同等级或者小于自己，存在则优先度判断为食物
            //如果存在比自己强大的，则进行逃跑，改 fsm状态为 RunAway ：如果距离比设定逃跑范围还要远，则改 fsm状态为Patrol
            else if (MinDistanceAIDate < ViewDistance * ViewDistance && !IsDeath  && !ATtransforms[MinDistanceAIFlog].gameObject.GetComponent<GamePlayerRole>().IsDeath)
            {    
                // For a higher-level rival these checks run one after another, so one tick can
                // change state twice. With FellDistance 6 and DeathDistance 2, a rival 1 unit away
                // gives squared distance 1: the AI enters RunAwayState if IsFeel is set, then
                // DeathState.
                if (ATtransforms[MinDistanceAIFlog].gameObject.GetComponent<GamePlayerRole>().CurLevel > Level && !ATtransforms[MinDistanceAIFlog].gameObject.GetComponent<GamePlayerRole>().IsDeath)
                {
                    if (IsFeel && MinDistanceAIDate < FellDistance * FellDistance && fSM.CurState != RunAwayState.Instance)//小于逃跑距离
                    {
                        fSM.ChangeFsm(RunAwayState.Instance);
                    }
                        
                    // Strictly greater, so a rival at exactly FellDistance triggers neither this
                    // check nor the flee check.
                    if (MinDistanceAIDate > FellDistance * FellDistance &&  fSM.CurState != PatrolState.Instance)//大于逃跑距离
                      
                        fSM.ChangeFsm(PatrolState.Instance);
 
                    
                    if (MinDistanceAIDate < DeathDistance * DeathDistance && fSM.CurState != DeathState.Instance)//小于死亡距离
                    {
                        fSM.ChangeFsm(DeathState.Instance);
                    }
                }
                
                // Lower-level rivals are chased once IsSeek is set and they are inside
                // SeekDistance; a rival of equal level matches neither branch and changes nothing.
                if (ATtransforms[MinDistanceAIFlog].GetComponent<GamePlayerRole>().CurLevel < Level && !ATtransforms[MinDistanceAIFlog].gameObject.GetComponent<GamePlayerRole>().IsDeath)
                {
                    if (IsSeek && MinDistanceAIDate < SeekDistance * SeekDistance && fSM.CurState != KillEnmyState.Instance)
                    {
                        if(ATtransforms[MinDistanceAIFlog].GetComponent<GamePlayerRole>().gameObject.tag == "Player")
                        {
                        }
                        fSM.ChangeFsm(KillEnmyState.Instance);//追踪
                    }
                    
                    
                    
                    //小于死亡距离改变为巡逻状态（去寻找食物了）
                    if (MinDistanceAIDate < DeathDistance * DeathDistance && fSM.CurState != PatrolState.Instance)
                    {
                        // Assigning CurState directly skips ExitState and EnterState, unlike
                        // ChangeFsm.
                        fSM.CurState = PatrolState.Instance;
                    }
                }
            }
            else if (MinDistanceAIDate > ViewDistance * ViewDistance && !IsDeath && fSM.CurState != PatrolState.Instance)
            {
                // Beyond view range the state is reset to patrol the same direct way, without the
                // exit and enter hooks.
                fSM.CurState = PatrolState.Instance;
            }
        }
    }
}

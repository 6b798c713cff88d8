/*
 * Keeps score, level and size for one hole, either the player or an NPC. Each Update turns every
 * food in FoodList into points through FoodLevel, clears the list, then lets the hole swallow
 * lower-level holes whose centre lies inside it. Points go to both Score and Exp. When Exp passes
 * ConfigureInfo's threshold the level rises, which rescales FBX, sets the speed and raises
 * UpLevelHandle and the LevelUP event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// 洞（玩家或NPC）：吞噬食物得分升级，吞噬等级比自己低的角色
/// </summary>
public class GamePlayerRole : RoleBase
{
    public PlayerType playerType = PlayerType.Normal;
    public int CurLevel = 1;
    public bool IsDeath;
    public string Name;
    public int Score;//积分
    public int Exp;//当前等级的经验
    public int KillNumber;//击杀数
    /// <summary>
    /// 物体在洞上方时所在的层
    /// </summary>
    public int HoleColliderLayer;
    /// <summary>
    /// 洞的模型，随等级缩放
    /// </summary>
    public Transform FBX;
    public MeshRenderer PlayerSkin;
    public Effect_Cricular cricular;
    public FlyTo flyTo;
    /// <summary>
    /// 掉进洞里的食物（FallTrigger 添加），每帧结算后清空
    /// </summary>
    public List<Phagocytic> FoodList = new List<Phagocytic>();
    /// <summary>
    /// 升级事件
    /// </summary>
    public Action UpLevelHandle;

    /// <summary>
    /// 洞在地面上的范围（x,z）
    /// </summary>
    public Rect GetFbxRect
    {
        get
        {
            // A square in x,z centred on FBX with side lossyScale.x; FBX at (10,0,4) with scale 2
            // gives Rect(9,3,2,2).
            float size = FBX.lossyScale.x;
            return new Rect(FBX.position.x - size / 2, FBX.position.z - size / 2, size, size);
        }
    }

    private bool IsPlayer
    {
        get
        {
            // Compares by reference, so GameControl.Instance.model must already be set.
            return GameControl.Instance.model.Player == this;
        }
    }

    private void Start()
    {
        SetLevelValue();
    }

    private void Update()
    {
        for (int i = 0; i < FoodList.Count; i++)
        {
            AddScore(FoodLevel.GetObjectLevel(FoodList[i].gameObject));
        }
        // Cleared so that each food is counted only once.
        FoodList.Clear();
        // Eating runs after the food so that points gained this frame already count toward the
        // level used in the check.
        EatRole();
    }

    /// <summary>
    /// 更换皮肤颜色
    /// </summary>
    public void ChangesSkin(Color color)
    {
        PlayerSkin.material.color = color;
        if (cricular != null)
        {
            cricular.SetColor(color);
        }
    }

    /// <summary>
    /// 加分、加经验，经验满则升级
    /// </summary>
    private void AddScore(int score)
    {
        Score += score;
        Exp += score;
        if (IsPlayer)
        {
            flyTo.NewHud(score);
            if (GameControl.Instance.model.gameType == GameType.SingleModel)
            {
                GameControl.Instance.view.progressUI.singleScoreUI.SetScoreSlider(Score);
            }
            if (Score > GameManager.Instance.HighestScore)
            {
                GameManager.Instance.HighestScore = Score;
            }
        }
        // A loop, so one large gain can pass several levels: with thresholds of 10 and then 20,
        // Exp 35 at level 1 becomes 25 at level 2 and then 5 at level 3.
        while (Exp >= ConfigureInfo.GetInstance().GetCurrentUpLevelExp(CurLevel))
        {
            Exp -= ConfigureInfo.GetInstance().GetCurrentUpLevelExp(CurLevel);
            UpLevel();
        }
        if (cricular != null)
        {
            // The ring shows the fraction of the current level's threshold reached; Exp 5 of 20
            // gives 0.25.
            cricular.Progress = (float)Exp / ConfigureInfo.GetInstance().GetCurrentUpLevelExp(CurLevel);
            cricular.SetColor(PlayerSkin.material.color);
        }
    }

    private void UpLevel()
    {
        CurLevel++;
        SetLevelValue();
        if (UpLevelHandle != null)
        {
            UpLevelHandle();
        }
        Singleton<EventDispatcher>.Instance.Dispatch(EventKey.LevelUP, this);
    }

    /// <summary>
    /// 按等级设置大小和速度
    /// </summary>
    private void SetLevelValue()
    {
        FBX.localScale = Vector3.one * ConfigureInfo.GetInstance().GetCurrentScale(CurLevel);
        float speed = ConfigureInfo.GetInstance().GetCurrentSpeed(CurLevel);
        // Only NPCs get a NavMeshAgent in Scene, so the player's speed goes to InputEvent instead.
        if (IsPlayer)
        {
            InputEvent.Instance.PlayerSpeed = speed;
        }
        else
        {
            GetComponent<NavMeshAgent>().speed = speed;
        }
    }

    /// <summary>
    /// 吞噬洞内等级比自己低的角色
    /// </summary>
    private void EatRole()
    {
        GameModel model = GameControl.Instance.model;
        // A dead hole, or any game state other than Playing, eats nothing.
        if (IsDeath || AppManager.GameState != AppConst.GameState.Playing)
        {
            return;
        }
        // Iterates over a new list of the NPCs plus the player, so victims marked dead here do not
        // disturb the loop.
        foreach (GamePlayerRole role in model.NPC.Concat(new[] { model.Player }).ToList())
        {
            Vector3 distance = role.FBX.position - FBX.position;
            distance.y = 0;
            // Skips itself, dead or inactive holes, holes of equal or higher level, and any hole
            // whose FBX centre is horizontally farther than half this hole's scale; a scale of 4
            // reaches 2 units.
            if (role == this || role.IsDeath || !role.gameObject.activeInHierarchy || role.CurLevel >= CurLevel || distance.magnitude > FBX.lossyScale.x / 2)
            {
                continue;
            }
            role.IsDeath = true;
            KillNumber++;
            // The killer gains a kill and the score for the victim's level, which can in turn
            // level it up.
            AddScore(ConfigureInfo.GetInstance().GetCurrentScore(role.CurLevel));
            if (role == model.Player)
            {
                // The player's death records the killer's name for the end screen; an NPC's death
                // is dispatched as an NPCDeath event instead.
                StaticManager.NameOfKillPlayer = Name;
            }
            else
            {
                Singleton<EventDispatcher>.Instance.Dispatch(EventType.NPCDeath, role);
            }
        }
    }
}

/*
 * Holds the match's player, its NPCs, extra NPCs used only in EatChicken mode and a pool of names.
 * Awake subscribes to EatChickenModeStart and NPCDeath through EventDispatcher, deactivates every
 * NPC and loads the names from ConfFile/PlayerName; OnDestroy unsubscribes. On an NPC death it
 * respawns that NPC after 4 seconds in TimeModel or deactivates it otherwise, and lowers the live
 * count. It dispatches GetNPCAmout after each death and GameState true when an EatChicken match
 * reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
public delegate void UpdateDataEventHandle();
/// <summary>
/// 游戏的数据类
/// </summary>
public class GameModel : MonoBehaviour
{
    public GameType gameType;
    public GamePlayerRole Player;
    public List<GamePlayerRole> NPC;
    public List<GamePlayerRole> EKModelAddNPC;
    public RoleBase monster;//灾难（怪物）

    public List<string> names;//名称列表
    /// <summary>
    /// Starts at 19 and drops on every death in every mode, TimeModel respawns included.
    /// </summary>
    int LiveNPCAmout = 19;//NPC 数量
    public event UpdateDataEventHandle UpdateDataEvent;
    /// <summary>
    /// 激活所有NPC
    /// </summary>
    public void ShowAllNPC()
    {
        foreach (GamePlayerRole player  in NPC)
        {
            player.Show();
        }
    }
    /// <summary>
    /// 隐藏所有NPC
    /// </summary>
    public void HideAllNPC()
    {
        foreach (GamePlayerRole player in NPC)
        {
            player.Hide();
        }
    }
    #region Unit function
    private void Awake()
    {
        //监听吃鸡模式开始事件（用于激活后续增加的玩家）
        //监听NPC死亡事件（模式不同，处理不同）
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.EatChickenModeStart, OnEatChickStart);
        Singleton<EventDispatcher>.Instance.AddEventListener(EventType.NPCDeath, OnNPCDeath);
        //初始隐藏所有NPC
        for (int i = 0; i < NPC.Count; i++)
        {
            NPC[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < EKModelAddNPC.Count; i++)
        {
            EKModelAddNPC[i].gameObject.SetActive(false);
        }

        //从json文件中读取名称列表
        InitNames();
    }
    //NPC死亡事件
    private void OnNPCDeath(object obj)
    {
        GamePlayerRole gamePlayerRole = obj as GamePlayerRole;
        for (int i = 0; i < NPC.Count; i++)
        {
            // This is a reference comparison: an argument that is not a GamePlayerRole becomes
            // null through the as-cast.
            if (gamePlayerRole == NPC[i])
            {
                if (GameControl.Instance.model.gameType == GameType.TimeModel)
                {
                    StartCoroutine(NPCLive(NPC[i].gameObject));
                }
                else
                {
                    NPC[i].gameObject.SetActive(false);
                }
                LiveNPCAmout--;
                // Checks for exactly zero, which in EatChicken mode happens after 19 recorded
                // deaths.
                if (LiveNPCAmout == 0 && GameControl.Instance.model.gameType == GameType.EatChickenModel)
                {
                    Singleton<EventDispatcher>.Instance.Dispatch(EventType.GameState, true);
                }
                Singleton<EventDispatcher>.Instance.Dispatch(EventType.GetNPCAmout, LiveNPCAmout);
            }

        }
    }
    IEnumerator NPCLive(GameObject obj)
    {
        obj.gameObject.SetActive(false);
        yield return new WaitForSeconds(4);
        // The respawn point is shifted by up to 30 units horizontally, because y is zeroed so the
        // NPC stays at its height.
        Vector3 direction = Random.insideUnitSphere * 30;
        direction.y = 0; 
        obj.transform.position += direction;
        obj.gameObject.SetActive(true);
        // IsDeath is cleared only after reactivation, so the NPC counts as dead for the whole
        // 4-second wait.
        obj.GetComponent<GamePlayerRole>().IsDeath = false;
    }
    //吃鸡模式开始事件
    private void OnEatChickStart(object obj)
    {
        for (int i = 0; i < EKModelAddNPC.Count; i++) 
        {
            EKModelAddNPC[i].gameObject.SetActive(true);
            // The extras join NPC, so later death handling and Show/HideAllNPC include them;
            // receiving the event again would add them a second time.
            NPC.Add(EKModelAddNPC[i]);
        }
    }
    //从json文件中获取名称
    private void InitNames()
    {
        TextAsset jsonString = Resources.Load("ConfFile/PlayerName") as TextAsset;
        Root root = JsonUtility.FromJson<Root>(jsonString.text);
        names = root.names.ToList();
    }
    //获取新名称
    public string GetName()
    {
        // Each name is handed out once and then removed, so the list must not be empty when this
        // is called.
        int index = Random.Range(0, names.Count);
        string retName = names[index];
        names.Remove(retName);
        return retName;
    }
    private void OnDestroy()
    {
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventType.EatChickenModeStart, OnEatChickStart);
        Singleton<EventDispatcher>.Instance.RemoveEventListener(EventType.NPCDeath, OnNPCDeath);
    }
    #endregion
}

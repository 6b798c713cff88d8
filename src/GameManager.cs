/*
 * Persistent manager that stores the skin flag, the player name and the highest score in
 * PlayerPrefs. It also boots GameControl and the object pool and pumps GameControl every frame.
 */
using UnityEngine;
/// <summary>
/// 全局游戏管理脚本,管理游戏数据
/// </summary>
public class GameManager : UnitySingleton<GameManager> {
    const string ScoreFlog = "HighestScore";
    const string SkinFlog = "SkinFlog";
    const string PlayerName = "PlayerName";
    /// <summary>
    /// 使用不同皮肤的标识
    /// </summary>
    public int Flog
    {
        get
        {
            // PlayerPrefs.GetInt returns 0 when the key has never been written, so a fresh install
            // reads skin 0.
            return PlayerPrefs.GetInt(SkinFlog);
        }
        set
{
            if(PlayerPrefs.HasKey(SkinFlog)==false)
            {
                PlayerPrefs.SetInt(SkinFlog, 0);
            }
            PlayerPrefs.SetInt(SkinFlog, value);
        }
    }
    public string PlayerSaveName
    {
        get
        {
            if (PlayerPrefs.HasKey(PlayerName) == false)
            {
                // Returns null rather than an empty string when no name has been saved, letting
                // callers tell that apart.
                return null ;
            }
            return PlayerPrefs.GetString(PlayerName);
        }
        set{
            PlayerPrefs.SetString(PlayerName, value);
        }
    }

    /// <summary>
    /// 分数保存
    /// </summary>
    public int HighestScore
    {
        get
        {
            return PlayerPrefs.GetInt(ScoreFlog);
        }
        set
        {
            if (PlayerPrefs.HasKey(ScoreFlog) == false)
            {
                PlayerPrefs.SetInt(ScoreFlog, 0);
            }
            PlayerPrefs.SetInt(ScoreFlog, value);            
        }
    }
    protected override void Awake()
    {
        base.Awake();
        // GameControl goes first because its Init enters the start state, which needs the model
        // and view it finds.
        GameControl.Instance.Init();
        ObjectPool.Instance.Init();
    }
    public void Update()
    {
        GameControl.Instance.Update();
    }
}

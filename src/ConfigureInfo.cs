/*
 * Lazily created singleton that parses the ConfFile/ConfigureInfo text asset from Resources into
 * per-level arrays and answers level lookups. Every getter clamps a level at or beyond its array's
 * length to the last entry. AmoutOfLv is indexed by the level itself, while the other arrays use
 * level minus 1, so they expect levels starting at 1.
 */
using UnityEngine;

/// <summary>
/// 得到一个从json文件中获取数据的对象
/// </summary>
/// 
public class ConfigureInfo
{

    private static ConfigureInfo instance = null;
   
    private ConfigureClass Configure;
    /// <summary>
    /// Each direct construction reloads and reparses the file; GetInstance builds one instance and
    /// then reuses it.
    /// </summary>
    public ConfigureInfo()
    {
        TextAsset jsonString = Resources.Load<TextAsset>("ConfFile/ConfigureInfo");

        Configure = JsonUtility.FromJson<ConfigureClass>(jsonString.text);
    }
    /// <summary>
    /// 得到单例
    /// </summary>
    /// <returns></returns>
    public static ConfigureInfo GetInstance() {
        if (instance == null) {
            instance = new ConfigureInfo();
        }
        return instance;
    }
    /// <summary>
    /// 得到当前等级最大升级经验
    /// </summary>
    /// <param name="CurrentLevel"></param>
    /// <returns></returns>
    public int GetCurrentUpLevelExp(int CurrentLevel)
    {
        // Example with four entries: level 2 reads index 2, and level 4 or higher reads index 3.
        if (CurrentLevel >= Configure.AmoutOfLv.Length) 
        {
            return Configure.AmoutOfLv[Configure.AmoutOfLv.Length - 1];
        }
        return Configure.AmoutOfLv[CurrentLevel];
    }
    /// <summary>
    /// 得到当前等级的模型比例
    /// </summary>
    /// <param name="CurrentLevel"></param>
    /// <returns></returns>
    public float GetCurrentScale(int CurrentLevel)
    {
        if (CurrentLevel >= Configure.ScaleOfLv.Length)
        {
            return Configure.ScaleOfLv[Configure.ScaleOfLv.Length - 1];
        }
        // Example with five entries: level 3 reads index 2, and level 7 clamps to index 4. Level 0
        // would read index -1 and throw.
        return Configure.ScaleOfLv[CurrentLevel - 1];
    }
    /// <summary>
    /// 得到当前等级角色的速度
    /// </summary>
    /// <param name="CurrentLevel"></param>
    /// <returns></returns>
    public float GetCurrentSpeed(int CurrentLevel)
    {
        if (CurrentLevel >= Configure.SpeedOfLv.Length)
        {
            return Configure.SpeedOfLv[Configure.SpeedOfLv.Length - 1];
        }
        return Configure.SpeedOfLv[CurrentLevel-1];
    }
    /// <summary>
    /// 得到当前角色视野大小
    /// </summary>
    /// <param name="CurrentLevel"></param>
    /// <returns></returns>
    public float GetCurrentView(int CurrentLevel)
    {
        if (CurrentLevel >= Configure.ViewOfLv.Length)
        {
            return Configure.ViewOfLv[Configure.ViewOfLv.Length - 1];
        }
        return Configure.ViewOfLv[CurrentLevel-1];
    }
    /// <summary>
    /// 得到当前角色等级物体的分数
    /// </summary>
    /// <param name="CurrentLevel"></param>
    /// <returns></returns>
    public int GetCurrentScore(int CurrentLevel) {
        if (CurrentLevel >= Configure.ScoreOfLv.Length)
        {
            return Configure.ScoreOfLv[Configure.ScoreOfLv.Length - 1];
        }
        return Configure.ScoreOfLv[CurrentLevel-1];
    }
}
/// <summary>
/// 根据个json文件的字段，声明类
/// </summary>
class ConfigureClass
{
    /// <summary>
    /// Field names must match the JSON keys exactly, because JsonUtility fills fields by name.
    /// </summary>
    public int[] AmoutOfLv;
    public float[] SpeedOfLv;
    public int[] ScaleOfLv;
    public int[]  ViewOfLv;
    public int[] ScoreOfLv;
}

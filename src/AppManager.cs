/// <summary>
/// 全局管理：材质、车辆生成与游戏进行状态
/// </summary>
public class AppManager : Singleton<AppManager>
{
    public static MaterialManager MaterialManager;
    public static SpawnManager SpawnManager;
    /// <summary>
    /// CountDownUI, EatRole and the host loop all stop their work when this is not Playing.
    /// </summary>
    public static AppConst.GameState GameState;

    /// <summary>
    /// Forwards to the static MaterialManager field, which must be set before any call.
    /// </summary>
    public UnityEngine.Material GetMaterialByNormal(MatrialType type, string normalName)
    {
        return MaterialManager.GetMaterialByNormal(type, normalName);
    }
}

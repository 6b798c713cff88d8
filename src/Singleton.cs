/// <summary>
/// 普通类单例
/// </summary>
public class Singleton<T> where T : new()
{
    private static T instance;
    public static T Instance
    {
        get
        {
            // Built on first read with T's parameterless constructor, then shared for the life of
            // the process.
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}

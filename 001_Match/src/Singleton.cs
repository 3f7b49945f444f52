/// <summary>
/// Creates T on the first Inst read, then returns that same object every time.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;
    public static T Inst
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}

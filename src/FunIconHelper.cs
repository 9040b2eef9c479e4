/// <summary>
/// The icon sprite of each game function that a level opens, by its function id (the names
/// UnlockFunctionCtrl gives the unlock notices).
/// </summary>
public class FunIconHelper
{
    /// <summary>
    /// A function id of the level-unlock table (the values of UnlockFuncType).
    /// </summary>
    public enum UnlockGameFun : byte
    {
    }

    private static FunIconHelper s_Instance = null;

    public static FunIconHelper Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new FunIconHelper();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Null for a function without an icon.
    /// </summary>
    public string GetFunIconSpriteName(UnlockGameFun fun)
    {
        return UnlockFunctionCtrl.GetFuncName((uint)fun);
    }
}

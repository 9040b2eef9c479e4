namespace LoveDance.Client.Common
{
    /// <summary>
    /// 回调函数定义
    /// </summary>
    public delegate void Callback();
    public delegate T CallbackReturn<T>();
    /// <summary>
    /// The result type comes first and the argument second, the reverse of System.Func's order.
    /// </summary>
    public delegate T CallbackReturn<T, U>(U arg1);
    /// <summary>
    /// These mirror System.Action but are distinct types, so an Action needs wrapping to be passed
    /// as a Callback.
    /// </summary>
    public delegate void Callback<T>(T arg1);
    public delegate void Callback<T, U>(T arg1, U arg2);
    public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
    public delegate void Callback<T, U, V, W>(T arg1, U arg2, V arg3, W arg4);
    public delegate void Callback<T, U, V, W, X>(T arg1, U arg2, V arg3, W arg4, X arg5);
    public delegate void Callback<T, U, V, W, X, Y>(T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6);
}

namespace LoveDance.Client.Common
{
    /// <summary>
    /// A creator of T for factories that keep one creator per kind: CreateInstance&lt;T&gt;.Create.
    /// </summary>
    public static class CreateInstance<T> where T : new()
    {
        public static T Create()
        {
            return new T();
        }
    }
}

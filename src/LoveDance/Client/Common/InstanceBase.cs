namespace LoveDance.Client.Common
{
    /// <summary>
    /// Base of a class with one shared instance, made on first use of Instance.
    /// </summary>
    public class InstanceBase<T> where T : class, new()
    {
        private static T s_Instance;

        public static T Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new T();
                }
                return s_Instance;
            }
        }
    }
}

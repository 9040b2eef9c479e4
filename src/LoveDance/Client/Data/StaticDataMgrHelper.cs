using System.Collections.Generic;

namespace LoveDance.Client.Data
{
    public static class StaticDataMgrHelper
    {
        /// <summary>
        /// The value under the key, or the type's default when the key is absent.
        /// </summary>
        public static V GetValue<K, V>(Dictionary<K, V> dic, K key)
        {
            V value = default(V);
            if (dic != null)
            {
                dic.TryGetValue(key, out value);
            }
            return value;
        }
    }
}

using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// An item that an ItemCache hands out and takes back; OnHideItem runs when the cache takes it
    /// back, before it is hidden.
    /// </summary>
    public class CacheItemBase : MonoBehaviour
    {
        public virtual void OnHideItem()
        {
        }
    }
}

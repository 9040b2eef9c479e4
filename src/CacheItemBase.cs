using UnityEngine;

/// <summary>
/// An item that ItemCache hands out and takes back; it hears OnHideItem when the cache hides it to
/// use it again.
/// </summary>
public class CacheItemBase : MonoBehaviour
{
    /// <summary>
    /// Called when the cache hides the item to use it again.
    /// </summary>
    public virtual void OnHideItem()
    {
    }
}

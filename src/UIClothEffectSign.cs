using UnityEngine;
using LoveDance.Client.Data.Item;

/// <summary>
/// The mark on an item icon telling that the cloth carries an effect.
/// </summary>
public class UIClothEffectSign : MonoBehaviour
{
    public void Show(CItemInfo itemInfo)
    {
        gameObject.SetActive(itemInfo != null && itemInfo.m_nClothEffect != 0);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

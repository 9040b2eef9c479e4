using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

/// <summary>
/// The preview model's dressing: each cloth of the reward goes on with its cloth effect, as the
/// item preview dresses its model (PlayerLoaderHelper).
/// </summary>
public partial class MagicArray_PreviewControl
{
    private IEnumerator ProcDressCloth(List<CItemInfo> itemInfoList)
    {
        if (m_PlayerModel == null || itemInfoList == null)
        {
            yield break;
        }
        foreach (CItemInfo itemInfo in itemInfoList)
        {
            if (itemInfo != null && itemInfo.IsCloth())
            {
                IEnumerator itor = m_PlayerModel.LoadBodyPartAsync(itemInfo.m_nType, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_strAtlas + ".clh", itemInfo.ExcludeItems, false);
                while (itor.MoveNext())
                {
                    yield return null;
                }
                itor = m_PlayerModel.LoadClothEffect(itemInfo.m_nClothEffect, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_ClothColor);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }
    }
}

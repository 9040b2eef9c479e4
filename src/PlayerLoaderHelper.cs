using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using UnityEngine;

/// <summary>
/// Dresses a preview model in the items asked for: builds its body when it has none (else takes
/// earlier preview items off first), puts on each cloth with its cloth effect, then runs the
/// caller's next load. UnLoadPlayer stops that and takes the preview items off again; the model
/// itself stays for the caller's later previews.
/// </summary>
public class PlayerLoaderHelper : MonoBehaviour
{
    private PlayerBase m_Player = null;
    private Coroutine m_LoadCoroutine = null;

    public void RequestPreviewEquip(PlayerBase player, CallbackReturn<IEnumerator> loadOther, CItemInfo[] items)
    {
        StopLoad();
        m_Player = player;
        if (m_Player != null)
        {
            m_LoadCoroutine = StartCoroutine(LoadPreviewEquip(m_Player, loadOther, items));
        }
    }

    public void UnLoadPlayer()
    {
        StopLoad();
        if (m_Player != null)
        {
            m_LoadCoroutine = StartCoroutine(m_Player.RevertBodyAsync());
        }
        m_Player = null;
    }

    private void StopLoad()
    {
        if (m_LoadCoroutine != null)
        {
            StopCoroutine(m_LoadCoroutine);
            m_LoadCoroutine = null;
        }
    }

    private IEnumerator LoadPreviewEquip(PlayerBase player, CallbackReturn<IEnumerator> loadOther, CItemInfo[] items)
    {
        IEnumerator itor = player.BodyCreated ? player.RevertBodyAsync() : player.CreatePhysics();
        while (itor.MoveNext())
        {
            yield return null;
        }

        if (items != null)
        {
            foreach (CItemInfo itemInfo in items)
            {
                if (itemInfo != null && itemInfo.IsCloth())
                {
                    itor = player.LoadBodyPartAsync(itemInfo.m_nType, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_strAtlas + ".clh", itemInfo.ExcludeItems, false);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                    itor = player.LoadClothEffect(itemInfo.m_nClothEffect, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_ClothColor);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
        }

        if (loadOther != null)
        {
            itor = loadOther();
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }
}

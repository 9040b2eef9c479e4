/*
 * Shows a grid of sprite icons for newly unlocked game functions. CreateIcons maps each function
 * ID to a sprite name and fills pooled sprites in order, scaling each one to its sprite.
 * ResetIcons hides every pooled sprite and label and rewinds the indices, so the next CreateIcons
 * reuses them. CreateIcons does not reset by itself, so calling it twice without ResetIcons adds
 * icons after those already shown.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic.Tips;
using System;
using LoveDance.Client.Network.Couple;
using LoveDance.Client.Data.Tips;

public class LevelUp_UnLockIconList : MonoBehaviour
{
    [SerializeField]
    private UISprite m_preSprite;

    [SerializeField]
    private UISimpleGrid m_Grid;

    [SerializeField]
    private UILabel m_txtUnLockFun;
    
    private int m_nSpIndex = 0;
    private int m_nLbIndex = 0;

    private List<UISprite> m_ListIcons = new List<UISprite>();
    private List<UILabel> m_ListLabels = new List<UILabel>();

    public void CreateIcons(List<int> listIcons, string strTitle)
    {
        // An empty list returns before the title is set, so the label keeps its previous text.
        if (listIcons.Count == 0)
        {
            Debug.Log("[Info]List Icons Count == 0");
            return;
        }
        if (m_txtUnLockFun != null)
        {
            m_txtUnLockFun.text = strTitle;
        }

        for (int i = 0; i < listIcons.Count; i++)
        {
            // The ID is cast to byte before the enum cast, so only its low 8 bits choose the
            // function.
            string strSpName = FunIconHelper.Instance.GetFunIconSpriteName((FunIconHelper.UnlockGameFun)(byte)listIcons[i]);
            // IDs with no sprite name are logged and take no slot.
            if (string.IsNullOrEmpty(strSpName))
            {
                Debug.Log("[Info] Fun Icon InfoList No ID = " + listIcons[i]);
                continue;
            }
            UISprite icon = CreateIcon();
            icon.spriteName = strSpName;
            Vector3 spScale = GlobalFunc.SpriteScale(icon.atlas, icon.spriteName);
            icon.cachedTransform.localScale = spScale;
        }
    }

    public void ResetIcons()
    {
        for (int i = 0; i < m_ListIcons.Count; i++)
        {
            m_ListIcons[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < m_ListLabels.Count; i++)
        {
            m_ListLabels[i].text = string.Empty;
            m_ListLabels[i].gameObject.SetActive(false);
        }

        m_nSpIndex = 0;
        m_nLbIndex = 0;
    }

    private UISprite CreateIcon()
    {
        UISprite sp = null;
        // Clones the template only once the pool is used up; otherwise it reuses the next pooled
        // sprite.
        if (m_nSpIndex >= m_ListIcons.Count)
        {
            GameObject go = (GameObject)Instantiate(m_preSprite.gameObject);
            sp = go.GetComponent<UISprite>();
            m_ListIcons.Add(sp);
            m_Grid.AddItemToGrid(go);
        }
        else
        {
            sp = m_ListIcons[m_nSpIndex];
        }

        sp.gameObject.SetActive(true);
        m_nSpIndex++;

        return sp;
    }
}

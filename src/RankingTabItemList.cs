/*
 * Builds one checkbox tab per ranking type from a template and, when a tab turns on, asks the
 * detail control to show that ranking. InitData tears down the previous tabs, clones the template
 * under this object, titles each clone with its type's TitleSprite, and checks the first tab. All
 * tabs share this transform as their radio button root, so they act as one group.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network.Ranking;

/// <summary>
/// 排行榜的页签：每个排行榜类型一个页签（标题图片为TitleSprite），选中一个页签时详细界面换成该排行榜
/// </summary>
public class RankingTabItemList : MonoBehaviour
{
    [SerializeField]
    private UIRankingDetailControl m_DetailControl;

    [SerializeField]
    private UICheckboxExtern m_TabTemplate;

    /// <summary>
    /// Holds the tabs made by the last InitData; the next call destroys them.
    /// </summary>
    private List<UICheckboxExtern> m_Tabs = new List<UICheckboxExtern>();

    /// <summary>
    /// 按datas建页签并选中第一个；datas为null时没有页签
    /// </summary>
    public void InitData(List<CRankingTypeInfo> datas)
    {
        for (int i = 0; i < m_Tabs.Count; i++)
        {
            // Tabs are detached before Destroy, because Destroy only takes effect at the end of
            // the frame.
            m_Tabs[i].transform.parent = null;
            Destroy(m_Tabs[i].gameObject);
        }
        m_Tabs.Clear();

        if (datas != null && m_TabTemplate != null)
        {
            // The template itself stays hidden; only its clones are shown.
            m_TabTemplate.gameObject.SetActive(false);
            for (int i = 0; i < datas.Count; i++)
            {
                GameObject tabObj = (GameObject)Instantiate(m_TabTemplate.gameObject);
                tabObj.transform.parent = transform;
                tabObj.transform.localScale = Vector3.one;
                tabObj.SetActive(true);

                // The first UISprite found under the clone takes the title. A clone with no sprite
                // keeps the template's image.
                UISprite title = tabObj.GetComponentInChildren<UISprite>();
                if (title != null)
                {
                    title.spriteName = datas[i].TitleSprite;
                }

                UICheckboxExtern tab = tabObj.GetComponent<UICheckboxExtern>();
                tab.radioButtonRoot = transform;
                // The type is copied into a local inside the loop, so each tab's callback keeps
                // its own type instead of sharing the loop variable.
                CRankingTypeInfo info = datas[i];
                tab.onStateChange = delegate(bool state)
                {
                    if (state)
                    {
                        OnSelectTab(info);
                    }
                };
                m_Tabs.Add(tab);
            }

            if (m_Tabs.Count > 0)
            {
                // Checking the first tab raises its onStateChange with true, which opens that
                // ranking in the detail control.
                m_Tabs[0].isChecked = true;
            }
        }
    }

    private void OnSelectTab(CRankingTypeInfo info)
    {
        // Copies the type's fields into a RankingParam. The title sprite name is also passed as
        // the title.
        RankingParam param = new RankingParam();
        param.m_nTypeId = info.TypeId;
        param.m_strTitle = info.TitleSprite;
        param.m_ColTitleNames = info.DetailColNames;
        param.m_activeOpen = info.ActiveOpen;
        param.m_RankingReady = info.IsRankingReady;
        m_DetailControl.InitRankingDetail(param);
    }
}

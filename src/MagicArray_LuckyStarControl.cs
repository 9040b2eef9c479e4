/*
 * Opens the lucky star panel and fills its grid with the given entries and the refresh-time label.
 */
using UnityEngine;
using LoveDance.Client.Network.MagicArray;
using System.Collections.Generic;

public class MagicArray_LuckyStarControl : MonoBehaviour
{
    [SerializeField] private OverlappedGrid m_OverlappedGrid;
    [SerializeField] private UILabel m_labelRefreshTime;

    public void Init(List<MagicArrayLuckyStarInfo> luckyStarList)
    {
        gameObject.SetActive(true);
        m_OverlappedGrid.RefreshGrid<MagicArrayLuckyStarInfo>(luckyStarList,this);
        UIUtils.LabelShow(m_labelRefreshTime, "MagicArray_LuckyStarRefreshTime");
    }

    void OnClickCloseBtn()
    { 
        gameObject.SetActive(false);
    }
}

/*
 * Holds the widgets of one child entry in the explore detail panel and is serialized inline in its
 * owner. ShowChildInfo fills the level, name and sex icon and keeps the ChildAttr. The other
 * methods toggle the selection mask, the in-progress mask and the whole entry.
 */
using System;
using UnityEngine;
using LoveDance.Client.Network.Child;

[Serializable]
public class ChildExplore_ChildInfo
{
    [SerializeField]
    UILabel m_Level;

    [SerializeField]
    UILabel m_Name;

    [SerializeField]
    GameObject m_SelectMask;

    [SerializeField]
    GameObject m_DoingMask;

    [SerializeField]
    UISprite m_SexSprite;

    /// <summary>
    /// 自身GameObject，更改显示与否
    /// </summary>
    [SerializeField]
    GameObject m_SelfObject;

    public ChildAttr m_Attr;

    public void ShowChildInfo(ChildAttr attr)
    {
        // A null attr leaves the widgets and m_Attr as they were.
        if (attr != null)
        {
			m_Attr = attr;

            UIUtils.LabelShow(m_Level, attr.ChildLevel);
            UIUtils.LabelShow(m_Name, attr.StrChildName);
            // The sex icon is picked from IsBoy: one sprite name for boys, the other for girls.
            m_SexSprite.spriteName = attr.IsBoy ? "baobao_nanhai" : "baobao_nvhai";
        }
    }

    public void ChangeSelectChild(bool isShow)
    {
        UIUtils.SetActive(m_SelectMask,isShow);
    }

    public void ChangeDoingMask(bool isShow)
    {
        UIUtils.SetActive(m_DoingMask, isShow);
    }

    public void SetActive(bool isShow)
    {
        UIUtils.SetActive(m_SelfObject, isShow);
    }
}

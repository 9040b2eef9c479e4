/*
 * One entry of a pop-up list: RefreshUI draws the label, selected background and separator from
 * its properties, and a click reports Index back through OnSelect.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;

public class PopListItem : MonoBehaviour
{
    [SerializeField]
    UILabel m_ItemLabel;
    public int Index { get; set; }
    public string ItemName { get; set; }
    public bool IsCur { get; set; }
    public bool showSeprator { get; set; }
    [SerializeField]
    private UISprite m_selectedBg;
    [SerializeField]
    private UISprite m_seprator;
    public Action<int> OnSelect { get; set; }
    public void RefreshUI()
    {
        UIUtils.LabelShow(m_ItemLabel, ItemName);
        UIUtils.SetActive(m_selectedBg, IsCur);
        UIUtils.SetActive(m_seprator, showSeprator);
    }

    /// <summary>
    /// Does nothing when no OnSelect handler is set; the owner learns which entry was picked only
    /// from Index.
    /// </summary>
    private void OnClickOption(GameObject obj)
    {
        if (null != OnSelect)
        {
            OnSelect(Index);
        }
    }
}

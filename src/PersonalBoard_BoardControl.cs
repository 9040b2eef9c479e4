using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.VIP;

/// <summary>
/// The big personal board: the main player's name (in the VIP colour), level and exp, the exp buff
/// mark, the couple's wedding info and the dance group info. It reads the main player as it is
/// when each part is refreshed.
/// </summary>
public class PersonalBoard_BoardControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GoBoard = null;

    [SerializeField]
    private UILabel m_LabelName = null;

    [SerializeField]
    private UILabel m_LabelLevel = null;

    [SerializeField]
    private UILabel m_LabelExp = null;

    [SerializeField]
    private GameObject m_GoBuff = null;

    [SerializeField]
    private GameObject m_GoWeddingInfo = null;

    [SerializeField]
    private UILabel m_LabelCoupleName = null;

    [SerializeField]
    private GameObject m_GoDanceGroupInfo = null;

    private bool m_bWeddingInfoOpen = false;

    private PlayerAttr MainAttr
    {
        get
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            return player != null ? player.RoleAttr : null;
        }
    }

    /// <summary>
    /// Opens the board with everything it shows.
    /// </summary>
    public void InitBoard()
    {
        UIUtils.SetActive(m_GoBoard, true);
        RefreshBoard();
        CheckOpenWeddingInfo();
    }

    public void RefreshBoard()
    {
        RefreshName();
        RefreshLevel();
        RefreshGene();
    }

    /// <summary>
    /// Closes the board and empties what it showed.
    /// </summary>
    public void ClearBoard()
    {
        HideBoard();
        m_LabelName.LabelShow(string.Empty);
        m_LabelLevel.LabelShow(string.Empty);
        m_LabelExp.LabelShow(string.Empty);
        UIUtils.SetActive(m_GoBuff, false);
        ClearWeddingBoard();
        HideDanceGroupInfo();
    }

    public void HideBoard()
    {
        UIUtils.SetActive(m_GoBoard, false);
    }

    /// <summary>
    /// Builds the board again after the couple changed.
    /// </summary>
    public void ReCreateBoard()
    {
        RefreshBoard();
        CheckOpenWeddingInfo();
    }

    public void RefreshName()
    {
        PlayerAttr attr = MainAttr;
        if (attr != null && m_LabelName != null)
        {
            m_LabelName.text = attr.RoleName;
            ushort vipLvl = VIPData.Instance.VIPInfo.m_bValid ? VIPData.Instance.VIPInfo.m_nLevel : (ushort)0;
            m_LabelName.color = VIPData.GetVIPNameColor(vipLvl, Color.white);
        }
    }

    /// <summary>
    /// "Lv n" and the exp as "exp/total"; a level without a known total shows the exp alone.
    /// </summary>
    public void RefreshLevel()
    {
        PlayerAttr attr = MainAttr;
        if (attr != null)
        {
            m_LabelLevel.LabelShow("Lv " + attr.Level);
            uint totalExp = attr.GetTotalExpByLev(attr.Level);
            m_LabelExp.LabelShow(totalExp > 0 ? attr.Exp + "/" + totalExp : attr.Exp.ToString());
        }
    }

    /// <summary>
    /// The buff mark shows while the main player has an exp gene.
    /// </summary>
    public void RefreshGene()
    {
        bool hasExpGene = false;
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null && player.RoleGene != null)
        {
            foreach (ushort gene in player.RoleGene.AllGene.Keys)
            {
                if (CommonFunc.IsExpGene(gene))
                {
                    hasExpGene = true;
                    break;
                }
            }
        }
        RefreshBuffInfo(hasExpGene);
    }

    /// <summary>
    /// The server's answer whether the player has a buff.
    /// </summary>
    public void RefreshBuffInfo(bool isOwnBuff)
    {
        UIUtils.SetActive(m_GoBuff, isOwnBuff);
    }

    // No message or table of the client carries the player's signature, constellation, collection
    // count, brilliance or photo, so the board has none of them to show again.
    public void RefreshSignature()
    {
    }

    public void RefreshConstellation()
    {
    }

    public void RefreshColliect()
    {
    }

    public void RefreshBrilliant()
    {
    }

    public void RefreshPhoto()
    {
    }

    /// <summary>
    /// Opens the wedding info when the player has a couple.
    /// </summary>
    public void CheckOpenWeddingInfo()
    {
        if (CoupleData.m_HasCouple)
        {
            ShowWeddingInfo();
        }
        else
        {
            HideWeddingInfo();
        }
    }

    public void ShowWeddingInfo()
    {
        m_bWeddingInfoOpen = true;
        UIUtils.SetActive(m_GoWeddingInfo, true);
        m_LabelCoupleName.LabelShow(CoupleData.CoupleName);
    }

    public void HideWeddingInfo()
    {
        m_bWeddingInfoOpen = false;
        UIUtils.SetActive(m_GoWeddingInfo, false);
    }

    /// <summary>
    /// Closes the wedding info panel; the couple stays known.
    /// </summary>
    public void CloseWeddingInfo()
    {
        if (m_bWeddingInfoOpen)
        {
            UIUtils.SetActive(m_GoWeddingInfo, false);
        }
    }

    public void ClearWeddingBoard()
    {
        m_LabelCoupleName.LabelShow(string.Empty);
    }

    public void ShowDanceGroupInfo()
    {
        UIUtils.SetActive(m_GoDanceGroupInfo, true);
    }

    public void HideDanceGroupInfo()
    {
        UIUtils.SetActive(m_GoDanceGroupInfo, false);
    }

    /// <summary>
    /// The group's info changed: an open group panel shows it again.
    /// </summary>
    public void RefreshDanceGroupInfo()
    {
        if (m_GoDanceGroupInfo != null && m_GoDanceGroupInfo.activeSelf)
        {
            ShowDanceGroupInfo();
        }
    }

    public void RefreshDanceGroupProfile()
    {
        RefreshDanceGroupInfo();
    }
}

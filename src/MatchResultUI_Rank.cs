/*
 * Drives one row of the match result ranking: a player's name, total score, experience, grade
 * badge and a row of buff icons. RefreshResult fills the row from a RoomPlayer and keeps its mark
 * info. The row's checkbox handler later hands that mark info to MatchResultUI_Control to open a
 * comparison with the player. Buff icons are packed into the m_BuffSprite/m_BuffEffect slot arrays
 * in a fixed order: fashion, outfit transform, VIP, then experience genes. RefreshTeamResult
 * separately toggles a first- or second-place team badge.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data.Transform;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Network.Gene;
using LoveDance.Client.Logic.FashionValue;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.VIP;
// 单个排名
public class MatchResultUI_Rank : MonoBehaviour
{
	// 控制脚本
    [SerializeField]
    MatchResultUI_Control m_Control;
    // 名字label
    [SerializeField]
    UILabel m_LabelName;
    // 总分值label
    [SerializeField]
    UILabel m_LabelTotalPoint;
    // 经验值label
    [SerializeField]
    UILabel m_LabelExp;

    // 评分精灵
    [SerializeField]
    UISprite m_SpriteGrade;
    // 自己 样式
    [SerializeField]
    UISprite m_SpriteSelf;
    // 别人 样式
    [SerializeField]
    UISprite m_SpriteOther;

    // 系统buff精灵
    [SerializeField]
    UISprite[] m_BuffSprite;
    // 系统buff label
    [SerializeField]
    UILabel[] m_BuffEffect;

    // 按钮
    [SerializeField]
    UIButton m_Button;
	// checkbox
	[SerializeField]
	UICheckboxExtern m_Checkbox;

    //VIP标示
    [SerializeField]
    UISprite m_spriteVIPLevel;

	[SerializeField]
	UISprite m_SpriteRank;
	/// <summary>
	/// Kept from the last RefreshResult so that OnClickRank can request a comparison.
	/// </summary>
	RoomPlayer m_PlayerInfo;
	RoomMark m_MarkInfo;
	/// <summary>
	/// True when this row belongs to the local player; such a row cannot start a comparison.
	/// </summary>
	bool m_Self;
	/// <summary>
	/// Text colour for the local player's row; every other row is drawn white.
	/// </summary>
	[SerializeField]
	Color32 m_Color = Color.white;

	public UICheckboxExtern RankCheckbox
	{
		get
		{
			return m_Checkbox;
		}
	}

	/// <summary>
	/// The own row shows the self style, disables the compare button and tints its labels with
	/// m_Color. Other rows get the opposite settings.
	/// </summary>
	public void RefreshResult (RoomPlayer playerInfo, bool isSelf)
	{
		m_Self = isSelf;
		if (m_Self)
		{
			m_SpriteSelf.gameObject.SetActive (true);
			m_SpriteOther.gameObject.SetActive (false);
			m_Button.isEnabled = false;

			m_LabelName.color = m_Color;
			m_LabelTotalPoint.color = m_Color;
			m_LabelExp.color = m_Color;
		}
		else
		{
			m_SpriteSelf.gameObject.SetActive (false);
            m_SpriteOther.gameObject.SetActive(true);
            
            /// 控制对比按钮是否可以按
			m_Button.isEnabled = true;

			m_LabelName.color = Color.white;
			m_LabelTotalPoint.color = Color.white;
			m_LabelExp.color = Color.white;
		}
		m_LabelName.text = playerInfo.RoleName;
		m_PlayerInfo = playerInfo;
		m_MarkInfo = playerInfo.MarkInfo;
		m_LabelTotalPoint.text = m_MarkInfo.Mark.ToString ();
        m_LabelExp.text = m_MarkInfo.Exp.ToString();
        
		// Grades other than D to SS leave whatever grade sprite the row showed before.
		if (m_MarkInfo.Grade == RoomDanceGrade.D)
		{
			m_SpriteGrade.spriteName = "pingfen_d";
		} 
		else if (m_MarkInfo.Grade == RoomDanceGrade.C)
		{
			m_SpriteGrade.spriteName = "pingfen_c";
		}
		else if (m_MarkInfo.Grade == RoomDanceGrade.B)
		{
			m_SpriteGrade.spriteName = "pingfen_b";
		}
		else if (m_MarkInfo.Grade == RoomDanceGrade.A)
		{
			m_SpriteGrade.spriteName = "pingfen_a";
		}
		else if (m_MarkInfo.Grade == RoomDanceGrade.S)
		{
			m_SpriteGrade.spriteName = "pingfen_s";
		}
		else if (m_MarkInfo.Grade == RoomDanceGrade.SS)
		{
			m_SpriteGrade.spriteName = "pingfen_ss";
		}
		// 防止精灵缩放的时候有一些像素会显示不完整问题
		m_SpriteGrade.MakePixelPerfect ();
        // Buffs are looked up from the room player at this position, not read directly from
        // playerInfo.
        ShowBuff(playerInfo.RolePos, playerInfo.IsVIP, playerInfo.VIPLevel);
	}

	/// <summary>
	/// When isShow is false the badge is hidden. Otherwise isTop picks the first-place sprite and
	/// false picks the second-place one.
	/// </summary>
	public void RefreshTeamResult (bool isTop, bool isShow)
	{
		m_SpriteRank.gameObject.SetActive (isShow);
		if (isShow)
		{
			if (isTop)
			{
				m_SpriteRank.spriteName = "pf_diyi";
			}
			else
			{
				m_SpriteRank.spriteName = "pf_dier";
			}
			m_SpriteRank.MakePixelPerfect ();
		}
	}

    /// <summary>
    /// Returns 0 when the player or its attribute data is missing, so the fashion check sees no
    /// value.
    /// </summary>
    uint GetFashionValue(PlayerBase player)
    {
        uint nFashionValue = 0;
        if (player != null && player.RoleAttr != null)
        {
            nFashionValue = FashionValueData.GetRoleFashionValue(player.RoleAttr.RoleID);
        }
        return nFashionValue;
    }


    /// <summary>
    /// index is the next free buff slot. Each shown buff takes one slot and advances it, so the
    /// icons stay packed from slot 0. The fashion icon uses a fixed 30x18 scale; the others take
    /// their size from the atlas sprite.
    /// </summary>
    void ShowBuff(int pos, bool isVip, ushort vipLev)
    {
        int index = 0;
        // 时装buff显示
        PlayerBase player = RoomData.GetRoomPlayerByPos(pos);
        if (FashionValueData.NeedAdditionFashionValue() && FashionValueData.HaveAdditionFashionValue(GetFashionValue(player)) )
        {
            m_BuffSprite[index].gameObject.SetActive(true);
            m_BuffSprite[index].spriteName = "bs_ss";
            m_BuffSprite[index].transform.localScale = new Vector3(30, 18, 1);
            ++index;
        }

        // 装扮手环buff显示
        CClothEffectTransformInfo transformInfo = GetClothEffectTransformInfo(player);
        if (null != transformInfo)
        {
            m_BuffSprite[index].gameObject.SetActive(true);
            m_BuffSprite[index].spriteName = "bs_zhuangtai";
            m_BuffSprite[index].transform.localScale = GlobalFunc.SpriteScale(m_BuffSprite[index].atlas, m_BuffSprite[index].spriteName);
            m_BuffEffect[index].text = string.Empty;
            ++index;
        }

        //vip标示处理
        if (isVip)
        {
            m_spriteVIPLevel.gameObject.SetActive(true);
            string vipSpriteName = VIPData.GetVIPSpriteName(true, vipLev);
            m_spriteVIPLevel.spriteName = vipSpriteName; ;
            //排名VIP标识太大，不采用原始像素
            UIUtils.SetLocalScale(m_spriteVIPLevel.cachedTransform, GlobalFunc.SpriteScale(m_spriteVIPLevel.atlas, vipSpriteName));

            m_BuffSprite[index].gameObject.SetActive(true);
            m_BuffSprite[index].spriteName = "vip";
            m_BuffSprite[index].transform.localScale = GlobalFunc.SpriteScale(m_BuffSprite[index].atlas, m_BuffSprite[index].spriteName);
            m_BuffEffect[index].text = string.Empty;
            ++index;
        }
        else
        {
            m_spriteVIPLevel.gameObject.SetActive(false);
            
        }
        // 经验buff效果显示
        if (player != null)
        {
            foreach (KeyValuePair<ushort, GeneData> kvp in player.RoleGene.AllGene)
            {
                // Only genes that CommonFunc treats as experience genes are shown, and only while
                // free slots remain. nParam1 becomes the percentage text, so 20 gives "20%".
                if (CommonFunc.IsExpGene(kvp.Key) && index < m_BuffSprite.Length)
                {
                    m_BuffSprite[index].gameObject.SetActive(true);
                    m_BuffSprite[index].spriteName = "zhuangtai";
                    m_BuffSprite[index].transform.localScale = GlobalFunc.SpriteScale(m_BuffSprite[index].atlas, m_BuffSprite[index].spriteName);
                    m_BuffEffect[index].text = kvp.Value.nParam1+"%";
                    ++index;
                }
            }
            
            // 没用到的系统buff都要关掉
            for (; index < m_BuffSprite.Length; ++index)
            {
                m_BuffSprite[index].gameObject.SetActive(false);
                m_BuffEffect[index].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Follows the equipped transform-type cloth to its item type, then to a transform ID, then to
    /// the gender-specific effect info. Returns null when the player, its item or attribute data,
    /// or the equipped cloth is missing.
    /// </summary>
    static CClothEffectTransformInfo GetClothEffectTransformInfo(PlayerBase player)
    {
        CClothEffectTransformInfo transformInfo = null;
        if (player != null && player.RoleItem != null && player.RoleAttr != null)
        {
            CEquipItem cloth = player.RoleItem.GetCurrentEquip(ItemCloth_Type.ItemCloth_Type_Transform);
            if (null != cloth)
            {
                uint transformId = StaticData.TransfomrInfoMgr.GetTransformIDByItemType(cloth.ItemInfo.m_nType);
                transformInfo = StaticData.TransfomrInfoMgr.GetClothEffectTransformByTransformID(transformId, player.RoleAttr.IsBoy);
            }
        }
        return transformInfo;
    }

    /// <summary>
    /// Only a checkbox being set on another player's row, with mark info already loaded, triggers a
    /// comparison. Unchecking, or clicking the own row, does nothing.
    /// </summary>
    private void OnClickRank(bool isSet)
    {
		if (!m_Self && isSet && m_MarkInfo != null)
		{
			m_Control.RequestCompareWithOther (m_MarkInfo, m_PlayerInfo);
		} 
	}
}

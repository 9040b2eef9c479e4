/*
 * Draws one row of a diamond league personal ranking and handles votes for that player. Unboxing
 * has to run before RefreshItem, because it stores the owning window and the can-vote and
 * vote-stage flags that decide which of the three vote buttons show. RefreshItem fills rank,
 * photo, sex, tier, score and vote count from m_ItemInfo. OnClickVote shows a cost prompt; on yes,
 * ConfirmVote checks items and money, registers SetVoteBtnDisable with the window under this role
 * ID, sends the vote request and waits for the reply. When that callback runs, it marks the row as
 * voted and opens the vote reward window.
 */
using System;
using UnityEngine;
using System.Text;

using LoveDance.Client;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.DiamondLeague;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.DiamondLeague;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DiamondLeague;
using OldCallBack = System.Action;

public class DiamondLeaguePersonItem : DragpanelNetItem<DiamondLeaguePersonRank>
{
    #region Unity界面参数
    
    [SerializeField]
    private UILabel m_RoleIdx = null;

    [SerializeField]
    private UISprite m_RoleIdxSpr = null;

    [SerializeField]
    private string m_RoleIndxSprPrefix = null;

    [SerializeField]
    private string m_RoleIndxLblPrefix = null;

    [SerializeField]
    private AtlasSpriteString[] m_SexSprites = null;

    [SerializeField]
    private UISprite m_Sex = null;

    [SerializeField]
    private UILabel m_RoleName = null;

    [SerializeField]
    private AtlasSpriteString[] m_MatchIcons = null;

    [SerializeField]
    private UISprite m_Match = null;

    [SerializeField]
    private UILabel m_Score = null;

    [SerializeField]
    private UILabel m_VoteNum = null;

    [SerializeField]
    private CreatePrefab m_GlobPhotoPrefab = null;

    [SerializeField]
    private PhotoType m_PhotoType;

    [SerializeField]
    private GameObject m_VoteBtn = null;

    [SerializeField]
    private GameObject m_VotedBtn = null;

    [SerializeField]
    private GameObject m_DisVoteBtn = null;

    [SerializeField]
    private string m_CombineFlag = null;

    [SerializeField]
    private DiamondLeagueVoteCostDict m_VoteCostDict = null;

    [SerializeField]
    private string m_NotInRank = null;

    #endregion

    #region 成员变量
    
    private Glob_UIPhoto m_GlobPhoto = null;

    private UIDiamondLeagueWnd m_DiamondWnd = null;

    private bool m_CanVote = false;

    private bool m_IsVoteStage = false;

    /// <summary>
    /// Ranks from 1 up to this value use a sprite; all other ranks use a text label.
    /// </summary>
    [SerializeField]
    private int m_Boundary = 4;

    #endregion

    #region Override

    /* 界面隐藏, 释放界面资源 */
    public override void OnHideItem()
    {
        if (m_GlobPhoto != null)
            m_GlobPhoto.ReleasePhoto();
    }
    
    /// <summary> 刷新标签 </summary>
    public override void RefreshItem()
    {
        if (m_ItemInfo != null) 
        {
            // With m_Boundary 4: rank 3 shows the sprite named m_RoleIndxSprPrefix + "3"; rank 7
            // shows the label m_RoleIndxLblPrefix + "7"; rank 0 or below shows the label with
            // m_NotInRank.
            var isRoleIdxLbl = m_ItemInfo.mRank > m_Boundary || m_ItemInfo.mRank <= 0;
            var txtIdx = m_ItemInfo.mRank > 0 ? m_RoleIndxLblPrefix + m_ItemInfo.mRank : m_NotInRank;
            UIUtils.LabelShow(m_RoleIdx, txtIdx);
            UIUtils.SetActive(m_RoleIdx, isRoleIdxLbl);
            UIUtils.SetActive(m_RoleIdxSpr, !isRoleIdxLbl);
            if(!isRoleIdxLbl && m_RoleIdxSpr != null && m_RoleIdxSpr.atlas != null)
            {                
                // The atlas is checked for the sprite name before it is assigned; on a miss an
                // error is logged and the sprite keeps its previous name.
                var spriteNames = m_RoleIdxSpr.atlas.GetListOfSprites(m_RoleIndxSprPrefix);
                var sprName = m_RoleIndxSprPrefix + m_ItemInfo.mRank;
                if(spriteNames.Contains(sprName))
                {
                    m_RoleIdxSpr.spriteName = sprName;
                    // Sets the scale to suit the chosen sprite, because rank sprites can differ in
                    // size.
                    m_RoleIdxSpr.transform.localScale = GlobalFunc.SpriteScale(m_RoleIdxSpr.atlas, sprName);
                }
                else
                {
                    Debug.LogError(string.Format("The atlas {0} do not contains the name of {1} sprite!", m_RoleIdxSpr.atlas, sprName));
                }
            }
            /* 赋值头像组件 */
            RefreshPhoto();

            /* 赋值性别 */
            var sexSprAS = m_SexSprites[(byte)m_ItemInfo.mSex];
            // The sex value cast to byte is the index into m_SexSprites, so the array must follow
            // that enum's order; m_MatchIcons below follows the same rule for mMatch.
            UIUtils.SpriteShow(m_Sex, sexSprAS.Atlas, sexSprAS.SpriteName);

            /* 赋值角色名 */
            UIUtils.LabelShow(m_RoleName, m_ItemInfo.mRoleName);

            /* 赋值段位 */
            var matchSprAS = m_MatchIcons[(byte)m_ItemInfo.mMatch];
            UIUtils.SpriteShow(m_Match, matchSprAS.Atlas, matchSprAS.SpriteName);

            /* 赋值分数 */
            UIUtils.LabelShow(m_Score, m_ItemInfo.mScore);
            
            /* 赋值票数 */
            UIUtils.LabelShow(m_VoteNum, m_ItemInfo.mVoteNum);

            /* 设置投票按钮状态 */
            UIUtils.SetActive(m_VoteBtn, m_IsVoteStage && !m_ItemInfo.mHasVoted && m_CanVote);
            // Buttons show only in the vote stage: Vote if this row is not yet voted and voting is
            // allowed, DisVote if voting is not allowed, Voted once this row has been voted.
            UIUtils.SetActive(m_DisVoteBtn, m_IsVoteStage && !m_CanVote);
            UIUtils.SetActive(m_VotedBtn, m_IsVoteStage && m_ItemInfo.mHasVoted);
        }
    }

    /* 解析参数 */
    public override void Unboxing(params object[] argus)
    {
        // Expects the arguments in this order: window, can-vote bool, vote-stage bool.
        m_DiamondWnd = argus[0] as UIDiamondLeagueWnd;
        m_CanVote = (bool)argus[1];
        m_IsVoteStage = (bool)argus[2];
    }
    
    #endregion

    #region 私有方法

    /// <summary>
    /// Runs as the window callback with the updated vote count. It swaps the row to the voted
    /// state, then shows the player's vote rewards for the current season and period. If no vote
    /// info exists, the buttons and count still update but no reward window opens.
    /// </summary>
    private void SetVoteBtnDisable(uint voteNum)
    {
        UIUtils.SetActive(m_VotedBtn, true);

        UIUtils.SetActive(m_VoteBtn, false);

        UIUtils.LabelShow(m_VoteNum, voteNum);

        // 模拟奖励窗口 给予投票奖励
        var reParam = new RewardWndParam();
        reParam.m_type = RewardWndType.DiamondLeague;
        var playerProfession = CommonLogic.GetMainPlayerSexType();
        var diaInfo = StaticData.DiamondLeagueDataMgr.GetDiamondVoteInfo(DiamondLeagueData.TimeInfo.Season, DiamondLeagueData.TimeInfo.Period);
        if(diaInfo == null)
        {
            return;
        }
        var voteRewards = diaInfo.GetVoteRewards(playerProfession);
        reParam.SetReward(voteRewards);
        UIMgr.ShowUISync(UIFlag.ui_reward, reParam);
    }

    /* 赋值头像部分 */
    private void RefreshPhoto()
    {
        if (m_GlobPhoto == null)
        {
            // The photo widget is created once; after that a refresh releases the old photo, so a
            // reused row can load another player's portrait.
            m_GlobPhoto = m_GlobPhotoPrefab.CreateItemPrefab<Glob_UIPhoto>();
        }
        else
        {
            m_GlobPhoto.ReleasePhoto();          
        }

        // Unity's bool conversion on the object also fails when creation returned nothing, so no
        // load is attempted then.
        if (m_GlobPhoto)
        {
            m_GlobPhoto.LoadPhotoASync(m_ItemInfo.mRoleID, m_ItemInfo.mSex, m_PhotoType);
        }
    }

    private void OnClickVote()
    {
        // Without a main player or role attributes no prompt is shown.
        var mp = CommonLogicData.MainPlayer;
        if(mp == null)
        {
            return;
        }
        var ra = mp.RoleAttr;
        if(ra == null)
        {
            return;
        }

        var tipsContent = new StringBuilder();

        // 资源
        var vanttInfo = StaticData.DiamondLeagueDataMgr.GetDiamondVoteInfo(DiamondLeagueData.TimeInfo.Season, DiamondLeagueData.TimeInfo.Period);
        if(vanttInfo == null)
        {
            return;
        }
        string itemName = null;
        var itemCosts = vanttInfo.VoteItemCosts;
        CItemReward itemCost = null;
        // Format string taking the cost count and the item name; each formatted item is followed
        // by m_CombineFlag.
        string 个 = SystemTips.GetTipsContent("DiamondVoteTips_MeasureWords");
        for (int i = 0, imax = itemCosts.Length; i < imax; i++)
        {
            itemCost = itemCosts[i];
            itemName = StaticData.ItemDataMgr.GetItemName(itemCost.ItemId);
            tipsContent.AppendFormat(个, itemCost.Count, itemName).Append(m_CombineFlag);
        }

        // 货币
        var moneyCosts = vanttInfo.VoteMoneyCosts;
        var payDesc = SystemTips.GetTipsContent("DiamondVoteTips");
        var moneyType = Money_Type.None;
        string moneyName = null;
        CRewardMoneyElem moneyElem = null;
        uint mpMoney = 0;
        for (int i = 0, imax = moneyCosts.Count; i < imax; i++)
        {
            moneyElem = moneyCosts[i];
            moneyType = moneyElem.m_nCurrencyType;
            switch(moneyType)
            {
                case Money_Type.GoldCoin:
                    mpMoney = ra.Money;
                    break;
                case Money_Type.MB:
                    mpMoney = ra.Pt;
                    break;
                case Money_Type.MBbind:
                    mpMoney = ra.PtBind;
                    break;
                default:
                    mpMoney = 0;
                    break;
            }

            // Only currencies that have a name in m_VoteCostDict appear in the prompt, as amount,
            // name and separator; ConfirmVote still checks every currency.
            m_VoteCostDict.KVDic.TryGetValue(moneyType, out moneyName);
            if(moneyName != null)
            {
                tipsContent.Append(moneyCosts[i].m_nAmount).Append(moneyName).Append(m_CombineFlag);
            }
        }


        if (tipsContent.Length > 0)
        {
            // Drops the last character; with a one-character m_CombineFlag this removes the
            // separator after the last cost.
            tipsContent.Length--;
        }

        // The joined cost text is placed into the "DiamondVoteTips" template as its single
        // argument.
        tipsContent = new StringBuilder(string.Format(payDesc, tipsContent));

        // Passes vanttInfo as the data that ConfirmVote receives when the player confirms.
        TipsBoxControl.ShowYesNoTipsBox(tipsContent.ToString(), ConfirmVote, vanttInfo, null, null);
    }

    private void ConfirmVote(object data)
    {
        // Items are checked first, then money; the first shortfall shows a tip and stops, so no
        // request is sent.
        var vanttInfo = data as CDiamondVoteInfo;

        uint selfNum = 0;
        string itemName = null;
        var itemCosts = vanttInfo.VoteItemCosts;
        CItemReward itemCost = null;
        for (int i = 0, imax = itemCosts.Length; i < imax; i++)
        {
            itemCost = itemCosts[i];
            selfNum = CommonLogic.GetAllItemTotalCount(itemCost.ItemId);
            itemName = StaticData.ItemDataMgr.GetItemName(itemCost.ItemId);

            if(selfNum < itemCost.Count)
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent(
                     "DiamondVoteTips_Item", itemName, (itemCost.Count - selfNum)));
                return;
            }
        }

        var moneyCosts = vanttInfo.VoteMoneyCosts;
        Money_Type money_type;
        CRewardMoneyElem moneyElem =null;
        selfNum = 0;
        PlayerAttr mpRA = CommonLogicData.MainPlayer.RoleAttr;
        for (int i = 0, imax = moneyCosts.Count; i < imax; i++)
        {
            moneyElem = moneyCosts[i];
            money_type = moneyElem.m_nCurrencyType;

            // A currency type outside these three counts as 0 owned, so any positive cost in that
            // currency blocks the vote.
            switch(money_type)
            {
                case Money_Type.GoldCoin:
                    selfNum = mpRA.Money;
                    break;
                case Money_Type.MB:
                    selfNum = mpRA.Pt;
                    break;
                case Money_Type.MBbind:
                    selfNum = mpRA.PtBind;
                    break;
                default:
                    selfNum = 0;
                    break;
            }

            if(selfNum < moneyElem.m_nAmount)
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("DiamondVoteError_Money"));
                return;
            }
        }

        // The callback is registered under this role ID before the request goes out, so the reply
        // can find it.
        m_DiamondWnd.RegisterCallback(m_ItemInfo.mRoleID, SetVoteBtnDisable);
        NetworkMgr.SendMsg(new GameMsg_C2S_DiamondLeague_VoteForReq
        {
            VoteRoleId = m_ItemInfo.mRoleID
        });
        MsgWaitMgr.StartWaiting(GameMsgType.S2C_DiamondLeague_VoteForRes);
    }

    private void OnClickDisableVote()
    {
        // Shown to players who are not allowed to vote.
        TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent(
            "DiamondVoteError_InRankList"));
    }

    #endregion
}

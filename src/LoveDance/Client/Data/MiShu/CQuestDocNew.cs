/*
 * Reads one quest record from the local quest table and turns its rewards into display entries.
 * Load reads the header fields, reads past the entry conditions, keeps the goals by type and keeps
 * the rewards in file order. CreateComplete and CreateReward map each type byte to an object that
 * reads its own payload, and a type with no object stops the load. GetRewardInfoList walks the
 * stored rewards and builds the entries for a given sex. Complete and GetRewardInfoList only show
 * what the last successful Load stored.
 */
namespace LoveDance.Client.Data.MiShu
{
    using System.Collections.Generic;
    using LoveDance.Client.Common;
    using UnityEngine;

    /// <summary>
    /// One quest of the local quest table. The record: quest id (ushort), name (string), quest
    /// type (byte, EQuestType), kind (byte, EKindType), jump target (byte, JumpType); then the
    /// entry conditions, the goals and the rewards, each a ushort count followed by records of
    /// a type byte and the bytes the subclass of that type reads.
    /// </summary>
    public class CQuestDocNew : IStaticDataBase
    {
        public ushort m_nQuestID;
        public string m_strName = string.Empty;
        /// <summary>
        /// The type fields are plain casts of the raw bytes, so a byte with no named member is kept
        /// as its number rather than rejected.
        /// </summary>
        public EQuestType m_QuestType = EQuestType.None;
        public EKindType m_KindType = EKindType.None;
        public JumpType m_JumpTarget = JumpType.None;

        /// <summary>
        /// Keyed by goal type, so a second goal of the same type in one record replaces the first.
        /// The number of entries kept can therefore be smaller than the count read from the file.
        /// </summary>
        private Dictionary<Quest_Complete_Type, IQuestComplete> m_Complete = new Dictionary<Quest_Complete_Type, IQuestComplete>();
        /// <summary>
        /// A list rather than a map, so rewards keep file order and duplicates, which
        /// GetRewardInfoList reproduces index by index.
        /// </summary>
        private List<IQuestReward> m_Rewards = new List<IQuestReward>();

        public uint ID
        {
            // Widens the ushort quest id to uint, matching the uint keys of the quest table's
            // dictionary.
            get { return m_nQuestID; }
        }

        /// <summary>
        /// The goals by type, in the table's order.
        /// </summary>
        public Dictionary<Quest_Complete_Type, IQuestComplete> Complete
        {
            get { return m_Complete; }
        }

        /// <summary>
        /// False when the record ends early or names a condition, goal or reward type that has no
        /// reader: its later bytes can't be told apart, so the table stops there.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            // Fields are read strictly in file order. Each sub-record's Load must consume exactly
            // its own bytes, or every later field of this quest and of the quests after it is
            // misread.
            m_nQuestID = xFs.ReadUShort();
            m_strName = xFs.ReadString();
            m_QuestType = (EQuestType)xFs.ReadByte();
            m_KindType = (EKindType)xFs.ReadByte();
            m_JumpTarget = (JumpType)xFs.ReadByte();

            // The conditions are the server's to check; their bytes are read past.
            ushort count = xFs.ReadUShort();
            // A count of 0 skips the loop. Each condition object is created only to advance the
            // stream past its payload and is dropped after its Load.
            for (int i = 0; i < count; i++)
            {
                Quest_Condition_Type type = (Quest_Condition_Type)xFs.ReadByte();
                IQuestCondition condition = QuestConditionFactory.Instance.Create(type);
                if (condition == null)
                {
                    // Returns before the Clear calls below, so goals and rewards left by an
                    // earlier Load on this same object remain in place.
                    return LoadFailed("condition", (byte)type);
                }
                condition.Load(xFs);
            }

            // Cleared before reading, so loading the same object a second time does not mix in the
            // previous record's goals.
            m_Complete.Clear();
            count = xFs.ReadUShort();
            for (int i = 0; i < count; i++)
            {
                Quest_Complete_Type type = (Quest_Complete_Type)xFs.ReadByte();
                IQuestComplete complete = CreateComplete(type);
                if (complete == null)
                {
                    // Goals read before this one stay in m_Complete, and the reward list has not
                    // yet been cleared.
                    return LoadFailed("goal", (byte)type);
                }
                complete.Load(xFs);
                // The indexer is used rather than Add, so a repeated goal type overwrites the
                // earlier entry instead of throwing.
                m_Complete[type] = complete;
            }

            // Cleared for the same reason as m_Complete, so rewards from an earlier Load do not
            // accumulate.
            m_Rewards.Clear();
            count = xFs.ReadUShort();
            for (int i = 0; i < count; i++)
            {
                Quest_Reward_Type type = (Quest_Reward_Type)xFs.ReadByte();
                IQuestReward reward = CreateReward(type);
                if (reward == null)
                {
                    return LoadFailed("reward", (byte)type);
                }
                reward.Load(xFs);
                // Appended in file order, because GetRewardInfoList's output order follows this
                // list.
                m_Rewards.Add(reward);
            }
            // Success depends on the stream still being open after every count has been consumed.
            // A truncated record closes the stream, and so does CompleteMusicInfo when a song has
            // a goal type with no reader. Either way this returns false even though every loop ran
            // to its end.
            return xFs.IsOpen();
        }

        /// <summary>
        /// Logs which part failed, using the quest id already read, and returns false so each
        /// caller can return its result directly. For example, quest 12 with goal type byte 250
        /// logs "quest 12 has a goal of unknown type 250".
        /// </summary>
        private bool LoadFailed(string part, byte type)
        {
            Debug.LogError("CQuestDocNew: quest " + m_nQuestID + " has a " + part + " of unknown type " + type);
            return false;
        }

        /// <summary>
        /// What the quest gives a player of the sex, in the table's order: CQuestNumerical for
        /// experience, money, bound coins, contribution and VIP growth, CQuestItem for items (the
        /// sex's list), QuestMedalItem and QuestCardFrameItem. Honor, intimacy, charm and
        /// activeness have no numerical kind to show them by and are left out.
        /// </summary>
        public List<object> GetRewardInfoList(Sex_Type sex)
        {
            // A new list is built on each call, so the caller can change it without touching the
            // stored rewards.
            List<object> list = new List<object>();
            for (int i = 0; i < m_Rewards.Count; i++)
            {
                IQuestReward reward = m_Rewards[i];
                // && binds tighter than ||, so this is a range test OR the medal test. The range
                // test relies on the numeric order of Quest_Reward_Type: any value from
                // Quest_VipReward_Exp through Quest_VipReward_BindMCoin counts as VIP. The VIP
                // medal is tested separately.
                bool isVIP = reward.RewardType >= Quest_Reward_Type.Quest_VipReward_Exp && reward.RewardType <= Quest_Reward_Type.Quest_VipReward_BindMCoin
                    || reward.RewardType == Quest_Reward_Type.Quest_VipReward_Medal;
                // There is no default branch, so any reward type not listed adds nothing to the
                // list.
                switch (reward.RewardType)
                {
                    case Quest_Reward_Type.Quest_Reward_Exp:
                    case Quest_Reward_Type.Quest_VipReward_Exp:
                        // (int)reward.Value unboxes, so for these numerical kinds Value must hold
                        // a boxed int exactly, or the cast throws.
                        list.Add(new CQuestNumerical(ItemNumerical_Type.EXP, (int)reward.Value, isVIP));
                        break;
                    case Quest_Reward_Type.Quest_Reward_Money:
                    case Quest_Reward_Type.Quest_VipReward_Money:
                        list.Add(new CQuestNumerical(ItemNumerical_Type.Money, (int)reward.Value, isVIP));
                        break;
                    case Quest_Reward_Type.Quest_Reward_BindMCoin:
                    case Quest_Reward_Type.Quest_VipReward_BindMCoin:
                        list.Add(new CQuestNumerical(ItemNumerical_Type.MBCoin, (int)reward.Value, isVIP));
                        break;
                    case Quest_Reward_Type.Quest_Reward_Contribution:
                    case Quest_Reward_Type.Quest_VipReward_Contribution:
                        list.Add(new CQuestNumerical(ItemNumerical_Type.Contribution, (int)reward.Value, isVIP));
                        break;
                    case Quest_Reward_Type.Quest_Reward_VipValue:
                    case Quest_Reward_Type.Quest_VipReward_VipValue:
                        list.Add(new CQuestNumerical(ItemNumerical_Type.VipGrowth, (int)reward.Value, isVIP));
                        break;
                    case Quest_Reward_Type.Quest_Reward_Item:
                    case Quest_Reward_Type.Quest_VipReward_Item:
                        // The list is chosen by the reward's runtime class, and anything that is
                        // not a QuestRewardItem is cast to QuestVipRewardItem. The bool asks for
                        // the male list only when sex is Male, so every other Sex_Type value gets
                        // the other list.
                        Dictionary<uint, CQuestItem> items = reward is QuestRewardItem
                            ? ((QuestRewardItem)reward).GetDicQuestItem(sex == Sex_Type.Male)
                            : ((QuestVipRewardItem)reward).GetDicQuestItem(sex == Sex_Type.Male);
                        foreach (CQuestItem item in items.Values)
                        {
                            // Each item is marked with this reward's VIP flag before it is added,
                            // so the display can tell the VIP part apart.
                            item.m_IsVIP = isVIP;
                            list.Add(item);
                        }
                        break;
                    case Quest_Reward_Type.Quest_Reward_Medal:
                    case Quest_Reward_Type.Quest_VipReward_Medal:
                        list.Add(new QuestMedalItem((int)reward.Value, isVIP));
                        break;
                    case Quest_Reward_Type.Quest_Reward_CardFrame:
                        // Value must be a List<QuestCardFrameItem>. Its frames are added as the
                        // reward built them, each carrying its own m_IsVIP rather than the isVIP
                        // worked out above.
                        list.AddRange((List<QuestCardFrameItem>)reward.Value);
                        break;
                }
            }
            return list;
        }

        /// <summary>
        /// A new goal of the type, song goals' own goals included; null for a type with none.
        /// </summary>
        public static IQuestComplete CreateComplete(Quest_Complete_Type type)
        {
            // Each call returns a new instance, so goals are never shared between quests or songs.
            // CompleteMusicInfo also calls this for a song's own goals, which is why the song goal
            // types appear here.
            switch (type)
            {
                case Quest_Complete_Type.Quest_Complete_UseMusic: return new QuestCompleteUseMusic();
                case Quest_Complete_Type.Music_Complete_Scene: return new MusicCompleteScene();
                case Quest_Complete_Type.Music_Complete_Diff: return new MusicCompleteDiff();
                case Quest_Complete_Type.Music_Complete_Model: return new MusicCompleteModel();
                case Quest_Complete_Type.Quest_Complete_FairyLand: return new QuestCompleteFairyLand();
                case Quest_Complete_Type.Quest_Complete_FairyBuyCount: return new QuestCompleteFairyBuyCount();
                case Quest_Complete_Type.Quest_Complete_FairyPassStage: return new QuestCompleteFairyPassStage();
                case Quest_Complete_Type.Quest_Complete_DanceGroupMoneyFire: return new QuestCompleteDanceGroupMoneyFire();
                case Quest_Complete_Type.Quest_Complete_DanceGroupMBFire: return new QuestCompleteDanceGroupMBFire();
                case Quest_Complete_Type.Quest_Complete_Couple_CommonRoomDance: return new QuestCompleteCoupleCommonDance();
                case Quest_Complete_Type.Quest_Complete_Couple_MagicLmapRoomDance: return new QuestCompleteCoupleMagicLmapRoomDance();
                case Quest_Complete_Type.Quest_Complete_Couple_AmuseRoomEffect: return new QuestCompleteCoupleAmuseEffect();
                case Quest_Complete_Type.Quest_Complete_HornKeyword: return new QuestCompleteHornKeyword();
                case Quest_Complete_Type.Quest_Complete_Couple_Online: return new QuestCompleteCoupleOnline();
                case Quest_Complete_Type.Quest_Complete_StarShow_CommonAnnounce: return new QuestCompleteCommonAnnounce();
                case Quest_Complete_Type.Quest_Complete_StarShow_VarietyAnnounce: return new QuestCompleteVarietyAnnounce();
                case Quest_Complete_Type.Quest_Complete_AddIntimacy: return new QuestCompleteAddIntimacy();
                case Quest_Complete_Type.Quest_Complete_InteractiveAction: return new QuestCompleteInteractiveAction();
                case Quest_Complete_Type.EQuest_Complete_StarShow_Praise: return new QuestCompletePraise();
                case Quest_Complete_Type.EQuest_Complete_StarShow_Flowers: return new QuestCompleteFlowers();
                case Quest_Complete_Type.EQuest_Complete_StarShow_BePraise: return new QuestCompleteBePraise();
                case Quest_Complete_Type.EQuest_Complete_StarShow_BeFlowers: return new QuestCompleteBeFlowers();
                case Quest_Complete_Type.EQuest_Complete_DoCallNum: return new QuestCompleteDoCallNum();
                case Quest_Complete_Type.EQuest_Complete_HasChild: return new QuestCompleteHasChild();
                case Quest_Complete_Type.EQuest_Complete_LWStarPrivilege: return new QuestCompleteLWStarPrivilege();
                case Quest_Complete_Type.FashionValue: return new QuestCompleteFashionValue();
                case Quest_Complete_Type.LanternChallenge: return new QuestCompleteLanternChallenge();
                case Quest_Complete_Type.LanternBuyVit: return new QuestCompleteLanternBuyVit();
                case Quest_Complete_Type.LanternUnlockShop: return new QuestCompleteLanternUnlockShop();
                case Quest_Complete_Type.PassMainlineParlose: return new QuestCompletePassMainlineParlose();
                case Quest_Complete_Type.PlayMainlineParlose: return new QuestCompletePlayMainlineParlose();
                case Quest_Complete_Type.PassThemeParlose: return new QuestCompletePassThemeParlose();
                case Quest_Complete_Type.PlayThemeParlose: return new QuestCompletePlayThemeParlose();
                case Quest_Complete_Type.RubMagicLamp: return new QuestCompleteRubMagicLamp();
                case Quest_Complete_Type.LanternGetDust: return new QuestCompleteLanternGetDust();
                case Quest_Complete_Type.LanternCostDust: return new QuestCompleteLanternCostDust();
                case Quest_Complete_Type.LanternTenChallenge: return new QuestCompleteLanternTenChallenge();
                case Quest_Complete_Type.LanternBuyTenChallenge: return new QuestCompleteLanternBuyTenChallenge();
                case Quest_Complete_Type.LanternCostVit: return new QuestCompleteLanternCostVit();
                case Quest_Complete_Type.Child_PlayGame: return new QuestCompleteChildPlayGame();
                case Quest_Complete_Type.Child_Food: return new QuestCompleteChildFood();
                case Quest_Complete_Type.Child_Study: return new QuestCompleteChildStudy();
                case Quest_Complete_Type.Child_Action: return new QuestCompleteChildAction();
                case Quest_Complete_Type.Child_Interact: return new QuestCompleteChildInteract();
                case Quest_Complete_Type.Child_Gril: return new QuestCompleteHasChild_Gril();
                case Quest_Complete_Type.Child_Boy: return new QuestCompleteHasChild_Boy();
                case Quest_Complete_Type.Child_MaxLevel: return new QuestCompleteChildMaxLevel();
                case Quest_Complete_Type.StarMentor_Challenge_Count: return new QuestCompleteStarMentorChallenge();
                case Quest_Complete_Type.StarMentor_Reward_Count: return new QuestCompleteStarMentorReward();
                case Quest_Complete_Type.PickUpItem_Count: return new QuestCompletePickUpItem();
                case Quest_Complete_Type.BreakUpClothes_Count: return new QuestCompleteBreakUpClothes();
                case Quest_Complete_Type.HappyMusic_Count: return new QuestCompleteHappyMusic();
                case Quest_Complete_Type.ChildExplore_Count: return new QuestCompleteChildExplore();
                case Quest_Complete_Type.Scene_Installation_Count: return new QuestCompleteSceneInstallation();
                case Quest_Complete_Type.DiamondLeagueDance_Num: return new QuestCompleteDiamondLeagueDance();
                case Quest_Complete_Type.Quest_Complete_Selection_Join: return new QuestCompleteSelectionJoin();
                case Quest_Complete_Type.Quest_Complete_Selection_Praise: return new QuestCompleteSelectionPraise();
                case Quest_Complete_Type.Quest_Complete_Selection_Gift: return new QuestCompleteSelectionGift();
            }
            // Null tells both Load and CompleteMusicInfo that the bytes that follow cannot be
            // read, and each of them stops there.
            return null;
        }

        /// <summary>
        /// A new reward of the type; null for a type with none.
        /// </summary>
        public static IQuestReward CreateReward(Quest_Reward_Type type)
        {
            // Every reward type that GetRewardInfoList handles has a case here, and so do the
            // kinds that method leaves out, so reading a record is not stopped by a reward that is
            // only hidden from display.
            switch (type)
            {
                case Quest_Reward_Type.Quest_Reward_Exp: return new QuestRewardExp();
                case Quest_Reward_Type.Quest_Reward_Money: return new QuestRewardMoney();
                case Quest_Reward_Type.Quest_Reward_Honor: return new QuestRewardHonor();
                case Quest_Reward_Type.Quest_Reward_Contribution: return new QuestRewardContribution();
                case Quest_Reward_Type.Quest_Reward_VipValue: return new QuestRewardVipValue();
                case Quest_Reward_Type.Quest_Reward_Intimacy: return new QuestRewardIntimacy();
                case Quest_Reward_Type.Quest_Reward_Item: return new QuestRewardItem();
                case Quest_Reward_Type.Quest_Reward_BindMCoin: return new QuestRewardBindMCoin();
                case Quest_Reward_Type.Quest_VipReward_Exp: return new QuestVipRewardExp();
                case Quest_Reward_Type.Quest_VipReward_Money: return new QuestVipRewardMoney();
                case Quest_Reward_Type.Quest_VipReward_Honor: return new QuestVipRewardHonor();
                case Quest_Reward_Type.Quest_VipReward_Contribution: return new QuestVipRewardContribution();
                case Quest_Reward_Type.Quest_VipReward_VipValue: return new QuestVipRewardVipValue();
                case Quest_Reward_Type.Quest_VipReward_Intimacy: return new QuestVipRewardIntimacy();
                case Quest_Reward_Type.Quest_VipReward_Item: return new QuestVipRewardItem();
                case Quest_Reward_Type.Quest_VipReward_BindMCoin: return new QuestVipRewardBindMCoin();
                case Quest_Reward_Type.Quest_Reward_Medal: return new QuestRewardMedal();
                case Quest_Reward_Type.Quest_VipReward_Medal: return new QuestVipRewardMedal();
                case Quest_Reward_Type.Quest_Activeness: return new QuestRewardActiveness();
                case Quest_Reward_Type.Quest_Reward_Charm: return new QuestRewardCharm();
                case Quest_Reward_Type.Quest_Reward_CardFrame: return new QuestRewardCardFrame();
            }
            // Null makes Load log the type and stop the quest table at this record.
            return null;
        }
    }
}

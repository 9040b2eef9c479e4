/*
 * Parses the condition part of quest data from an XQFileStream, with one class per
 * Quest_Condition_Type. Each class reports its type through ConditionType. In Load, each class
 * reads exactly the fields its record holds, in stream order, so the stream position lands on the
 * start of the next record. The values read are not stored in any field. All records share one
 * stream, so a class that reads a field of the wrong width shifts every later read. The two item
 * conditions share QuestConditionItemBase, which reads a counted list of entries and hands each
 * entry to an Item condition obtained from QuestConditionFactory.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    /// <summary>
    /// Base of every condition. The type defaults to Quest_Condition_None and Load reads nothing,
    /// so any subclass whose record carries data must override Load or the stream falls out of
    /// step.
    /// </summary>
    public abstract class IQuestCondition
    {
        public virtual Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_None;
            }
        }

        /// <summary>
        /// The default reads no bytes, which fits only condition types whose record has no payload.
        /// </summary>
        public virtual void Load(XQFileStream xFs)
        {

        }
	}

    /// <summary>
    /// Shared loader for the obtain-item and use-item conditions, whose whole payload is a list of
    /// item entries.
    /// </summary>
    public class QuestConditionItemBase : IQuestCondition
    {
        public override void Load(XQFileStream xFs)
        {
            // The list starts with its entry count as a ushort, so it can hold at most 65535
            // entries. A count of 0 skips the loop and reads nothing more.
            ushort itemnum = xFs.ReadUShort();
            // Example: a count of 2 makes two passes, and each pass reads one uint, one ushort and
            // one int, in that order, as QuestConditionItem.Load defines.
            for (ushort i = 0; i < itemnum; ++i)
            {
                // Each entry is parsed by whatever condition the factory returns for
                // Quest_Condition_Item, so the entry layout lives in that class. The object is
                // dropped once it has loaded.
                IQuestCondition cond = QuestConditionFactory.Instance.Create(Quest_Condition_Type.Quest_Condition_Item);
                cond.Load(xFs);
            }
        }
    }

    /**
     * 条件：拥有道具
     */
    public class QuestConditionObtainItem : QuestConditionItemBase
    {
        /// <summary>
        /// Only the reported type differs from QuestConditionUseItem. Both read the same item list
        /// through the inherited Load.
        /// </summary>
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_ObtainItem;
            }
        }

        /// <summary>
        /// Create, here and in every condition class below, takes no arguments and returns a new
        /// instance on each call.
        /// </summary>
        public static IQuestCondition Create()
        {
            return new QuestConditionObtainItem();
        }
    }

    /**
     * 条件：使用道具
     */
    public class QuestConditionUseItem : QuestConditionItemBase
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_UseItem;
            }
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionUseItem();
        }
    }

    /**
     * 条件：玩家等级大于指定等级
     */
    public class QuestConditionLevelMin : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_LevelMin;
            }
        }

        /// <summary>
        /// Reads the level threshold as a ushort only to advance the stream past it.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionLevelMin();
        }
    }

    /**
     * 条件：玩家VIP等级大于指定等级
     */
    public class QuestConditionVipLevel : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_VipLevel;
            }
        }

        /// <summary>
        /// Same single-ushort layout as the player-level condition.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionVipLevel();
        }
    }

    /**
     * 条件：玩家性别
     */
    public class QuestConditionSex : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_Sex;
            }
        }

        /// <summary>
        /// A one-byte field. Reading a wider type here would misalign every condition after it.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadByte();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionSex();
        }
    }

    /**
     * 条件：玩家星座
     */
    public class QuestConditionXingZuo : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_XingZuo;
            }
        }

        /// <summary>
        /// One byte, like the sex condition.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadByte();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionXingZuo();
        }
    }

    /**
     * 条件：玩家是否有情侣
     */
    public class QuestConditionHasLover : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_HasLover;
            }
        }

        /// <summary>
        /// A one-byte flag, read with ReadByte rather than the ReadBool used by the dance-group
        /// flag.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadByte();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionHasLover();
        }
    }

    /**
     * 条件：玩家是否结婚
     */
    public class QuestConditionHasMarried : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_HasMarried;
            }
        }

        /// <summary>
        /// One byte, read the same way as the lover flag.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadByte();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionHasMarried();
        }
    }

    /**
     * 条件：好感度
     */
    public class QuestConditionIntimacy : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_Intimacy;
            }
        }

        /// <summary>
        /// Reads a full int rather than the ushort used by the level thresholds, so this record is
        /// wider than those.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadInt();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionIntimacy();
        }
    }

    /**
     * 条件：前置任务
     */
    public class QuestConditionPreQuest : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_PreQuest;
            }
        }

        /// <summary>
        /// The prior quest is referenced by one ushort field.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionPreQuest();
        }
    }

    /**
     * 条件：主人是否在家族
     */
    public class QuestConditionHasDanceGroup : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_HasDanceGroup;
            }
        }

        /// <summary>
        /// ReadBool takes a ref argument, so a local has to exist to receive the flag even though
        /// nothing uses it after the call.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            bool is_in_group = false;
            xFs.ReadBool(ref is_in_group);
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionHasDanceGroup();
        }
    }

    /**
     * 条件：主人家族贡献度
     */
    public class QuestConditionDanceGroupContribution : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_DanceGroupContribution;
            }
        }

        /// <summary>
        /// Contribution is stored as an int, unlike the ushort group level.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadInt();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionDanceGroupContribution();
        }
    }

    /**
     * 条件：主人家族等级
     */
    public class QuestConditionDanceGroupLevel : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_DanceGroupLevel;
            }
        }

        /// <summary>
        /// Group level is one ushort field.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionDanceGroupLevel();
        }
    }

    /**
     * 条件：拥有指定道具指定数量
     */
    public class QuestConditionItem : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_Item;
            }
        }

        /// <summary>
        /// One item entry is three fields in fixed order: a uint, then a ushort, then an int.
        /// QuestConditionItemBase depends on this layout for every entry in its list.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUInt();
            xFs.ReadUShort();
            xFs.ReadInt();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionItem();
        }
    }

    /**
     * 条件：主人充值版
     */
    public class QuestConditionChargeVersion : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.Quest_Condition_ChargeVersion;
            }
        }

        /// <summary>
        /// One bool field, read through the ref form of ReadBool.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            bool is_charge = false;
            xFs.ReadBool(ref is_charge);
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionChargeVersion();
        }
    }

    /**
     * 条件：时尚值
     */
    public class QuestConditionFashionValue : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.FashionValue;
            }
        }

        /// <summary>
        /// The fashion value threshold is one ushort field.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionFashionValue();
        }
    }

	 /**
     * 条件：魔法灯舞力
     */
    public class QuestConditionMagicLampDance : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.MagicLampDance;
            }
        }

        /// <summary>
        /// One ushort field.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionMagicLampDance();
        }
    }

    /**
     * 条件：创意灯是否购买过VIT
     */
    public class QuestConditionLanternBuyVit : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.LanternBuyVit;
            }
        }

        /// <summary>
        /// Each of the three lantern conditions carries just one bool, read the same way as the
        /// charge-version flag.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            bool is_charge = false;
            xFs.ReadBool(ref is_charge);
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionLanternBuyVit();
        }
    }

    /**
     * 条件：创意灯消耗VIT是否到达一定数额
     */
    public class QuestConditionLanternCostVit : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.LanternCostVit;
            }
        }

        /// <summary>
        /// One bool, the same layout as the other lantern conditions.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            bool is_charge = false;
            xFs.ReadBool(ref is_charge);
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionLanternCostVit();
        }
    }

    /**
     * 条件：创意灯获得VIT是否到达一定数额
     */
    public class QuestConditionLanternGetVit : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.LanternGetVit;
            }
        }

        /// <summary>
        /// One bool, the same layout as the other lantern conditions.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            bool is_charge = false;
            xFs.ReadBool(ref is_charge);
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionLanternGetVit();
        }
    }

    /**
     * 条件：最近激活的主线关卡
     */
    public class QuestConditionActivedMainlineParclose : IQuestCondition
    {
        public override Quest_Condition_Type ConditionType
        {
            get
            {
                return Quest_Condition_Type.ActivedMainlineParclose;
            }
        }

        /// <summary>
        /// The stage is referenced by one ushort field.
        /// </summary>
        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort();
        }

        public static IQuestCondition Create()
        {
            return new QuestConditionActivedMainlineParclose();
        }
    }
}

/*
 * Defines row types for several static tables; each row is filled by reading its fields from an
 * XQFileStream in a fixed order. Every Load returns false without reading when the stream is null
 * or not open. Otherwise it reads one row and returns true, so the field order in each Load must
 * match the file exactly. Types keyed by a uint expose it as ID; the ushort-keyed types expose Key
 * and treat a key of 0 as invalid data. Lists inside a row are stored as a ushort count followed
 * by that many entries.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Child
{
    /// <summary>
    /// 宠物玩耍动作表
    /// </summary>
    public class PlayAnimationInfo : IPlayAnimationInfo, IStaticDataBase
    {
        public PlayAnimationInfo()
        { 
        }
        
        /// <summary>
        /// The ID is the animation id itself, which is the first field of the row.
        /// </summary>
        public uint ID
        {
            get { return AnimationID; }
        }
        public uint AnimationID { get; private set; }

        public string AnimationName { get; private set; }    //动作名称

        public byte PlayMode { get; private set; }              //播放模式 

        public byte Layer { get; private set; }                 //播放层

        public byte Weight { get; private set; }                //权重

        public float Speed
        {
            // Fixed at 1 and not part of the row's data.
            get { return 1; }
        }  //播放速度

        /// <summary>
        /// Field order: uint id, string name, then play mode, layer and weight as one byte each.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            AnimationID = file.ReadUInt();
            AnimationName = file.ReadString();
            PlayMode = file.ReadByte();
            Layer = file.ReadByte();
            Weight = file.ReadByte();

            return true;
        }
       
    }

    /// <summary>
    /// State row keyed by StateID, with two animation id lists (BoyAniList and GrilAniList), a
    /// GapTime list and a trailing uint.
    /// </summary>
    public class ChildAniList : IStaticDataBase
    {
        public ChildAniList()
        { 
        }

        public uint StateID { get;private set; }        //状态ID    
        public System.Collections.Generic.List<uint> BoyAniList { get; private set; }        //男动作列表    
        public System.Collections.Generic.List<uint> GrilAniList { get; private set; }           //女动作列表    
        public System.Collections.Generic.List<uint> GapTime { get;private set; }                 //间隔时间
        public uint m_PlayMode { get; private set; } 

        public uint ID
        {
            get {return StateID;}
        }
        public bool  Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            // Layout: uint state id, then three ushort-prefixed uint lists in the order
            // BoyAniList, GrilAniList, GapTime, then one uint for m_PlayMode. One count variable
            // is reused for all three lists.
            this.StateID = file.ReadUInt();
            System.Collections.Generic.List<uint> AniBoyList = new System.Collections.Generic.List<uint>();
            ushort BoyAniCount = file.ReadUShort();
            for (int i = 0; i < BoyAniCount; ++i)
            {
                uint boyAni = file.ReadUInt();
                AniBoyList.Add(boyAni);
            }

            // Each list is always assigned, and is empty when its count is 0.
            this.BoyAniList = AniBoyList;

            System.Collections.Generic.List<uint> AniGrilList = new System.Collections.Generic.List<uint>();
            BoyAniCount = file.ReadUShort();
            for (int i = 0; i < BoyAniCount; ++i)
            {
                uint boyAni = file.ReadUInt();
                AniGrilList.Add(boyAni);
            }
            this.GrilAniList = AniGrilList;

            System.Collections.Generic.List<uint> gaptimes = new System.Collections.Generic.List<uint>();
            BoyAniCount = file.ReadUShort();
            for (int i = 0; i < BoyAniCount; ++i)
            {
                uint boyAni = file.ReadUInt();
                gaptimes .Add(boyAni);
            }
            this.GapTime = gaptimes;
            this.m_PlayMode = file.ReadUInt();

            return true;
 
        }
    }

    /// <summary>
    /// Per-level row keyed by ChildLevel.
    /// </summary>
    public class ChildLevelConfig : IStaticDataBase<ushort>
    {
        public ChildLevelConfig()
        { 
        }

        public ushort ChildLevel { get; private set; }                           //宠物等级
        public uint FatigueValue { get; private set; }                           //疲劳值
        public uint MoodVlaue { get; private set; }                              //心情值
        public uint EatTimes { get; private set; }                               //投食次数
        public string Action { get; private set; }                               //技能
        public uint ShineValue { get; private set; }                             //灵光值
        public ushort TitaiAddtion { get; private set; }                         //体态加成
        public uint UpperLimit { get; private set; }                             //上限值

        public ushort Key
        {
            get { return ChildLevel; }
        }

        public bool IsDataValid
        {
            // A row whose level is 0 counts as invalid.
            get { return ChildLevel > 0; }
        }

        /// <summary>
        /// Field order: ushort level, three uints, string Action, uint, ushort, uint.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            ChildLevel = file.ReadUShort();
            FatigueValue = file.ReadUInt();
            MoodVlaue = file.ReadUInt();
            EatTimes = file.ReadUInt();
            Action = file.ReadString();
            ShineValue = file.ReadUInt();
            TitaiAddtion = file.ReadUShort();
            UpperLimit = file.ReadUInt();

            return true;
        }
    }

    /// <summary>
    /// Item row keyed by PorpsId, with model names, three signed values and two id lists.
    /// </summary>
    public class ChildPropInfo : IStaticDataBase
    {
        public ChildPropInfo()
        { 
        }

        public uint PorpsId { get; private set; }                             //道具id
        public uint ActionID { get; private set; }                              //动作ID
        public System.Collections.Generic.List<string> Model { get; private set; }                                //模型
        public int FatigueValue { get; private set; }                            //疲劳值
        public int MoodVlaue { get; private set; }                               //心情值
        public int ExpValue { get; private set; }                                //体态值
        public System.Collections.Generic.List<uint> BoyItemCloth { get; private set; }  //服装id列表
        public System.Collections.Generic.List<uint> GrilItemCloth { get; private set; }


        public uint ID
        {
            get { return PorpsId; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }
            PorpsId = file.ReadUInt();
            ActionID = file.ReadUInt();
            // Model names come from one string split on '|': "a|b" gives ["a", "b"], and an empty
            // string gives one empty entry, not an empty list.
            string[] SplitString = file.ReadString().Split('|');
            Model = new System.Collections.Generic.List<string>(SplitString);
            // These three are read as signed ints, so negative values are possible.
            FatigueValue = file.ReadInt();
            MoodVlaue = file.ReadInt();
            ExpValue = file.ReadInt();

            // Two ushort-prefixed uint lists follow, BoyItemCloth and then GrilItemCloth. Both
            // lists are always created, and each is empty when its count is 0.
            ushort ItemCount = file.ReadUShort();
            BoyItemCloth = new System.Collections.Generic.List<uint>();
            for (int i = 0; i < ItemCount; ++i)
            {
                uint cloth = file.ReadUInt();
                BoyItemCloth.Add(cloth);
            }

            ItemCount = file.ReadUShort();
            GrilItemCloth = new System.Collections.Generic.List<uint>();
            for (int i = 0; i < ItemCount; ++i)
            {
                uint cloth = file.ReadUInt();
                GrilItemCloth.Add(cloth);
            }




            return true;
        }
    }

    /// <summary>
    /// Row keyed by Level, with two uint bounds and a float value.
    /// </summary>
    public class ChildMoodValueInfo : IStaticDataBase<ushort>
    {
        public ChildMoodValueInfo()
        { 
        }

        /// <summary>
        /// 唯一Id
        /// </summary>
        public ushort Level { get; private set; }                              //心情等级ID
        public uint LowerLimit { get; private set; }                             //下限值
        public uint UpLimit { get; private set; }                                //心情值
        public float BonusValue { get; private set; }                           //双倍几率

        public ushort Key
        {
            get { return Level; }
        }

        public bool IsDataValid
        {
            // Level 0 marks the row as invalid.
            get { return Level > 0; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            // Field order: ushort, two uints, float.
            Level = file.ReadUShort();
            LowerLimit = file.ReadUInt();
            UpLimit = file.ReadUInt();
            BonusValue = file.ReadFloat();

            return true;
        }
    }

    /// <summary>
    /// Task row keyed by TaskID: three text fields, a reward parsed from a string, then numeric
    /// requirements and payouts.
    /// </summary>
    public class ChildExploreInfo : IStaticDataBase<ushort>
    {
        public ChildExploreInfo()
        { 
        }

        public ushort TaskID { get; private set; }                          //任务ID
        public string TaskName { get; private set; }                        //任务名称
        public string TaskAsk { get; private set; }                         //任务简介
        public string TaskDescription { get; private set; }                 //任务叙述
        public LoveDance.Client.Data.Item.CItemReward TaskProp { get; private set; }                  //任务道具
        public ushort NeedPower { get; private set; }                             //需要体力
        public byte ChildCount { get; private set; }                            //同行参加数量
        public byte Condition { get; private set; }                            //条件
        public ushort ConditionValue { get; private set; }                        //条件值         
        public uint ExploreTime { get; private set; }                             //探险时间
        public ushort DropCount { get; private set; }                             //掉落Id
        public uint ExpValue { get; private set; }                              //Exp值
        public byte MoneyType { get; private set; }                            //收益类型
        public uint Money { get; private set; }                                 //收益


        public ushort Key
        {
            get { return TaskID; }
        }

        public bool IsDataValid
        {
            // TaskID 0 marks the row as invalid.
            get { return TaskID > 0; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            TaskID = file.ReadUShort();
            TaskName = file.ReadString();
            TaskAsk = file.ReadString();
            TaskDescription = file.ReadString();

            // Each load creates a new CItemReward and fills it from one string field through
            // LoadByString.
            TaskProp = new LoveDance.Client.Data.Item.CItemReward();
            TaskProp.LoadByString(file.ReadString());

            // The remaining fields, in order: ushort, byte, byte, ushort, uint, ushort, uint,
            // byte, uint.
            NeedPower = file.ReadUShort();
            ChildCount = file.ReadByte();
            Condition = file.ReadByte();
            ConditionValue = file.ReadUShort();
            ExploreTime = file.ReadUInt();
            DropCount = file.ReadUShort();
            ExpValue = file.ReadUInt();
            MoneyType = file.ReadByte();
            Money = file.ReadUInt();


            return true;
        }
    }

    public class ExploreNormalReward : IStaticDataBase
    {
        public ExploreNormalReward()
        {
        }

        /// <summary>
        /// Exposes the ushort Index widened to a uint ID.
        /// </summary>
        public uint ID
        {
            get { return Index; }
        }

        public ushort Index { get; private set; }                    //掉落索引
        public uint ItemID { get; private set; }                     //奖励道具ID
        public ushort ItemCount { get; private set; }                //奖励道具数量
        public int ItemTime { get; private set; }                    //限时道具（-1为永久）
        public byte Sex { get; private set; }                        //性别（0为通用，1为男，2为女）


        /// <summary>
        /// Field order: ushort index, uint item id, ushort count, signed int time, byte sex.
        /// </summary>
        public bool  Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            Index = file.ReadUShort();
            ItemID = file.ReadUInt();
            ItemCount = file.ReadUShort();
            ItemTime = file.ReadInt();
            Sex = file.ReadByte();

            return true;
        }
    }
}

/*
 * Star level data: per-level upgrade cost rows, two body part tables of float factors, and a table
 * giving the highest star level for each effect level. StarLevelMgr.Load reads all of them in
 * sequence from one stream. BasicAddInfo parses a comma-separated add type and value, which the
 * cost rows use for Score. The lookups clamp a requested star level to that level's maximum,
 * default a body part factor to 1 when the part is absent, and turn a star level into five sprite
 * names for display. Each cost row's MaxStarLevel reads back through StaticData.StarLevelMgr, so
 * the max table must be loaded before it is used.
 */
namespace LoveDance.Client.Data.StarLevel
{
    using System.Collections.Generic;

    using LoveDance.Client.Common;

    /// <summary>
    /// 星级升级消耗数据类
    /// </summary>
    public class StarLevelUpBasicConsume : IStaticDataBase, IXQFileLoadable
    {
        /// <summary>
        /// 获取该升级消耗的等级
        /// </summary>
        public byte EffectLevel { get; private set; }

        /// <summary>
        /// 获取该升级消耗的星级
        /// </summary>
        public ushort StarLevel { get; private set; }

        /// <summary>
        /// 获取该升级消耗
        /// </summary>
        public ushort Cost { get; private set; }

        /// <summary>
        /// 获取增加或降低的动作评分
        /// </summary>
        public BasicAddInfo Score { get; private set; }

        /// <summary>
        /// 获取星级成功的概率（万分点）
        /// </summary>
        public ushort SuccessPR { get; private set; }

        /// <summary>
        /// 获取返回水晶的消耗（万分点）
        /// </summary>
        public ushort ReturnCost { get; private set; }

        /// <summary>
        /// 获取暴击概率（万分点）
        /// </summary>
        public ushort CriticalPR { get; private set; }

        /// <summary>
        /// 获取降低星级需要的消耗（万分点）
        /// </summary>
        public ushort StarDownConsume { get; private set; }

        /// <summary>
        /// 获取对应等级下的最大星级数
        /// </summary>
        public uint MaxStarLevel 
        {
            // Not stored in the row. On each access it is looked up in the max star table through
            // StaticData.StarLevelMgr by this row's EffectLevel, and it is 0 when that level has
            // no entry.
            get
            {
                return StaticData.StarLevelMgr.GetMaxStarLevel(EffectLevel);
            }
        }
        
        /// <summary>
        /// 从文件流加载星级消耗数据
        /// </summary>
        /// <param name="file">包含数据的文件流</param>
        /// <returns>返回是否成功加载星级消耗数据</returns>
        public bool Load(XQFileStream file)
        {
            // Fields are read in the stream's order: a byte level, ushort star level and cost, a
            // string parsed into Score, then four ushort values. Any change to this order
            // misaligns every later field and row.
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            this.EffectLevel = file.ReadByte();
            this.StarLevel = file.ReadUShort();
            this.Cost = file.ReadUShort();
            this.Score = new BasicAddInfo(file.ReadString());
            this.SuccessPR = file.ReadUShort();
            this.ReturnCost = file.ReadUShort();
            this.CriticalPR = file.ReadUShort();
            this.StarDownConsume = file.ReadUShort();
            return true;
        }

        /// <summary>
        /// ID is the effect level, so several rows for different star levels share one ID. The
        /// manager keeps these rows in a list and matches on both level and star level.
        /// </summary>
        public uint ID
        {
            get 
            {
                return EffectLevel;
            }
        }
    }

    /// <summary>
    /// 身体部位的修正数据类
    /// </summary>
    public class StarLevelUpBoadyPart : IStaticDataBase<uint>, IXQFileLoadable
    {
        /// <summary>
        /// 获取身体部位type值
        /// </summary>
        public byte BodayPartID { get; private set; }

        /// <summary>
        /// 获取身体部位名称
        /// </summary>
        public string BodayPartName { get; private set; }

        /// <summary>
        /// 获取身体部位修正系数
        /// </summary>
        public float BodayPartModulus { get; private set; }

        /// <summary>
        /// 获取该数据的唯一识别key值
        /// </summary>
        public uint Key
        {
            get 
            {
                return this.BodayPartID;
            }
        }

        /// <summary>
        /// 获取该数据是否合法
        /// </summary>
        public bool IsDataValid
        {
            get 
            {
                return this.BodayPartID > -1;
            }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            // Reads a byte type, a string name and a float factor, in that order. This same row
            // layout serves both body part tables that the manager loads.
            this.BodayPartID = file.ReadByte();
            this.BodayPartName = file.ReadString();
            this.BodayPartModulus = file.ReadFloat();
            return true;
        }
    }

    /// <summary>
    /// 基础信息
    /// </summary>
    public class BasicAddInfo
    {
        /// <summary>
        /// 加成类型（0按乘法，1按加法）
        /// </summary>
        public byte m_AddType;

        /// <summary>
        /// 加成值
        /// </summary>
        public uint m_AddValue;

        public BasicAddInfo()
        {
        }

        /// <summary>
        /// Splits on commas: the first part becomes m_AddType and the second, if present, becomes
        /// m_AddValue; any further parts are ignored. TryParse leaves a field at 0 when its part is
        /// not a number. So "1,200" gives type 1 and value 200, "1" gives type 1 and value 0, and a
        /// null string leaves both at 0.
        /// </summary>
        public BasicAddInfo(string value)
        {
            if (value != null)
            {
                string[] arrStrValue = value.Split(',');
                byte.TryParse(arrStrValue[0], out m_AddType);
                if (arrStrValue.Length > 1)
                {
                    uint.TryParse(arrStrValue[1], out m_AddValue);
                }
            }
        }
    }

    /// <summary>
    /// 星级等级对应的最大星级和最大暴击星级配置数据类
    /// </summary>
    public class MaxStarLevelInfo : IStaticDataBase<uint>, IXQFileLoadable
    {
        /// <summary>
        /// 获取该星级信息所属的等级
        /// </summary>
        public uint EffectLevel { get; private set; }

        /// <summary>
        /// 获取该等级最大的星级数
        /// </summary>
        public ushort MaxStarLevel { get; private set; }

        /// <summary>
        /// 获取该等级最大的暴击星级数
        /// </summary>
        public ushort MaxCriticalStarLevel { get; private set; }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            // This is the same byte, ushort, ushort row layout that StarLevelMgr.Load reads by
            // hand for its max star table; the byte level is stored widened to uint.
            this.EffectLevel = file.ReadByte();
            this.MaxStarLevel = file.ReadUShort();
            this.MaxCriticalStarLevel = file.ReadUShort();
            return true;
        }

        public uint Key
        {
            get
            {
                return EffectLevel;
            }
        }

        public bool IsDataValid
        {
            get 
            {
                return EffectLevel != 0;
            }
        }
    }
    
    /// <summary>
    /// 星级系统数据管理类
    /// </summary>
    public class StarLevelMgr : StaticDataMgrBase, IXQFileLoadable
    {
        /// <summary>
        /// 星级升级消耗数据集
        /// </summary>
        private List<StarLevelUpBasicConsume> m_UpBasicConsumList;

        /// <summary>
        /// 星级升级时消耗的水晶道具Id
        /// </summary>
        public uint StarUpConsumeItemId;

        /// <summary>
        /// 星级降级时消耗的水晶道具Id
        /// </summary>
        public uint StarDownConsumeItemId;

        /// <summary>
        /// 身体部位升级后增加或减少的修正数据集
        /// </summary>
        private Dictionary<uint, StarLevelUpBoadyPart> m_LevelUpBoadyPartDic;

        /// <summary>
        /// 身体部位的加成倍率
        /// </summary>
        private Dictionary<uint, StarLevelUpBoadyPart> m_BoadyPartAddDic;

        /// <summary>
        /// 星级配置文件
        /// </summary>
        private Dictionary<byte, ushort> m_MaxStarLevelInfoDic;

        /// <summary>
        /// 星级数据管理对象默认构造方法
        /// </summary>
        public StarLevelMgr() 
        {

        }

        /// <summary>
        /// 加载xq_starlevelconsume.dat文件
        /// </summary>
        /// <param name="file">包含星级消耗数据的文件流</param>
        /// <returns>成功加载返回true，否则返回false</returns>
        public bool Load(XQFileStream file)
        {
            // The sections share one stream, so they must be read in this order: cost rows, body
            // part factors, body part add rates, the max star table, then the two consume item
            // ids. Each Load call replaces all four collections with new ones.
            this.m_UpBasicConsumList = new List<StarLevelUpBasicConsume>();
            this._Load<StarLevelUpBasicConsume>(file, this.m_UpBasicConsumList);

            this.m_LevelUpBoadyPartDic = new Dictionary<uint, StarLevelUpBoadyPart>();
            _Load<uint, StarLevelUpBoadyPart>(file, this.m_LevelUpBoadyPartDic);

            this.m_BoadyPartAddDic = new Dictionary<uint, StarLevelUpBoadyPart>();
            _Load<uint, StarLevelUpBoadyPart>(file, this.m_BoadyPartAddDic);

            this.m_MaxStarLevelInfoDic = new Dictionary<byte, ushort>();
            // The max star table is read by hand: a ushort row count, then for each row a byte
            // effect level, a ushort max star level and a second ushort that is read to keep the
            // stream position. A later row with the same level overwrites an earlier one.
            ushort num = file.ReadUShort();
            for (int i = 0; i < num; i++)
            {
                byte effectLevel = file.ReadByte();
                ushort maxStarLevel = file.ReadUShort();
                file.ReadUShort();
                this.m_MaxStarLevelInfoDic[effectLevel] = maxStarLevel;
            }

            // This ushort sits between the max star table and the two item ids, and reading it
            // keeps the ids aligned with the stream.
            num = file.ReadUShort();
            StarUpConsumeItemId = file.ReadUInt();
            StarDownConsumeItemId = file.ReadUInt();
            return true;
        }

        /// <summary>
        /// 根据等级和星级信息查找星级消耗数据
        /// </summary>
        /// <param name="effectLevel">所属等级</param>
        /// <param name="starLevel">星级</param>
        /// <returns>找到则返回星级消耗数据类，否则返回null</returns>
        public StarLevelUpBasicConsume GetBasucConsumeByLevel(byte effectLevel, byte starLevel)
        {
            // Scans the list for the first row whose EffectLevel matches and whose StarLevel
            // equals the requested star level clamped to that level's maximum. For example, with a
            // maximum of 10 for level 3, asking for star 12 returns the level 3 star 10 row, while
            // star 7 returns the star 7 row. A level with no max entry has a maximum of 0, so any
            // positive star is matched against star 0. The result is null when nothing matches or
            // the list is not loaded.
            StarLevelUpBasicConsume consume = null;
            if(this.m_UpBasicConsumList != null)
            {
                for(int i = 0; i < this.m_UpBasicConsumList.Count; i ++)
                {
                    if(this.m_UpBasicConsumList[i].EffectLevel == effectLevel)
                    {
                        if(this.m_UpBasicConsumList[i].StarLevel == (starLevel > this.m_UpBasicConsumList[i].MaxStarLevel ? this.m_UpBasicConsumList[i].MaxStarLevel : starLevel))
                        {
                            consume = this.m_UpBasicConsumList[i];
                            break;
                        }
                    }
                }
            }
            return consume;
        }

        /// <summary>
        /// 根据部位的boadyType值查找修正系数
        /// </summary>
        /// <param name="boadyType">身体部位的boadyType值</param>
        /// <returns>没找到则返回1.0</returns>
        public float GetBoadyModulusByType(uint boadyType)
        {
            StarLevelUpBoadyPart boady = null;
            // Also returns 1 when Load has not run, since the table is then null.
            if (this.m_LevelUpBoadyPartDic != null && this.m_LevelUpBoadyPartDic.ContainsKey(boadyType))
            {
                boady = this.m_LevelUpBoadyPartDic[boadyType];
            }

            if(boady == null)
            {
                return 1f;
            }

            return boady.BodayPartModulus;
        }

        /// <summary>
        /// 根据部位的boadyType值查找修正系数
        /// </summary>
        /// <param name="boadyType">身体部位的boadyType值</param>
        /// <returns>没找到则返回1.0</returns>
        public float GetBoadyAddByType(uint boadyType)
        {
            StarLevelUpBoadyPart boady = null;
            // Same lookup as GetBoadyModulusByType, but on the second body part table loaded; the
            // value returned is that row's BodayPartModulus field.
            if (this.m_BoadyPartAddDic != null && this.m_BoadyPartAddDic.ContainsKey(boadyType))
            {
                boady = this.m_BoadyPartAddDic[boadyType];
            }
            if (boady == null)
            {
                return 1f;
            }
            return boady.BodayPartModulus;
        }

        /// <summary>
        /// 根据等级获星级配置中对应等级下的星级数
        /// </summary>
        /// <param name="effectLevel">等级</param>
        /// <returns>等级对应的最大星级数</returns>
        public uint GetMaxStarLevel(byte effectLevel)
        {
            // Returns 0 for a level with no entry or before Load. GetBasucConsumeByLevel and
            // StarLevelUpBasicConsume.MaxStarLevel rely on this value for clamping.
            uint maxStarlevel = 0;
            if (this.m_MaxStarLevelInfoDic != null && this.m_MaxStarLevelInfoDic.ContainsKey(effectLevel))
            {
                maxStarlevel = this.m_MaxStarLevelInfoDic[effectLevel];
            }
            return maxStarlevel;
        }

        /// <summary>
        /// Builds the five sprite names used to show a star level. Every five stars form a tier
        /// with its own pair of background and filled sprite names, and the stars within the
        /// current tier are filled from the left.
        /// </summary>
        public string[] GetShowStarSpriteNameArr(int starLevel)
        {
            string[] spriteNameArr = new string[5];

            string bckSpriteName = null;
            string curSpriteName = null;

            // The tier is (starLevel - 1) / 5, so stars 1-5 are tier 0, 6-10 are tier 1, and so on
            // up to stars 26-30 in tier 5. Star 0 and below use tier 0. Above 30 no case matches,
            // and both names stay null.
            int level = starLevel > 0 ? (starLevel - 1) / 5 : 0;
                      
            switch(level)
            {
                case 0:
                    {
                        bckSpriteName = "t_xing1";
                        curSpriteName = "t_xing";

                        break;
                    }
                case 1:
                    {
                        bckSpriteName = "t_xing1";
                        curSpriteName = "t_xing2";

                        break;
                    }
                case 2:
                    {
                        bckSpriteName = "t_yue1";
                        curSpriteName = "t_yue";

                        break;
                    }
                case 3:
                    {
                        bckSpriteName = "t_yue1";
                        curSpriteName = "t_yue2";

                        break;
                    }
                case 4:
                    {
                        bckSpriteName = "t_yang_1";
                        curSpriteName = "t_yang";

                        break;
                    }
                case 5:
                    {
                        bckSpriteName = "t_yang_1";
                        curSpriteName = "t_yang_2";

                        break;
                    }
                default:
                    break;
            }

            // mod is the number of filled slots in the current tier. For example, star 7 is tier 1
            // with mod 2, giving two filled names then three background names. Star 10 has mod 0
            // and fills all five, while star 0 shows all five as background.
            int mod = starLevel % 5;

            if(mod == 0)
            {
                if(starLevel == 0)
                {
                    for(int spriteIndex = 0; spriteIndex < spriteNameArr.Length; spriteIndex ++)
                    {
                        spriteNameArr[spriteIndex] = bckSpriteName;
                    }
                }
                else
                {
                    for(int spriteIndex = 0; spriteIndex < spriteNameArr.Length; spriteIndex ++)
                    {
                        spriteNameArr[spriteIndex] = curSpriteName;
                    }
                }
            }
            else
            {
                for(int spriteIndex = 0; spriteIndex < spriteNameArr.Length; spriteIndex ++)
                {
                    if(spriteIndex < mod)
                    {
                        spriteNameArr[spriteIndex] = curSpriteName;
                    }
                    else
                    {
                        spriteNameArr[spriteIndex] = bckSpriteName;
                    }
                }
            }

            return spriteNameArr;
        }
    }
}

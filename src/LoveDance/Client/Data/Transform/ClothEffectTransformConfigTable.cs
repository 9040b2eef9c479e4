/*
 * Loads the theme equipment tables and answers lookups across them. CTransfomrInfoMgr.Load reads
 * transform looks and links each outfit item type to its transform. LoadEffectTransfrom reads four
 * consecutive tables from one stream: theme records, power configs, amusement styles and theme
 * animations. While reading, callbacks build reverse maps from amusement ID, male and female idle
 * transform, animation ID and horn type back to the theme ID, plus a flat list of animation
 * transform values. Lookups chain through these maps and return null or 0 when an ID is missing.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Data.Transform
{
    /// <summary>
    /// 主题装备基础信息
    /// </summary>
    public class CClothEffectTransformInfo : IStaticDataBase
    {
        /// <summary>
        /// 装备组ID
        /// </summary>
        public uint ID { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// 男性待机变身
        /// </summary>
        public uint MaleTransformID { get; private set; }

        /// <summary>
        /// 男性舞蹈变身
        /// </summary>
        public uint MaleDanceTransformID { get; private set; }

        /// <summary>
        /// 女性待机变身
        /// </summary>
        public uint FemaleTransformID { get; private set; }

        /// <summary>
        /// 女性舞蹈变身
        /// </summary>
        public uint FemaleDanceTransformID { get; private set; }

        /// <summary>
        /// Power IDs read in Load as a count-prefixed list. Load appends without clearing.
        /// </summary>
        public List<uint> ListPowerID = new List<uint>();

        public uint RightID { get; private set; }

        /// <summary>
        /// 主题套装ID
        /// </summary>
        public uint EffectSuitID { get; private set; }

        public uint SealItemType { get; private set; }

        /// <summary>
        /// 主题装备必出封印名
        /// </summary>
        public string SealName { get; private set; }

        /// <summary>
        /// 称号名
        /// </summary>
        public string TitleName { get; private set; }

        /// <summary>
        ///       称号特效资源名
        /// </summary>
        public string TitleEffectResName { get; private set; }

        /// <summary>
        ///       称号UI特效资源名
        /// </summary>
        public string TitleEffectUIResName { get; private set; }

        /// <summary>
        /// 称号大小
        /// </summary>
        public uint TitleEffectWidth { get; private set; }

        /// <summary>
        /// 主题舞房ID
        /// </summary>
        public uint RoomSceneID { get; private set; }

        /// <summary>
        /// 主题游艺场ID
        /// </summary>
        public uint AmusementID { get; private set; }

        /// <summary>
        /// Read as a uint and narrowed to a byte, so only the low 8 bits survive: a stored 300
        /// becomes 44.
        /// </summary>
        public byte HornType { get; private set; }

        /// <summary>
        /// 主题ID
        /// </summary>
        public uint AniID { get; private set; }

        /// <summary>
        /// The read order is the record layout. ID and EffectSuitID are read signed and then cast
        /// to uint.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            ID = (uint)xFs.ReadInt();
            Name = xFs.ReadString();
            MaleTransformID = xFs.ReadUInt();
            MaleDanceTransformID = xFs.ReadUInt();
            FemaleTransformID = xFs.ReadUInt();
            FemaleDanceTransformID = xFs.ReadUInt();
            // A ushort count comes first, followed by that many uint power IDs. A count of 0
            // leaves the list empty.
            ushort tempLength = xFs.ReadUShort();
            for (int tempI = 0; tempI < tempLength; tempI++)
            {
                ListPowerID.Add(xFs.ReadUInt());
            }
            EffectSuitID = (uint)xFs.ReadInt();
            SealItemType = xFs.ReadUInt();
            SealName = xFs.ReadString();
            TitleName = xFs.ReadString();
            TitleEffectResName = xFs.ReadString();
            TitleEffectUIResName = xFs.ReadString();
            TitleEffectWidth = xFs.ReadUInt();
            // This value is read and discarded so that the fields after it stay aligned.
            xFs.ReadUInt();
            RoomSceneID = xFs.ReadUInt();
            AmusementID = xFs.ReadUInt();
            HornType = (byte)xFs.ReadUInt();
            AniID = xFs.ReadUInt();
            return true;
        }

        /// <summary>
        /// The flag picks between the male and female idle transform IDs.
        /// </summary>
        public uint GetTransformID(bool isBoy)
        {
            if (isBoy)
            {
                return MaleTransformID;
            }
            else
            {
                return FemaleTransformID;
            }
        }

        /// <summary>
        /// Same choice as GetTransformID, but for the dance transform IDs.
        /// </summary>
        public uint GetDanceTransformID(bool isBoy)
        {
            if (isBoy)
            {
                return MaleDanceTransformID;
            }
            else
            {
                return FemaleDanceTransformID;
            }
        }
    }

    /// <summary>
    /// 主题装备能力配置
    /// </summary>
    public class CPowerConfig : IStaticDataBase
    {
        /// <summary>
        /// 能力ID
        /// </summary>
        public uint ID { get; set; }

        /// <summary>
        /// 能力名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 需要套装件数
        /// </summary>
        public int NeedSuitCount { get; set; }

        /// <summary>
        /// 判断能力类型
        /// </summary>
        public int PowerType { get; set; }
        
        /// <summary>
        /// Four fields in this order: ID read signed and cast, name, required suit count, power
        /// type.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            ID = (uint)xFs.ReadInt();
            Name = xFs.ReadString();
            NeedSuitCount = xFs.ReadInt();
            PowerType = xFs.ReadInt();
            return true;
        }
    }

    /// <summary>
    /// 主题游艺场基础数据
    /// </summary>
    public class AmusementStyleInfo : IStaticDataBase
    {
        /// <summary>
        /// 游戏场ID
        /// </summary>
        public uint ID { get; private set; }

        /// <summary>
        /// 背景图集
        /// </summary>
        public string BackgroundAtlas { get; private set; }

        /// <summary>
        /// 背景名称
        /// </summary>
        public string BackgroundSprite { get; private set; }

        /// <summary>
        /// 按钮标题底板图集
        /// </summary>
        public string TitleBgAtlas { get; private set; }

        /// <summary>
        /// 按钮标题底板名称
        /// </summary>
        public string TitleBgSprite { get; private set; }
        
        /// <summary>
        /// The ID is read signed and cast to uint, followed by four atlas and sprite names in this
        /// order.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            ID = (uint)xFs.ReadInt();
            BackgroundAtlas = xFs.ReadString();
            BackgroundSprite = xFs.ReadString();
            TitleBgAtlas = xFs.ReadString();
            TitleBgSprite = xFs.ReadString();
            return true;
        }
    }

    /// <summary>
    /// 主题装备动作配置
    /// </summary>
    public class ClothEffectAniInfo : IStaticDataBase
    {
        public uint ID { get; private set; }
        public string MaleWorldStand { get; private set; }
        public string FemaleWorldStand { get; private set; }
        /// <summary>
        /// Filled in Load from a count-prefixed run of strings. Load appends without clearing.
        /// </summary>
        public List<string> MaleStandList = new List<string>();
        public List<string> FemalealeStandList = new List<string>();
        public uint MaleTransform { get; private set; }
        public uint FemalelTransform { get; private set; }
        public uint AllTransform { get; set; }

        /// <summary>
        /// Each stand list is stored as a ushort count followed by that many strings. The male list
        /// comes first, then the female list, then the three transform IDs.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            ID = (uint)xFs.ReadInt();
            MaleWorldStand = xFs.ReadString();
            FemaleWorldStand = xFs.ReadString();
            ushort tempMaleLength = xFs.ReadUShort();
            for (int tempI = 0; tempI < tempMaleLength; tempI++)
            {
                MaleStandList.Add(xFs.ReadString());
            }
            ushort tempFemaleLength = xFs.ReadUShort();
            for (int tempI = 0; tempI < tempFemaleLength; tempI++)
            {
                FemalealeStandList.Add(xFs.ReadString());
            }
            MaleTransform = (uint)xFs.ReadInt();
            FemalelTransform = (uint)xFs.ReadInt();
            AllTransform = (uint)xFs.ReadInt();
            return true;
        }

        /// <summary>
        /// Returns the stored list itself, so changes made by callers persist in this record.
        /// </summary>
        public List<string> GetStandAniList(bool isBoy)
        {
            if (isBoy)
            {
                return MaleStandList;
            }
            else
            {
                return FemalealeStandList;
            }
        }

        public string GetWorldStand(bool isBoy)
        {
            if(isBoy)
            {
                return MaleWorldStand;
            }
            else
            {
                return FemaleWorldStand;
            }
        }
    }

    /// <summary>
    /// Owns every table loaded by Load and LoadEffectTransfrom, plus the link maps those loads
    /// build.
    /// </summary>
    public class CTransfomrInfoMgr : StaticDataMgrBase
    {
        private Dictionary<uint, CTransformInfo> mDicTransformInfo = new Dictionary<uint, CTransformInfo>();
        private Dictionary<uint, CClothEffectTransformInfo> mDicEffectTransfromInfo = new Dictionary<uint, CClothEffectTransformInfo>();
        private Dictionary<uint, AmusementStyleInfo> mDicAmusementStyleInfo = new Dictionary<uint, AmusementStyleInfo>();
        private Dictionary<uint, ClothEffectAniInfo> mDicClothEffectAniInfo = new Dictionary<uint, ClothEffectAniInfo>();
        /// <summary>
        /// Outfit item type (AllCloth) to transform ID, built by CreateTransformLink.
        /// </summary>
        private Dictionary<uint, uint> mDicLinkCloth = new Dictionary<uint, uint>();
        /// <summary>
        /// Amusement ID, keyed as int, to theme ID.
        /// </summary>
        private Dictionary<int, uint> mDicLinkAmusement = new Dictionary<int, uint>();
        /// <summary>
        /// Male idle transform ID to theme ID. The next map does the same for female.
        /// </summary>
        private Dictionary<uint, uint> mDicLinkTransform = new Dictionary<uint, uint>();
        private Dictionary<uint, uint> mDicLinkTransformGirl = new Dictionary<uint, uint>();
        /// <summary>
        /// Animation ID to theme ID.
        /// </summary>
        private Dictionary<uint, uint> mDicLinkClothEffectAni = new Dictionary<uint, uint>();
        /// <summary>
        /// Horn type to theme ID. Only the keys are read, by IsThemeHorn.
        /// </summary>
        private Dictionary<byte, uint> mDicLiknHorn = new Dictionary<byte, uint>();
        /// <summary>
        /// Three transform values per animation record, in order: male, female, all. Duplicates and
        /// zeros are kept.
        /// </summary>
        private List<uint> mListThemeAni = new List<uint>();
        private Dictionary<uint, CPowerConfig> mDicPowerConfigInfo = new Dictionary<uint, CPowerConfig>();

        /// <summary>
        /// Exposes the live dictionary, not a copy.
        /// </summary>
        public Dictionary<uint, CClothEffectTransformInfo> DicEffectTransfromInfo
        {
            get { return mDicEffectTransfromInfo; }
        }

        /// <summary>
        /// Returns true even when the stream is null or not open, in which case nothing is read.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            if (xFs != null && xFs.IsOpen())
            {
                _Load(xFs, mDicTransformInfo, CreateTransformLink);
                xFs.Close();
            }
            return true;
        }

        /// <summary>
        /// The four tables must be read in this order, because they follow each other in one
        /// stream. Returns true even when nothing was read.
        /// </summary>
        public bool LoadEffectTransfrom(XQFileStream xFs)
        {
            if(xFs != null && xFs.IsOpen())
            {
                _Load(xFs, mDicEffectTransfromInfo, CreateClothEffectTransformLink);
                _Load(xFs, mDicPowerConfigInfo);
                _Load(xFs, mDicAmusementStyleInfo);
                _Load(xFs, mDicClothEffectAniInfo, CreateThemeAniList);
                xFs.Close();
            }
            return true;
        }

        /// <summary>
        /// Uses indexer assignment, so a later transform with the same AllCloth value replaces the
        /// earlier link instead of throwing.
        /// </summary>
        private void CreateTransformLink(CTransformInfo info, ushort queue)
        {
            if(info != null)
            {
                mDicLinkCloth[info.AllCloth] = info.ID;
            }
        }

        /// <summary>
        /// Uses indexer assignment, so the last theme with a given key wins. Zero values are linked
        /// too, which puts several themes' zero fields under key 0.
        /// </summary>
        private void CreateClothEffectTransformLink(CClothEffectTransformInfo info, ushort queue)
        {
            if(info != null)
            {
                mDicLinkAmusement[(int)info.AmusementID] = info.ID;
                mDicLinkTransform[info.MaleTransformID] = info.ID;
                mDicLinkTransformGirl[info.FemaleTransformID] = info.ID;
                mDicLinkClothEffectAni[info.AniID] = info.ID;
                mDicLiknHorn[info.HornType] = info.ID;
            }
        }

        /// <summary>
        /// Adds three values per animation record, so IsThemeCoupleAni matches any of the male,
        /// female or all transforms.
        /// </summary>
        private void CreateThemeAniList(ClothEffectAniInfo info, ushort queue)
        {
            mListThemeAni.Add(info.MaleTransform);
            mListThemeAni.Add(info.FemalelTransform);
            mListThemeAni.Add(info.AllTransform);
        }

        public CTransformInfo GetTransformInfo(uint transformId)
        {
            CTransformInfo tempTransforInfo = null;
            mDicTransformInfo.TryGetValue(transformId, out tempTransforInfo);
            return tempTransforInfo;
        }

        /// <summary>
        /// When the theme is missing, the lookup uses transform ID 0 and returns whatever is stored
        /// under 0, or null.
        /// </summary>
        public CTransformInfo GetTransformInfoByClothEffectTransformID(uint clothEffectTransformId, bool isBoy)
        {
            uint tempTransformID = 0;
            CClothEffectTransformInfo tempInfo = GetClothEffectTransform(clothEffectTransformId);
            if (tempInfo != null)
            {
                tempTransformID = tempInfo.GetTransformID(isBoy);
            }
            CTransformInfo tempTransforInfo = GetTransformInfo(tempTransformID);
            return tempTransforInfo;
        }

        public CClothEffectTransformInfo GetClothEffectTransform(uint clothEffectTransform)
        {
            CClothEffectTransformInfo tempClothEffect = null;
            mDicEffectTransfromInfo.TryGetValue(clothEffectTransform, out tempClothEffect);
            return tempClothEffect;
        }

        public ClothEffectAniInfo GetClothEffectAniInfo(uint aniID)
        {
            ClothEffectAniInfo tempInfo = null;
            mDicClothEffectAniInfo.TryGetValue(aniID, out tempInfo);
            return tempInfo;
        }

        /// <summary>
        /// Follows the chain theme ID, then AniID, then animation record. Returns null if either
        /// step misses.
        /// </summary>
        public ClothEffectAniInfo GetClothEffectAniInfoByClothEffectTransformID(uint clothEffectTransformID)
        {
            ClothEffectAniInfo tempInfo = null;
            CClothEffectTransformInfo tempEffectTransformInfo = GetClothEffectTransform(clothEffectTransformID);
            if (tempEffectTransformInfo != null)
            {
                tempInfo = GetClothEffectAniInfo(tempEffectTransformInfo.AniID);
            }
            return tempInfo;
        }

        public AmusementStyleInfo GetStyleInfo(uint id)
        {
            AmusementStyleInfo styleInfo = null;
            mDicAmusementStyleInfo.TryGetValue(id, out styleInfo);
            return styleInfo;
        }

        /// <summary>
        /// Chains through the gendered link map. A miss yields ID 0, and the result is then
        /// whatever theme is stored under 0.
        /// </summary>
        public CClothEffectTransformInfo GetClothEffectTransformByTransformID(uint transformID, bool isBoy)
        {
            uint tempClothEffectTransformID = GetClothEffectTransformIDByTransformID(transformID, isBoy);
            return GetClothEffectTransform(tempClothEffectTransformID);
        }

        /// <summary>
        /// Returns 0 when no transform uses this item type as its AllCloth.
        /// </summary>
        public uint GetTransformIDByItemType(uint itemType)
        {
            uint tempTransformID = 0;
            mDicLinkCloth.TryGetValue(itemType, out tempTransformID);
            return tempTransformID;
        }

        public uint GetClothEffectTransformIDByAmusementID(int amusementID)
        {
            uint tempID = 0;
            mDicLinkAmusement.TryGetValue(amusementID, out tempID);
            return tempID;
        }

        /// <summary>
        /// Scans every theme record linearly. Comparing uint with int promotes both to long, so a
        /// negative roomId never matches.
        /// </summary>
        public bool IsThemeWaitRoom(int roomId)
        {
            bool isTheme = false;
            foreach(CClothEffectTransformInfo tempInfo in mDicEffectTransfromInfo.Values)
            {
                if (tempInfo == null)
                {
                    continue;
                }
                if (tempInfo.RoomSceneID == roomId)
                {
                    isTheme = true;
                    break;
                }
            }
            return isTheme;
        }

        /// <summary>
        /// The flag picks the male or female link map. Returns 0 on a miss.
        /// </summary>
        public uint GetClothEffectTransformIDByTransformID(uint transformID, bool isBoy)
        {
            uint tempClothEffectTransformID = 0;
            if(isBoy)
            {
                mDicLinkTransform.TryGetValue(transformID, out tempClothEffectTransformID);
            }
            else
            {
                mDicLinkTransformGirl.TryGetValue(transformID, out tempClothEffectTransformID);
            }
            return tempClothEffectTransformID;
        }

        public uint GetClothEffectTransformIDByAniID(uint aniID)
        {
            uint tempClothEffectTransformID = 0;
            return tempClothEffectTransformID;
        }

        /// <summary>
        /// True when aniID equals any male, female or all transform value taken from a theme
        /// animation record.
        /// </summary>
        public bool IsThemeCoupleAni(uint aniID)
        {
            if(mListThemeAni.Contains(aniID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when any loaded theme used this horn type.
        /// </summary>
        public bool IsThemeHorn(byte hornType)
        {
            if(mDicLiknHorn.ContainsKey(hornType))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when no power config has this ID.
        /// </summary>
        public CPowerConfig GetPowerConfigInfo(uint powerID)
        {
            CPowerConfig tempInfo = null;
            mDicPowerConfigInfo.TryGetValue(powerID, out tempInfo);
            return tempInfo;
        }

    }
}

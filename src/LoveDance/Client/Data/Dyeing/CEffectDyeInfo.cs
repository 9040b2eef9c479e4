/*
 * Loads one effect-dye row keyed by its effect ID: its name, icon, resource name, attach point,
 * cloth type and a list of dye materials. IsDefault asks ClothDyeDataMgr for the cloth's dyeing
 * plan and compares that plan's DefaultEffectID with this effect. IsCached checks whether the main
 * player's item for the given cloth ID is an equipment item whose m_EffectId matches this effect.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Item;

namespace LoveDance.Client.Data.Dyeing
{
    public class CEffectDyeInfo : IStaticDataBase, IXQFileLoadable
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint ID
        {
            get
            {
                // The table key is the effect ID itself, so two rows with the same effect ID share
                // a key.
                return EffectID;
            }
        }

        /// <summary>
        /// 特效Id
        /// </summary>
        public uint EffectID
        {
            get;
            private set;
        }

        /// <summary>
        /// 特效名称
        /// </summary>
        public string EffectName
        {
            get;
            private set;
        }

        /// <summary>
        /// 特效图标
        /// </summary>
        public string EffectIcon
        {
            get;
            private set;
        }

        /// <summary>
        /// 特效资源名称
        /// </summary>
        public string ResourceName
        {
            get;
            private set;
        }

        /// <summary>
        /// 特效捆绑点
        /// </summary>
        public string Point
        {
            get;
            private set;
        }

        /// <summary>
        /// 特效类型
        /// </summary>
        public ItemCloth_Type ClothType
        {
            get;
            set;
        }

        /// <summary>
        /// 是否为默认使用的特效
        /// </summary>
        public bool IsDefault(uint clothId)
        {
            bool isDefault = false;
            // The clothId doubles as the dyeing plan key in ClothDyeDataMgr; if that plan is
            // missing, the result is false.
            CDyeingInfo cdInfo = StaticData.ClothDyeDataMgr.GetClothDyeInfo(clothId);
            if (cdInfo != null && cdInfo.DefaultEffectID == EffectID)
            {
                isDefault = true;
            }
            return isDefault;
        }

        /// <summary>
        /// 是否有被缓存
        /// </summary>
        public bool IsCached(uint clothId)
        {
            bool isCached = false;
            // The as cast gives null when the item is not a CEquipItem, and that case yields
            // false.
            var equip = CommonLogicData.MainPlayer.RoleItem.GetItemByType(clothId) as CEquipItem;
            // An EffectID of 0 never counts as cached, even if the equipment's m_EffectId is also
            // 0.
            if (equip != null && EffectID != 0 && equip.m_EffectId == EffectID)
            {
                isCached = true;
            }
            return isCached;
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file) // keep codestrip
        {
            if (file != null)
            {
                EffectID = file.ReadUInt();
                EffectName = file.ReadString();
                EffectIcon = file.ReadString();
                ResourceName = file.ReadString();
                Point = file.ReadString();
                // Read as one byte and cast. EffectDyeDataMgr groups rows into per-cloth-type
                // lists by this value.
                ClothType = (ItemCloth_Type)file.ReadByte();
                // Replaces the empty list created by the field initializer.
                EffectDyeMatList = CItemReward.CreateRewardList(file.ReadString(), '|', ',');
                return true;
            }
            return false;
        }

        /// <summary>
        /// 特效染色材料列表
        /// </summary>
        List<CItemReward> EffectDyeMatList = new List<CItemReward>();

        /// <summary>
        /// 获得特效列表
        /// </summary> 
        public List<CItemReward> GetEffectDyeMatList()
        {
            // Returns the stored list itself, so a caller that edits it changes this row's data.
            return EffectDyeMatList;
        }
    }



}

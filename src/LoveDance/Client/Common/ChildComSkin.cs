/*
 * Maps the worn skin item to a colour. CurSkinID is only stored, and the item's m_ClothColor is
 * looked up each time the colour is read. Id 0, an unknown item or a colour number past the table
 * all give entry 0.
 */
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 孩子的肤色：由穿着的皮肤物品(CurSkinID)的颜色编号决定，没有皮肤物品时是默认肤色
    /// </summary>
    public class ChildComSkin
    {
        /// <summary>
        /// 皮肤物品颜色编号对应的肤色，0号为默认肤色。No table or message gives the colours.
        /// </summary>
        private static readonly Color[] SKIN_COLORS = new Color[]
        {
            Color.white,
            new Color(0.96f, 0.84f, 0.75f, 1f),
            new Color(0.87f, 0.72f, 0.58f, 1f),
            new Color(0.69f, 0.51f, 0.38f, 1f),
        };

        private uint m_CurSkinID = 0;

        /// <summary>
        /// The constructor's arguments are not stored, so a new instance starts with skin id 0 and
        /// the default colour.
        /// </summary>
        public ChildComSkin(NewChild child, bool isBoy)
        {
        }

        public uint CurSkinID
        {
            set { m_CurSkinID = value; }
        }

        public Color CurSkinColor
        {
            get
            {
                int index = 0;
                CItemInfo info = m_CurSkinID != 0 ? StaticData.ItemDataMgr.GetByID(m_CurSkinID) : null;
                // For example, m_ClothColor 2 picks the third colour, while 4 or more is past the
                // four entries and gives white.
                if (info != null && info.m_ClothColor < SKIN_COLORS.Length)
                {
                    index = info.m_ClothColor;
                }
                return SKIN_COLORS[index];
            }
        }
    }
}

/*
 * Defines the title, tab and child title records, each filled by reading its fields from an
 * XQFileStream in a fixed order. Title and child title records turn the "#n" marker in their
 * content into a real line break. Tab records hold only an ID and a description.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Title
{
    /// <summary>
    /// One title record. The order of reads in Load is its file layout.
    /// </summary>
    public class CTitleInfo : IStaticDataBase
    {
        public uint m_nId = new uint();                         // id
        public short m_nRare = new short();                    // 稀有度
        public IconStruct m_UIIconName;
        public IconStruct m_RoomIconName;
        public short m_TitleEffectWidth;
        public string m_strName = string.Empty;                // 称号名称
        public string m_strContent = string.Empty;             // 称号内容
        public short m_TitleSceneWidth = new short();
        /// <summary>
        /// The tab this title belongs to. CTitleManager groups titles by this value.
        /// </summary>
        public ushort m_nTabID = new ushort();
        public  uint ID
        {
            get { return m_nId;}
        }

        /// <summary>
        /// Reads fields strictly in this order. Swapping any two reads shifts every later field.
        /// The stream is not null-checked here.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            m_nId = file.ReadUInt();
            m_strName = file.ReadString();
            m_nRare = file.ReadShort();
            m_strContent = file.ReadString();
            // Each "#n" in the content becomes a newline, so "A#nB" displays on two lines.
            m_strContent = m_strContent.Replace("#n", "\n");
            m_UIIconName = new IconStruct();
            m_UIIconName.Load(ref file);
            m_RoomIconName = new IconStruct();
            m_RoomIconName.Load(ref file);
            m_TitleEffectWidth = file.ReadShort();
            m_TitleSceneWidth = file.ReadShort();
            m_nTabID = file.ReadUShort();
            return true;
        }

        /// <summary>
        /// Load does not set this, so it stays 0 until something else assigns it.
        /// </summary>
        public int HasGet { get; set; }
    }

    public class CTabInfo : IStaticDataBase
    {
        private ushort m_nTabID;

        /// <summary>
        /// Widens the stored ushort tab ID to uint to match the other record IDs.
        /// </summary>
        public uint ID
        {
            get { return m_nTabID; }
        }
        public string TabDescription { get; private set; }

        /// <summary>
        /// Returns false without reading anything when the stream is null.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null)
            {
                m_nTabID = file.ReadUShort();
                TabDescription = file.ReadString();
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Shares the head of CTitleInfo's layout, but reads rarity and effect width as unsigned. After
    /// the icons it reads unlock type and level text in place of scene width and tab ID.
    /// </summary>
    public class CChildTitleInfo : IStaticDataBase
    {
        public uint m_nId;                                                          // id
        public ushort m_nRare;                                                          // 稀有度
        public IconStruct m_UIIconName;
        public IconStruct m_RoomIconName;
        public ushort m_TitleEffectWidth;
        public ushort m_UnlockType;
        public string m_strName = string.Empty;                                 // 称号名称
        public string m_strContent = string.Empty;
        /// <summary>
        /// 要达到的等级  
        /// 如 成就值 10 20
        /// </summary>
        public string m_ChildLevel = string.Empty;

        /// <summary>
        /// Parses m_ChildLevel as a single integer and falls back to 0. "20" gives 20, but "10 20"
        /// or an empty string gives 0, because TryParse rejects both.
        /// </summary>
        public int ChildLevelUpCtrl
        {
            get
            {
                int  tempLevel = 0;
                int.TryParse(m_ChildLevel, out tempLevel);
                return tempLevel;
            }
        }

        public uint ID
        {
            get { return m_nId; }
        }

        public bool Load(XQFileStream file)
        {
            m_nId = file.ReadUInt();
            m_strName = file.ReadString();
            m_nRare = file.ReadUShort();
            m_strContent = file.ReadString();
            m_strContent = m_strContent.Replace("#n", "\n");
            m_UIIconName = new IconStruct();
            m_UIIconName.Load(ref file);
            m_RoomIconName = new IconStruct();
            m_RoomIconName.Load(ref file);
            m_TitleEffectWidth = file.ReadUShort();
            m_UnlockType = file.ReadUShort();
            m_ChildLevel = file.ReadString();
            return true;
        }
    }
}

/*
 * Reads one style row, called by BlessCardData.Load once for each row it counts.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;

namespace LoveDance.Client.Logic.WeddingBlessCard
{
    /// <summary>
    /// 祝福卡样式表的一行：样式ID（uint）和大图的贴图名（string）
    /// </summary>
    public class BlessCardStyleInfo : IXQFileLoadable
    {
        public uint m_StyleId;
        public string m_BigTextureName = string.Empty;

        public bool Load(XQFileStream file)
        {
            // The field order must match the file: the uint id first, then the string texture
            // name.
            m_StyleId = file.ReadUInt();
            m_BigTextureName = file.ReadString();
            // Returns true whatever was read. BlessCardData.Load relies on its own file.IsOpen()
            // check to stop.
            return true;
        }
    }
}

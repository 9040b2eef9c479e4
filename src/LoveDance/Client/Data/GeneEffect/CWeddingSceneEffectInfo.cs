/*
 * Reads one wedding scene effect row in stream order: the bless value that triggers the effect,
 * then the effect's name.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// 婚礼场景特效表的一行：祝福值达到m_BlessValue时显示的特效
    /// </summary>
    public class CWeddingSceneEffectInfo : IXQFileLoadable
    {
        public uint m_BlessValue;
        public string m_EffectName = string.Empty;

        public bool Load(XQFileStream file)
        {
            m_BlessValue = file.ReadUInt();
            m_EffectName = file.ReadString();
            return true;
        }
    }
}

using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// 喇叭特效表的一行：喇叭（聊天皮肤）种类和它的文字边框特效名，没有边框时为空
    /// </summary>
    public class ChatHornInfo : IXQFileLoadable
    {
        public byte m_HornType;
        public string m_HornContentEffect = string.Empty;

        public bool Load(XQFileStream file)
        {
            m_HornType = file.ReadByte();
            m_HornContentEffect = file.ReadString();
            return true;
        }
    }
}

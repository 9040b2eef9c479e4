namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// The dance mode a song goal asks for, one byte in the file.
    /// </summary>
    public class MusicCompleteModel : IQuestComplete
    {
        private byte m_nModel;

        public byte Model
        {
            get { return m_nModel; }
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Music_Complete_Model; }
        }

        public override void Load(XQFileStream xFs)
        {
            m_nModel = xFs.ReadByte();
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_MusicModel, m_nModel);
        }
    }
}

namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// The place a song goal asks for (1 leisure, 2 room with many, 3 room for two, 4 single
    /// match), one byte in the file.
    /// </summary>
    public class MusicCompleteScene : IQuestComplete
    {
        private byte m_nSceneID;

        public byte SceneID
        {
            get { return m_nSceneID; }
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Music_Complete_Scene; }
        }

        public override void Load(XQFileStream xFs)
        {
            m_nSceneID = xFs.ReadByte();
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_MusicScene, m_nSceneID);
        }
    }
}

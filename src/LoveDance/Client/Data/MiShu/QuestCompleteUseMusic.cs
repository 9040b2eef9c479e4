namespace LoveDance.Client.Data.MiShu
{
    using System.Collections.Generic;
    using LoveDance.Client.Common;

    /// <summary>
    /// Goal of dancing songs: a ushort count of songs, each a CompleteMusicInfo. The progress is
    /// the times each song was danced (the quest item's count per song, at most the song's
    /// target), summed over the songs; the songs themselves are named by
    /// Quest_Uitl.PreGetCompleteString.
    /// </summary>
    public class QuestCompleteUseMusic : IQuestComplete
    {
        private Dictionary<ushort, CompleteMusicInfo> m_MusicList = new Dictionary<ushort, CompleteMusicInfo>();

        public Dictionary<ushort, CompleteMusicInfo> MusicList
        {
            get { return m_MusicList; }
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_UseMusic; }
        }

        public override void Load(XQFileStream xFs)
        {
            m_MusicList.Clear();
            ushort count = xFs.ReadUShort();
            for (int i = 0; i < count && xFs.IsOpen(); i++)
            {
                CompleteMusicInfo info = new CompleteMusicInfo();
                info.Load(xFs);
                m_MusicList[info.MusicID] = info;
            }
        }

        public override int GetCompleteCount(QuestItem item)
        {
            int count = 0;
            foreach (CompleteMusicInfo info in m_MusicList.Values)
            {
                // A quest the player does not hold (the adventure window lists such quests) has
                // no item: no song danced yet.
                uint times = item != null ? item.GetTargetTimes(info.MusicID) : 0;
                count += (int)(times < info.CompleteCount ? times : info.CompleteCount);
            }
            return count;
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            int target = 0;
            foreach (CompleteMusicInfo info in m_MusicList.Values)
            {
                target += info.CompleteCount;
            }
            return target;
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_UseMusicCount, GetCompleteCount(item), GetCompleteTarget(item));
        }
    }
}

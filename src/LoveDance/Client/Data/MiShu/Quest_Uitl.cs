namespace LoveDance.Client.Data.MiShu
{
    using System.Collections.Generic;
    using System.Text;
    using LoveDance.Client.Network.Music;

    /// <summary>
    /// The texts and counts of a quest's goals as the quest windows show them.
    /// </summary>
    public static class Quest_Uitl
    {
        /// <summary>
        /// What stands before the goals' own texts: for a song goal, the songs to dance, each
        /// with its difficulty, mode and place goals (cs_UseMusic); empty when no goal names
        /// anything up front.
        /// </summary>
        public static string PreGetCompleteString(Dictionary<Quest_Complete_Type, IQuestComplete> complete, QuestItem qItem)
        {
            IQuestComplete goal = null;
            if (complete == null || !complete.TryGetValue(Quest_Complete_Type.UseMusic, out goal))
            {
                return string.Empty;
            }
            QuestCompleteUseMusic useMusic = goal as QuestCompleteUseMusic;
            if (useMusic == null || useMusic.MusicList.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder songs = new StringBuilder();
            foreach (CompleteMusicInfo song in useMusic.MusicList.Values)
            {
                if (songs.Length > 0)
                {
                    songs.Append(CompleteString.Instance.cs_End);
                }
                // A song missing from the song list is named by its id.
                CMusicInfo music = CMusicInfoManager.MusicDataMgr.GetMusicByID(song.MusicID);
                songs.Append(music != null ? music.MusicName : song.MusicID.ToString());
                foreach (IQuestComplete songGoal in song.MusicQuest.Values)
                {
                    songs.Append(" ");
                    songs.Append(songGoal.GetCompleteString(qItem));
                }
            }
            return string.Format(CompleteString.Instance.cs_UseMusic, songs.ToString());
        }

        public static string GetCompleteString(IQuestComplete complete, QuestItem qItem)
        {
            return complete.GetCompleteString(qItem);
        }

        public static int GetCompleteCount(IQuestComplete complete, QuestItem qItem)
        {
            return complete.GetCompleteCount(qItem);
        }

        public static int GetTargetCount(IQuestComplete complete, QuestItem qItem)
        {
            return complete.GetCompleteTarget(qItem);
        }
    }
}

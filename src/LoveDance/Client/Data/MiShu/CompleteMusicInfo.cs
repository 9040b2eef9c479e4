namespace LoveDance.Client.Data.MiShu
{
    using System.Collections.Generic;
    using LoveDance.Client.Common;
    using UnityEngine;

    /// <summary>
    /// One song of a song goal: the song id (ushort), how many times to dance it (ushort), then a
    /// ushort count of the song's own goals (difficulty, mode, place), each a type byte and the
    /// goal's bytes.
    /// </summary>
    public class CompleteMusicInfo
    {
        public ushort MusicID;
        public ushort CompleteCount;
        public Dictionary<Quest_Complete_Type, IQuestComplete> MusicQuest = new Dictionary<Quest_Complete_Type, IQuestComplete>();

        /// <summary>
        /// A goal of a type with no reader leaves the rest of the bytes unreadable, so the stream
        /// is closed as a short read closes it.
        /// </summary>
        public void Load(XQFileStream xFs)
        {
            MusicID = xFs.ReadUShort();
            CompleteCount = xFs.ReadUShort();
            ushort count = xFs.ReadUShort();
            for (int i = 0; i < count && xFs.IsOpen(); i++)
            {
                Quest_Complete_Type type = (Quest_Complete_Type)xFs.ReadByte();
                IQuestComplete goal = CQuestDocNew.CreateComplete(type);
                if (goal == null)
                {
                    Debug.LogError("CompleteMusicInfo: song " + MusicID + " has a goal of unknown type " + (byte)type);
                    xFs.Close();
                    return;
                }
                goal.Load(xFs);
                MusicQuest[type] = goal;
            }
        }
    }
}

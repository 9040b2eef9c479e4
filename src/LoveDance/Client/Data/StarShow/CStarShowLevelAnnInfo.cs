using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// One announcement kind of a level: its type byte and rare rate.
    /// </summary>
    public class CStarShowLevelAnnInfo : IXQFileLoadable
    {
        public StarShowAnnType Type { get; private set; }

        public int RareRate { get; private set; }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            Type = (StarShowAnnType)file.ReadByte();
            RareRate = file.ReadInt();
            return true;
        }
    }
}

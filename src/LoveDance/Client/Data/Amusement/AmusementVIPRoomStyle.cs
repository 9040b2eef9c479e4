/*
 * Reads one VIP room style record: an ID, then atlas and sprite names for the foreground,
 * background and title background.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Amusement
{
    /// <summary>
    /// 包厢的VIP贵宾房样式
    /// </summary>
    public class AmusementVIPRoomStyle : IStaticDataBase, IXQFileLoadable
    {
        public uint ID { get; private set; }

        public string ForegroundAtlas { get; private set; }

        public string ForegroundSprite { get; private set; }

        public string ForegroundSprite2 { get; private set; }

        public string BackgroundAtlas { get; private set; }

        public string BackgroundSprite { get; private set; }

        public string TitleBgAtlas { get; private set; }

        public string TitleBgSprite { get; private set; }

        public bool Load(XQFileStream xFs)
        {
            // The ID is read as a signed int and cast to uint, so in the default unchecked context
            // a negative value wraps, e.g. -1 becomes 4294967295.
            ID = (uint)xFs.ReadInt();
            // The seven strings must come in exactly this order, because each read advances the
            // stream.
            ForegroundAtlas = xFs.ReadString();
            ForegroundSprite = xFs.ReadString();
            ForegroundSprite2 = xFs.ReadString();
            BackgroundAtlas = xFs.ReadString();
            BackgroundSprite = xFs.ReadString();
            TitleBgAtlas = xFs.ReadString();
            TitleBgSprite = xFs.ReadString();
            return true;
        }
    }
}

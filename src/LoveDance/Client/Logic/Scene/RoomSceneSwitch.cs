using System.Collections;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Scene
{
    /// <summary>
    /// Back to the room the player came from: every window goes, then the room window opens with
    /// the kind of room (CreateRoomType) it is opened as.
    /// </summary>
    public class RoomSceneSwitch : SceneSwitchBase
    {
        private CreateRoomType m_CreateRoomType;

        public RoomSceneSwitch(CreateRoomType createRoomType)
        {
            m_CreateRoomType = createRoomType;
        }

        public override IEnumerator Switch()
        {
            IEnumerator itor = UIMgr.DestoryAllUIAsync();
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
            itor = UIMgr.ShowUIAsync(UIFlag.ui_room, m_CreateRoomType);
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
        }
    }
}

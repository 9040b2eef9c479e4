/*
 * Server reply listing exploration docks: a ushort count followed by that many ChildExploreDock
 * records, each decoded in turn from the shared buffer into m_DockInfoList.
 */
using System.Collections.Generic;
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_GetChildExploreInfo : GameMsgBase
    {
        public List<ChildExploreDock> m_DockInfoList;

        public GameMSG_S2C_GetChildExploreInfo()
            : base(GameMsgType.MSG_S2C_GetChildExploreInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_DockInfoList = new List<ChildExploreDock>();
            ChildExploreDock dockInfo = null;
            ushort nCount = DataIn.GetUShort();
            for (int i = 0; i < nCount; ++i )
            {
                dockInfo = new ChildExploreDock();
                // DoDecode advances the same buffer, so each dock must consume exactly its own
                // bytes for the next one to start in the right place.
                dockInfo.DoDecode(DataIn);
                m_DockInfoList.Add(dockInfo);
            }
            return true;
        }
    }
}

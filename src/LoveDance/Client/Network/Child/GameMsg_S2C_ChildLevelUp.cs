/*
 * Server notice of a child's level-up: doDecode reads the ushort level before the uint child ID,
 * and the IChildUpData properties expose both fields read-only.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_ChildLevelUp : GameMsgBase, IChildUpData
    {
        public ushort m_ChildLevel;
        public uint m_ChildID;

        public GameMsg_S2C_ChildLevelUp()
            : base(GameMsgType.MSG_S2C_ChildLevelUp)
        {

        }

        #region IChildUpData
        /// <summary>
        /// The interface members simply return the decoded fields, so they hold their default of
        /// zero until doDecode has run.
        /// </summary>
        public uint ChildID
        {
            get { return m_ChildID; }
        }

        public ushort ChildLevel
        {
            get { return m_ChildLevel; }
        }
        #endregion

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_ChildLevel = DataIn.GetUShort();
            m_ChildID = DataIn.GetUInt();
            return true;
        }
    }
}

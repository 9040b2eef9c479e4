/*
 * Turns three server messages into MagicArrayData. The config sync hands on the open flag, the
 * exchange item id and the array list. The free-call notice passes the array index, and the
 * exchange list reply replaces the stored list. The handlers run only after RegistNetMessage has
 * bound them to the observer.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.MagicArray;

namespace LoveDance.Client.Logic.MagicArray
{
    /// <summary>
    /// Keeps the magic arrays' configs, free calls and exchange list the server sends in
    /// MagicArrayData, for the windows that read it.
    /// </summary>
    public class MagicArrayLogic : BaseLogic
    {
        public MagicArrayLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MagicArrayLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MagicArrayLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            // Keeps whatever the base class registers, then adds the three magic array handlers.
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnSyncConfig);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NoticeFreeCallMagicArray, OnNoticeFreeCall);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestExchangeListRes, OnGetExchangeList);
        }

        void OnSyncConfig(GameMsgBase msg)
        {
            GameMsg_S2C_SyncMagicArrayConfig res = msg as GameMsg_S2C_SyncMagicArrayConfig;
            // A message that is not of the expected type casts to null and is dropped, with no
            // change to MagicArrayData.
            if (res != null)
            {
                MagicArrayData.SetConfig(res.m_bIsOpen, res.m_nExchangeItemID, res.m_ListMagicArray);
            }
        }

        void OnNoticeFreeCall(GameMsgBase msg)
        {
            GameMsg_S2C_NoticeFreeCallMagicArray res = msg as GameMsg_S2C_NoticeFreeCallMagicArray;
            if (res != null)
            {
                MagicArrayData.SetFreeCall(res.m_nIndex);
            }
        }

        void OnGetExchangeList(GameMsgBase msg)
        {
            GameMsg_S2C_RequestExchangeListRes res = msg as GameMsg_S2C_RequestExchangeListRes;
            if (res != null)
            {
                // The reply's list object itself is stored, so the last reply received wins.
                MagicArrayData.m_ListExchangeInfo = res.m_ListExchangeInfo;
            }
        }
    }
}

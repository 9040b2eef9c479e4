/*
 * Routes the two feature push messages to PushFuncData. The full push replaces the stored list.
 * The new-feature push appends to it, sets the new flag and calls the listeners.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.MiShu;

namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// Keeps PushFuncData as the server pushes it: the whole list, then each new feature.
    /// </summary>
    public class PushFuncLogic : BaseLogic
    {
        public PushFuncLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushFunction, OnPushFunction);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushNewFunction, OnPushNewFunction);
        }

        public static PushFuncLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new PushFuncLogic(netObserver);
        }

        private void OnPushFunction(GameMsgBase msg)
        {
            GameMsg_S2C_PushFunction res = msg as GameMsg_S2C_PushFunction;
            if (res != null)
            {
                // The message's list object itself becomes the current list, so a null list leaves
                // CurFuncList null until a new-feature push creates one.
                PushFuncData.SetFuncList(res.m_PushFuncList);
            }
        }

        private void OnPushNewFunction(GameMsgBase msg)
        {
            GameMsg_S2C_PushNewFunction res = msg as GameMsg_S2C_PushNewFunction;
            if (res != null)
            {
                // If a new-feature push arrives before the full list, it starts a fresh list, and
                // a later full push then replaces that list.
                PushFuncData.AddNewFuncs(res.m_PushFuncList);
            }
        }
    }
}

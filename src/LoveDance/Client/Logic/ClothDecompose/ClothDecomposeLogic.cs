/*
 * Listens for the server's cloth-decompose info reply and copies its open flag into the static
 * ClothDecomposeData.IsOpen. The handler is attached only once RegistNetMessage runs, and
 * CreateLogic builds an instance bound to the given observer.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.ClothDecompose;

namespace LoveDance.Client.Logic.ClothDecompose
{
    public class ClothDecomposeLogic : BaseLogic
    {
        public ClothDecomposeLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetClothDecomposeInfoResult, OnGetClothDecomposeInfo);
        }

        public static ClothDecomposeLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ClothDecomposeLogic(netObserver);
        }

        private void OnGetClothDecomposeInfo(GameMsgBase msg)
        {
            GameMsg_S2C_GetClothDecomposeInfoResult res = msg as GameMsg_S2C_GetClothDecomposeInfoResult;
            // A message of another type fails the as-cast and is ignored, so IsOpen keeps its
            // previous value.
            if (res != null)
            {
                ClothDecomposeData.IsOpen = res.IsOpen;
            }
        }
    }
}

/*
 * Feeds each batch of mall goods from the server to both the full mall list and the child shop
 * data.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Mall;
using LoveDance.Client.Logic.Child;

namespace LoveDance.Client.Logic.Mall
{
    public class MallLogic : BaseLogic
    {
        public MallLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AllMallGoodsInfo, OnAllMallGoodsInfo);
        }

        public static MallLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MallLogic(netObserver);
        }

        //商城商品（分批）：全部商品，儿童商店取其中的儿童商品
        private void OnAllMallGoodsInfo(GameMsgBase msg)
        {
            GameMsg_S2C_AllMallGoodsInfo res = msg as GameMsg_S2C_AllMallGoodsInfo;
            if (res != null)
            {
                // Each batch goes to MallGoodsData first, then the same message goes to
                // ChildShopData.LoadPart. A later batch replaces goods that have the same id.
                MallGoodsData.AddGoods(res.aGoodMap);
                ChildShopData.LoadPart(res);
            }
        }
    }
}

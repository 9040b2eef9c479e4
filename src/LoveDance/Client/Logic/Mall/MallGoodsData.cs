/*
 * Keeps every mall good in one static dictionary keyed by item id, filled batch by batch from the
 * server. It answers single lookups and builds lists filtered by category and currency. The list
 * order follows dictionary enumeration.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Mall;

namespace LoveDance.Client.Logic.Mall
{
    /// <summary>
    /// 商城的全部商品，按物品ID
    /// </summary>
    public static class MallGoodsData
    {
        private static Dictionary<uint, MallGood> s_Goods = new Dictionary<uint, MallGood>();

        /// <summary>
        /// 服务器分批发来的商品，同一物品后来的替换先前的
        /// </summary>
        public static void AddGoods(Dictionary<uint, MallGood> goods)
        {
            foreach (KeyValuePair<uint, MallGood> kv in goods)
            {
                // Null entries are skipped, so lookups and filters never meet a null good.
                if (kv.Value != null)
                {
                    s_Goods[kv.Key] = kv.Value;
                }
            }
        }

        public static MallGood GetMallGoods(uint itemType)
        {
            MallGood good = null;
            // An id that is not held leaves good null, and null is what the caller gets.
            s_Goods.TryGetValue(itemType, out good);
            return good;
        }

        /// <summary>
        /// 属于其中任一分类、且能用这类货币购买的商品
        /// </summary>
        public static List<MallGood> GetGoodsListByTypeArray(GoodsType[] types, GoodsCoinCategory coinType)
        {
            List<MallGood> result = new List<MallGood>();
            foreach (MallGood good in s_Goods.Values)
            {
                // The currency check comes first: a good whose pay type does not fit is skipped
                // before any category test.
                if (!IsCoinType(coinType, (Pay_Type)good.m_nPayType))
                {
                    continue;
                }
                for (int i = 0; i < types.Length; i++)
                {
                    if (GoodsCategory.IsOfType(good, types[i]))
                    {
                        result.Add(good);
                        // The break stops a good that matches several of the categories from being
                        // added more than once.
                        break;
                    }
                }
            }
            return result;
        }

        private static bool IsCoinType(GoodsCoinCategory coinType, Pay_Type payType)
        {
            if (coinType == GoodsCoinCategory.GlodCoin)
            {
                return payType == Pay_Type.GlodCoin || payType == Pay_Type.MBbindAndGlodCoinPencent;
            }
            if (coinType == GoodsCoinCategory.MB)
            {
                return payType == Pay_Type.MB || payType == Pay_Type.MBbind;
            }
            // GlodCoin accepts GlodCoin and MBbindAndGlodCoinPencent goods, and MB accepts MB and
            // MBbind goods. Any other coin category accepts every pay type.
            return true;
        }
    }
}

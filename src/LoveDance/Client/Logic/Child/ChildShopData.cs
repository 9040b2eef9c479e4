/*
 * Keeps a static in-memory index of the child-shop mall goods and answers filtered, sorted queries
 * over it. Each good is stored once by item id and also listed under base keys that pair each
 * child goods type with SortType_Begin. Other sort orders are built lazily by copying and sorting
 * a base list, and ClearAndSortList drops them again after goods of that type change. Data arrives
 * whole through Load or in pages through LoadPart, and later changes come through
 * RefreshChildMallGoodsInfo. Queries use the sort, sex and currency settings held in static
 * fields, so those must be set before lists are requested.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Network.Mall;

namespace LoveDance.Client.Logic.Child
{
    public class ChildShopData
    {
        /// <summary>
        /// Set when Load completes or when the final page arrives in LoadPart; DestroyData resets
        /// it.
        /// </summary>
        static bool m_IsChildGoodsLoaded = false;
        public static bool IsChildGoodsLoaded
        {
            get { return m_IsChildGoodsLoaded; }
        }
        /// <summary>
        /// Every loaded good, keyed by its item id m_nType; a second add with the same id leaves
        /// the first entry in place.
        /// </summary>
        static Dictionary<uint, MallGood> s_dicChildMallGoods = new Dictionary<uint, MallGood>();
        public static Dictionary<uint, MallGood> DicChildMallGoods
        {
            get { return ChildShopData.s_dicChildMallGoods; }
        }
        /// <summary>
        /// Lists of goods keyed by goods type plus sort type: base-sort entries hold arrival order,
        /// and the others are sorted copies built on demand.
        /// </summary>
        static Dictionary<ChildShopItemDataKey, List<MallGood>> s_dicDataByGoodsType = new Dictionary<ChildShopItemDataKey, List<MallGood>>();
        public static Dictionary<ChildShopItemDataKey, List<MallGood>> DataByGoodsTypeDic
        {
            get
            {
                // An empty dictionary, including one just emptied by Clear, is refilled with an
                // empty base list for each type from ChildAll up to but excluding Child_NONE, so
                // the base keys exist before goods are added.
                if (s_dicDataByGoodsType.Count == 0)
                    InitGoodsTypeDic();
                return s_dicDataByGoodsType;
            }
        }

        /// <summary>
        /// Next sort index handed out by LoadPart; it keeps counting across pages and restarts at 1
        /// only in DestroyData.
        /// </summary>
        static int m_SortedIndex = 1;
        /// <summary>
        /// Chooses which derived list GetGoodsListByType returns; a sort type with no cached list
        /// gets a new sorted copy on the next query.
        /// </summary>
        static SortType m_CurSortType = SortType.SortType_Begin;
        public static SortType CurSortType
        {
            get { return ChildShopData.m_CurSortType; }
            set { ChildShopData.m_CurSortType = value; }
        }
        /// <summary>
        /// Sex filter for GetChildGoodsList; the value 0 turns sex filtering off.
        /// </summary>
        static Sex_Type m_CurSexType = Sex_Type.None;
        public static Sex_Type CurSexType
        {
            get { return ChildShopData.m_CurSexType; }
            set { ChildShopData.m_CurSexType = value; }
        }
        /// <summary>
        /// Rebuilds from scratch, giving goods sort indexes 1, 2, 3 and so on in the table's key
        /// enumeration order. SortDefultList then sorts with SortType_Begin, which SortByType
        /// leaves unchanged, so the base lists stay in that order.
        /// </summary>
        public static void Load(XQHashtable goodsMap)
        {
            Clear();
            int index = 1;
            foreach (uint id in goodsMap.Keys)
            {
                MallGood good = (MallGood)goodsMap[id];
                good.m_nSortedIndex = index;
                AddItemData(good);
                index++;
            }
            SortDefultList();
            m_IsChildGoodsLoaded = true;
        }

        /// <summary>
        /// Collects every goods type seen across LoadPart calls and is never emptied here, so each
        /// page re-sorts all types seen so far.
        /// </summary>
        static List<GoodsType> m_types = new List<GoodsType>();
        public static void LoadPart(GameMsg_S2C_AllMallGoodsInfo res)
        {
            // Page 1 starts a fresh load by clearing all goods and resetting the sort index; later
            // pages append to the existing data.
            if (res.m_CurrentIndex == 1)
                DestroyData();

            foreach (uint id in res.aGoodMap.Keys)
            {
                MallGood good = (MallGood)res.aGoodMap[id];
                if (good == null)
                    continue;

                // Only goods flagged as child data are kept; a zero or negative flag skips the
                // good.
                if (good.m_nIsChildData <= 0)
                    continue;

                List<GoodsType> types = GoodsCategory.GetChildTypeList(good);
                for (byte i = 0; i < types.Count; i++)
                {
                    if (!m_types.Contains(types[i]))
                        m_types.Add(types[i]);
                }

                good.m_nSortedIndex = m_SortedIndex;
                AddItemData(good);
                m_SortedIndex++;
            }

            // For example, with m_Total 3 the loaded flag becomes true when the page with
            // m_CurrentIndex 3 is processed, whatever pages came before it.
            if (res.m_CurrentIndex == res.m_Total)
                m_IsChildGoodsLoaded = true;

            // Runs on every page, so the touched types' base lists are re-sorted and their stale
            // derived lists are discarded.
            ClearAndSortList(m_types);
        }
        /// <summary>
        /// Builds the derived list for newKey by copying the base list of the same goods type and
        /// sorting the copy with the current sort type. If no base list exists nothing is added,
        /// and GetGoodsListByType then returns null.
        /// </summary>
        static void InitSortListInDic(GoodsType types, ChildShopItemDataKey newKey)
        {
            byte gt = (byte)types;
            byte ct = 0;
            if (!DataByGoodsTypeDic.ContainsKey(newKey))
            {
                ChildShopItemDataKey defaultKey = new ChildShopItemDataKey(gt, ct);
                if (DataByGoodsTypeDic.ContainsKey(defaultKey))
                {
                    // The copy is what gets sorted, so the base list keeps its arrival order.
                    List<MallGood> mallGoodsList = new List<MallGood>();
                    mallGoodsList.AddRange(DataByGoodsTypeDic[defaultKey]);
                    SortByType(mallGoodsList, ChildShopData.m_CurSortType);

                    DataByGoodsTypeDic.Add(newKey, mallGoodsList);
                }
            }
        }
        public static void Clear()
        {
            s_dicChildMallGoods.Clear();

            // The lists are emptied before the dictionary is cleared, so any list obtained earlier
            // through DataByGoodsTypeDic is emptied as well.
            foreach (KeyValuePair<ChildShopItemDataKey, List<MallGood>> kvp in s_dicDataByGoodsType)
            {
                kvp.Value.Clear();
            }
            s_dicDataByGoodsType.Clear();
        }

        public static MallGood GetChildMallGoods(uint id)
        {
            MallGood good = null;
            if (s_dicChildMallGoods.ContainsKey(id))
            {
                good = s_dicChildMallGoods[id];
            }
            return good;
        }

        /// <summary>
        /// Results for each type are joined without removing duplicates, so a good that belongs to
        /// several requested types appears once per type.
        /// </summary>
        public static List<MallGood> GetGoodsListByTypeArray(GoodsType[] types, GoodsCoinCategory coinType)
        {
            List<MallGood> goodsList = new List<MallGood>();
            int num = types.Length;
            for (int i = 0; i < num; i++)
            {
                goodsList.AddRange(GetChildGoodsList(types[i], coinType));
            }

            return goodsList;
        }

        static List<MallGood> GetGoodsListByType(GoodsType type)
        {
            List<MallGood> goodsList = null;
            // The key pairs the goods type with the current sort type, so each sort order has its
            // own cached list.
            ChildShopItemDataKey key = new ChildShopItemDataKey((byte)type, (byte)m_CurSortType);

            if (!DataByGoodsTypeDic.ContainsKey(key))
            {
                InitSortListInDic(type, key);
            }
            if (DataByGoodsTypeDic.ContainsKey(key))
            {
                goodsList = DataByGoodsTypeDic[key];
            }
            return goodsList;
        }

        static List<MallGood> GetChildGoodsList(GoodsType type, GoodsCoinCategory coinType)
        {
            List<MallGood> list = GetGoodsListByType(type);
            // A missing list yields an empty result instead of null.
            if (list == null) return new List<MallGood>();

            // Sex filtering applies only when a sex is chosen; the currency filter applies either way.
            if (CurSexType != (Sex_Type)0)
            {
                List<MallGood> sexGoodList = new List<MallGood>();
                int count = list.Count;
                for (int i = 0; i < count; i++)
                {
                    MallGood good = list[i];
                    // Null goods, or goods without item info, are logged and skipped here, while
                    // the unfiltered branch drops null goods without logging.
                    if (good != null && good.m_ItemInfo != null)
                    {
                        if (good.m_ItemInfo.IsChildProps())        //身份道具，无视性别限制
                        {
                            if (CheckGoodsCoinType(coinType, (Pay_Type)good.m_nPayType))
                                sexGoodList.Add(good);
                        }
                        else
                        {
                            if (IsCurrentSexGoods(good.m_ItemInfo.m_SexNeed)
                            && CheckGoodsCoinType(coinType, (Pay_Type)good.m_nPayType))
                                sexGoodList.Add(good);
                        }
                    }
                    else
                        UnityEngine.Debug.LogError("ChildShopData GetChildGoodsList failed.MallGood can not be null.");
                }
                return sexGoodList;
            }
            else
            {
                // FindAll builds a new list, as the sex branch does, so callers never receive the
                // cached list itself.
                return list.FindAll(delegate(MallGood good) { return good != null && CheckGoodsCoinType(coinType, (Pay_Type)good.m_nPayType); });
            }
        }

        public static bool IsCurrentSexGoods(Sex_Type nGoodSexType)
        {
            if (m_CurSexType == nGoodSexType || nGoodSexType == (Sex_Type)0) //0表示不限制性别
                return true;
            else
                return false;
        }

        /// <summary>
        /// Maps a currency category to the pay types it covers. GlodCoin also accepts
        /// MBbindAndGlodCoinPencent, MB also accepts MBbind, and ALL accepts any pay type; an
        /// unknown category logs an error and matches nothing.
        /// </summary>
        static bool CheckGoodsCoinType(GoodsCoinCategory coinType, Pay_Type payType)
        {
            if (coinType == GoodsCoinCategory.ALL)
                return true;
            else if (coinType == GoodsCoinCategory.GlodCoin)
                return payType == Pay_Type.GlodCoin || payType == Pay_Type.MBbindAndGlodCoinPencent;
            else if (coinType == GoodsCoinCategory.MB)
                return payType == Pay_Type.MB || payType == Pay_Type.MBbind;
            else
                UnityEngine.Debug.LogError("MallGoodsData Invalide GoodsCoinType=" + coinType);
            return false;
        }

        /// <summary>
        /// Matches on a substring of the item name and on the shared MallGenderFilter rather than
        /// CurSexType; an empty name matches every good that passes the sex check.
        /// </summary>
        public static List<MallGood> GetGoodsListByGoodsName(string strName)
        {
            List<MallGood> goodsList = new List<MallGood>();
            if (CommonValue.s_PackageType == Package_Type.All)
            {
                foreach (KeyValuePair<uint, MallGood> kvp in s_dicChildMallGoods)
                {
                    if (MallGenderFilter.IsCurrentSexGood(kvp.Value.m_ItemInfo.m_SexNeed)
                        && kvp.Value.m_ItemInfo.m_strName.Contains(strName))
                        goodsList.Add(kvp.Value);
                }
            }
            else //返回列表的时候依然可以按照排序显示，但是，一定是将新品靠前
            {
                // Clothing is split by its new flag and all non-clothing joins the new group, so
                // new clothing and non-clothing come first, each group in dictionary enumeration
                // order.
                List<MallGood> newGoods = new List<MallGood>();
                List<MallGood> oldGoods = new List<MallGood>();
                foreach (MallGood mt in s_dicChildMallGoods.Values)
                {
                    if (MallGenderFilter.IsCurrentSexGood(mt.m_ItemInfo.m_SexNeed)
                        && mt.m_ItemInfo.m_strName.Contains(strName))
                        if (mt.m_ItemInfo.IsCloth())
                            if (mt.m_ItemInfo.m_bIsNew)
                                newGoods.Add(mt);
                            else
                                oldGoods.Add(mt);
                        else
                            newGoods.Add(mt);
                }
                goodsList.AddRange(newGoods);
                goodsList.AddRange(oldGoods);
            }
            return goodsList;
        }

        /// <summary>
        /// Only base-sort keys are created here; derived sort keys are added later by
        /// InitSortListInDic.
        /// </summary>
        static void InitGoodsTypeDic()
        {
            s_dicDataByGoodsType.Clear();
            for (GoodsType types = GoodsType.ChildAll; types < GoodsType.Child_NONE; types++)
            {
                ChildShopItemDataKey key = new ChildShopItemDataKey((byte)types, (byte)SortType.SortType_Begin);
                List<MallGood> list = new List<MallGood>();
                if (!s_dicDataByGoodsType.ContainsKey(key))
                {
                    s_dicDataByGoodsType.Add(key, list);
                }
            }
        }
        static void AddItemData(MallGood aGood)
        {
            // A good whose item info cannot be found is skipped and appears in neither index.
            if (!LoadItemInfo(aGood)) return;
            if (aGood != null)
            {
                if (!s_dicChildMallGoods.ContainsKey(aGood.m_nType))
                    s_dicChildMallGoods.Add(aGood.m_nType, aGood);

                // The good is appended to the base list of every child type it belongs to, and the
                // list is created if needed; base lists stay unsorted, in arrival order.
                List<GoodsType> types = GoodsCategory.GetChildTypeList(aGood);
                for (int i = 0; i < types.Count; i++)
                {
                    ChildShopItemDataKey key = new ChildShopItemDataKey((byte)types[i], (byte)SortType.SortType_Begin);
                    if (DataByGoodsTypeDic.ContainsKey(key))
                    {
                        List<MallGood> l = DataByGoodsTypeDic[key];
                        l.Add(aGood);
                    }
                    else
                    {
                        List<MallGood> list = new List<MallGood>();
                        list.Add(aGood);
                        DataByGoodsTypeDic.Add(key, list);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the good from the id index and, matching by id, from the lists keyed with sort
        /// byte 0 for each of its types; derived lists are left for ClearAndSortList to drop.
        /// </summary>
        static void RemoveDicInfo(MallGood aGood)
        {
            if (aGood == null) return;
            if (s_dicChildMallGoods.ContainsKey(aGood.m_nType))
                s_dicChildMallGoods.Remove(aGood.m_nType);

            List<GoodsType> types = GoodsCategory.GetChildTypeList(aGood);
            for (byte i = 0; i < types.Count; i++)
            {
                ChildShopItemDataKey key = new ChildShopItemDataKey((byte)types[i], 0);
                if (s_dicDataByGoodsType.ContainsKey(key))
                    s_dicDataByGoodsType[key].RemoveAll(g => g != null && g.m_nType == aGood.m_nType);
            }
        }

        static void ReplacyMallGoods(MallGood mallGood)
        {
            if (mallGood != null)
            {
                // A replacement whose item info is missing is ignored, and the stored good is kept
                // unchanged.
                if (!LoadItemInfo(mallGood)) return;
                MallGood oldGood = GetChildMallGoods(mallGood.m_nType);
                // The old types are read from the stored good before Repalce updates it, so
                // RefreshTypeDic can tell which type lists the good leaves or joins.
                List<GoodsType> oldTypes = GoodsCategory.GetChildTypeList(oldGood);

                uint id = mallGood.m_nType;
                if (s_dicChildMallGoods.ContainsKey(id))
                    s_dicChildMallGoods[id].Repalce(mallGood);

                RefreshTypeDic(mallGood, oldTypes);
            }
        }
        /// <summary>
        /// 刷新过滤数据的字典
        /// </summary>
        /// <param name="goods">商品信息</param>
        /// <param name="oldtypes">旧的类型列表</param>
        static void RefreshTypeDic(MallGood goods, List<GoodsType> oldtypes)
        {
            if (goods == null) return;
            List<GoodsType> newTypes = GoodsCategory.GetChildTypeList(goods);
            // For example, with old types [A, B] and new types [B, C], the good is removed from
            // A's base list, updated in place in B's through Repalce, and added to C's list if
            // that list exists and lacks this object.
            if (newTypes != null && oldtypes != null)
            {
                GoodsType gt = GoodsType.NONE;
                for (int typesIndex = 0; typesIndex < oldtypes.Count; typesIndex++)
                {
                    gt = oldtypes[typesIndex];
                    if (!newTypes.Contains(gt))
                    {
                        ChildShopItemDataKey dicKey = new ChildShopItemDataKey((byte)gt, (byte)SortType.SortType_Begin);
                        if (DataByGoodsTypeDic.ContainsKey(dicKey))
                        {
                            List<MallGood> dicLst = DataByGoodsTypeDic[dicKey];
                            // Only the first entry with a matching id is removed; the loop breaks
                            // right after Remove, so shifted indexes are never revisited.
                            for (int goodsIndex = 0; goodsIndex < dicLst.Count; goodsIndex++)
                            {
                                if (dicLst[goodsIndex].m_nType == goods.m_nType)
                                {
                                    dicLst.Remove(dicLst[goodsIndex]);
                                    break;
                                }
                            }
                        }
                    }
                }

                for (byte typesIndex = 0; typesIndex < newTypes.Count; typesIndex++)
                {
                    gt = newTypes[typesIndex];
                    ChildShopItemDataKey dicKey = new ChildShopItemDataKey((byte)gt, (byte)SortType.SortType_Begin);
                    if (DataByGoodsTypeDic.ContainsKey(dicKey))
                    {
                        List<MallGood> dicLst = DataByGoodsTypeDic[dicKey];
                        if (!oldtypes.Contains(gt))
                        {
                            if (!dicLst.Contains(goods))
                                dicLst.Add(goods);
                        }
                        else
                        {
                            for (int goodsIndex = 0; goodsIndex < dicLst.Count; goodsIndex++)
                            {
                                if (dicLst[goodsIndex].m_nType == goods.m_nType)
                                {
                                    dicLst[goodsIndex].Repalce(goods);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        static void SortDefultList()
        {
            List<MallGood> lst;
            foreach (ChildShopItemDataKey dicKey in DataByGoodsTypeDic.Keys)
            {
                lst = DataByGoodsTypeDic[dicKey];
                SortByType(lst, SortType.SortType_Begin);
            }
        }
        /// <summary>
        /// Applies a batch of changed goods: state 1 adds or replaces a good, and any other state
        /// removes it. Goods whose item is neither child cloth nor child props are skipped.
        /// </summary>
        public static void RefreshChildMallGoodsInfo(List<MallGood> mallBaseList)
        {
            if (mallBaseList != null)
            {
                List<GoodsType> refreshTypes = new List<GoodsType>();
                for (int i = 0; i < mallBaseList.Count; i++)
                {
                    if (mallBaseList[i] == null)
                        continue;

                    // Types are gathered from each incoming good before its item is checked, so
                    // even skipped goods cause their types to be re-sorted at the end.
                    List<GoodsType> oldtypes = GoodsCategory.GetChildTypeList(mallBaseList[i]);
                    for (byte j = 0; j < oldtypes.Count; j++)
                    {
                        if (!refreshTypes.Contains(oldtypes[j]))
                            refreshTypes.Add(oldtypes[j]);
                    }

                    CItemInfo itemInfo = ItemDataMgr.GetByID(mallBaseList[i].m_nType);
                    if (itemInfo != null)
                    {
                        if (!itemInfo.IsChildCloth() && !itemInfo.IsChildProps())
                            continue;
                        if (mallBaseList[i].m_nState == 1)
                        {
                            if (s_dicChildMallGoods.ContainsKey(mallBaseList[i].m_nType))
                                ReplacyMallGoods(mallBaseList[i]);
                            else
                                AddItemData(mallBaseList[i]);
                        }
                        else
                        {
                            RemoveDicInfo(mallBaseList[i]);
                        }
                    }
                }

                ClearAndSortList(refreshTypes);
            }
        }
        /// <summary>
        ///  重排序指定类型的数据，清空已排序的类型
        /// </summary>
        /// <param name="types">需要排序的类型</param>
        static void ClearAndSortList(List<GoodsType> types)
        {
            // For each type, sort bytes 0 to 4 are visited: byte 0 is re-sorted in place and bytes
            // 1 to 4 are removed. For example, after goods of type A change, key (A,0) is sorted
            // again and (A,2) is gone until GetGoodsListByType rebuilds it from (A,0).
            if (types == null) return;
            for (int typeIndex = 0; typeIndex < types.Count; typeIndex++)
            {
                for (byte sortTpye = 0; sortTpye < 5; sortTpye++)
                {
                    ChildShopItemDataKey dicKey = new ChildShopItemDataKey((byte)types[typeIndex], sortTpye);
                    if (s_dicDataByGoodsType.ContainsKey(dicKey))
                    {
                        if (sortTpye == (byte)0 || sortTpye == 0)
                            SortByType(s_dicDataByGoodsType[dicKey], (SortType)sortTpye);
                        else
                            s_dicDataByGoodsType.Remove(dicKey);
                    }
                }
            }
        }
        /// <summary>
        /// Sorts the list in place; SortType_Begin leaves it as it is, and an unknown value logs an
        /// error and leaves it unsorted.
        /// </summary>
        public static void SortByType(List<MallGood> baseGoodsList, SortType type)
        {
            switch (type)
            {
                case SortType.SortType_Price_Down:
                    baseGoodsList.Sort(CompareGoodsPriceDown);
                    break;
                case SortType.SortType_Price_UP:
                    baseGoodsList.Sort(CompareGoodsPriceUP);
                    break;
                case SortType.SortType_Fashion_Down:
                    // The fashion orders compare fashion value first and item id second through
                    // SortComparer, and differ only in the flag array passed with the two keys.
                    baseGoodsList.Sort(new SortComparer<MallGood>(new GetComparable<MallGood>[] { GetFashion, GetID }, new bool[] { true, false }));
                    break;
                case SortType.SortType_Fashion_UP:
                    baseGoodsList.Sort(new SortComparer<MallGood>(new GetComparable<MallGood>[] { GetFashion, GetID }, new bool[2]));
                    break;
                case SortType.SortType_Begin:
                    break;
                default:
                    UnityEngine.Debug.LogError("MallGoodsGrid RefreshGoods_BySortState, Error SortState: " + SortStateFitler.SortState);
                    break;
            }
        }

        static IComparable GetID(MallGood mall)
        {
            return (mall == null) ? 0 : mall.m_nType;
        }
        static IComparable GetFashion(MallGood mall)
        {
            return (mall == null) ? 0 : ItemDataMgr.GetFashionValueById(mall.m_nType);
        }

        static int CompareGoodsPriceDown(MallGood x, MallGood y)
        {
            // Any two precious goods compare by descending id.
            int ret = -1;
            if (x.IsPrecious &&
                y.IsPrecious)
            {
                ret = y.m_nType.CompareTo(x.m_nType);
                return ret;
            }
            // Otherwise the higher ShowPrice comes first, and a price tie puts the higher id
            // first; a precious good paired with a non-precious one also compares by price. For
            // example, prices 50 and 30 put the 50 good first, and two goods at 40 with ids 7 and
            // 9 put id 9 first.
            if (x.ShowPrice < y.ShowPrice)
            {
                return 1;
            }
            if (x.ShowPrice > y.ShowPrice)
            {
                return -1;
            }
            if (x.m_nType > y.m_nType)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Mirrors CompareGoodsPriceDown with price ascending: the lower ShowPrice comes first,
        /// while price ties and precious pairs still put the higher id first.
        /// </summary>
        static int CompareGoodsPriceUP(MallGood x, MallGood y)
        {
            int ret = -1;
            if (x.IsPrecious &&
                y.IsPrecious)
            {
                ret = y.m_nType.CompareTo(x.m_nType);
                return ret;
            }
            if (x.ShowPrice > y.ShowPrice)
            {
                return 1;
            }
            if (x.ShowPrice < y.ShowPrice)
            {
                return -1;
            }
            if (x.m_nType > y.m_nType)
            {
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// Orders goods by their load position in m_nSortedIndex, lowest first.
        /// </summary>
        static int Compare_SortGoods(MallGood x, MallGood y)
        {
            return x.m_nSortedIndex.CompareTo(y.m_nSortedIndex);
        }
        /// <summary>
        /// Attaches the item info looked up by m_nType to the good. When none exists it logs an
        /// error and returns false, which makes AddItemData and ReplacyMallGoods ignore the good.
        /// </summary>
        static bool LoadItemInfo(MallGood goods)
        {
            CItemInfo info = ItemDataMgr.GetByID(goods.m_nType);
            if (info != null)
            {
                goods.m_ItemInfo = info;
            }
            else
            {
                UnityEngine.Debug.LogError("Cannot load item info by id." + goods.m_nType);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike Clear, also resets the loaded flag and the sort index, which is why LoadPart
        /// calls this for page 1.
        /// </summary>
        public static void DestroyData()
        {
            m_IsChildGoodsLoaded = false;
            Clear();
            m_SortedIndex = 1;
        }
    }
}

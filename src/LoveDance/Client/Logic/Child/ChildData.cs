/*
 * Keeps a static client-side cache of the player's children and of the NewChild display objects
 * built for them. Server data comes in through SerializeHomeInfo, AddNewChild and the refresh
 * methods, which store each child in m_AllChildInfoDic by ChildID and update an existing ChildAttr
 * in place instead of replacing it. Because of this, the instances used as m_ChildDic keys and as
 * CurBringOutChildAttr stay the same objects. Display objects are made by CreateNewChild, tracked
 * with a loading flag, and destroyed by ReleaseChild, ReleaseAllChild or the Clear methods. A
 * second cache groups child-related bag items into food, play and study lists; it is built lazily
 * from the item bag and patched by OnPropsDicAdd and OnPropsDicDelet.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Player;
using LoveDance.Client.Logic.Itembag;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Child
{
    public class ChildData
    {
        public static ItembagNewItem mItemBagNewItem = new ItembagNewItem();

        /// <summary>
        /// Key childID
        /// </summary>
        static Dictionary<uint, ChildAttr> m_AllChildInfoDic = null;

        /// <summary>
        /// Item lists per category; built on first access through ChildPropsDic and then patched
        /// item by item.
        /// </summary>
        static Dictionary<ItemChildProps_Type, List<CItemBase>> m_ChildPropsDic = null;

        /// <summary>
        /// Maps the ChildAttr passed to CreateNewChild to the NewChild made from a copy of it. The
        /// key is the caller's instance, not the copy.
        /// </summary>
        static Dictionary<ChildAttr, NewChild> m_ChildDic = null;

        /// <summary>
        /// Per-NewChild loading flag; a child with no entry counts as not loading.
        /// </summary>
        static Dictionary<NewChild, bool> m_IsLoading = null;

        /// <summary>
        /// Current child list in server order. It holds the same instances as m_AllChildInfoDic,
        /// and an instance can appear twice if an ID was received twice.
        /// </summary>
        static List<ChildAttr> m_ChildAttrList = null;

        static uint m_WishLetterID = 0;
        static uint m_wishCardID = 0;

        static uint m_LastMountOnChildID = 0;
        public static uint WishLetterID
        {
            get { return m_WishLetterID; }
            set { m_WishLetterID = value; }
        }

        public static uint WishCardID
        {
            get { return m_wishCardID; }
            set { m_wishCardID = value; }
        }

        /// <summary>
        /// 上次带出的孩子，在孩子属性返回协议时影响scene的开启
        /// </summary>
        public static uint LastMountOnChildID
        {
            get { return m_LastMountOnChildID; }
            set { m_LastMountOnChildID = value; }
        }
        /// <summary>
        /// 正在CG演出过程中
        /// </summary>
        public static bool IsInCG { get; set; }

        /// <summary>
        /// 当前是否可以领取是确认爱情
        /// </summary>
        public static bool CanGetXinYuan { get; set; }

        /// <summary>
        /// Lazy getter: it rebuilds whenever the field is still null, so if the bag column was
        /// unavailable earlier, the next access tries again.
        /// </summary>
        public static Dictionary<ItemChildProps_Type, List<CItemBase>> ChildPropsDic
        {
            get
            {
                if (m_ChildPropsDic == null)
                {
                    InitChildPropsDic();
                }
                return m_ChildPropsDic;
            }
        }

        public static List<ChildAttr> ChildAttrList
        {
            get { return m_ChildAttrList; }
        }

        /// <summary>
        /// 当前带出的孩子ChildAtt
        /// </summary>
        public static ChildAttr CurBringOutChildAttr { get; private set; }

        /// <summary>
        /// Returns the live cached list, not a copy, or null when no item of that type has been
        /// seen.
        /// </summary>
        public static List<CItemBase> GetItemListByType(ItemChildProps_Type type)
        {
            List<CItemBase> itemList = null;
            if (ChildPropsDic != null && ChildPropsDic.ContainsKey(type))
            {
                itemList = ChildPropsDic[type];
            }
            return itemList;
        }

        /// <summary>
        /// Builds a display list on a copy of m_ChildAttrList. The sort keys are, first, whether
        /// the main player has the child brought out and, second, ChildID. Then one blank ChildAttr
        /// is appended for each Sex_Type from Male up to Total that no child has. For example, if
        /// every child is Male, a blank entry is added for each other value below Total.
        /// </summary>
        public static List<ChildAttr> GetAllChildList()
        {
            List<ChildAttr> childList = new List<ChildAttr>();
            List<Sex_Type> sexTypeList = new List<Sex_Type>();
            ChildAttr attr = null;

            if (m_ChildAttrList != null)
            {
                childList.AddRange(m_ChildAttrList);
                SortComparer<ChildAttr> comparer = new SortComparer<ChildAttr>(new GetComparable<ChildAttr>[] { delegate(ChildAttr child) { return child != null && child.BringOutID == CommonLogicData.MainPlayerID; }, delegate(ChildAttr child) { return child == null ? (uint)0 : child.ChildID; } }, new bool[] { true, true });
                childList.Sort(comparer);
            }

            for (int i = 0, length = childList.Count; i < length; i++)
            {
                attr = childList[i];
                if (attr == null)
                {
                    continue;
                }
                if (sexTypeList != null && !sexTypeList.Contains(attr.SexType))
                {
                    sexTypeList.Add(attr.SexType);
                }
            }


            // 如果没有相应的性别类型，则添加一个默认的
            for (Sex_Type type = Sex_Type.Male; (int)type < (int)Sex_Type.Total; type++)
            {
                if (sexTypeList.Contains(type))
                {
                    continue;
                }

                attr = new ChildAttr();
                attr.SexType = type;
                childList.Add(attr);
            }

            return childList;
        }

        /// <summary>
        /// Returns the first child whose BringOutID equals id. attr is reset after each miss, so a
        /// full loop without a match returns null.
        /// </summary>
        public static ChildAttr GetAttrByBringOutID(uint id)
        {
            ChildAttr attr = null;
            for (int i = 0, icount = m_ChildAttrList != null ? m_ChildAttrList.Count : 0; i < icount; i++)
            {
                attr = m_ChildAttrList[i];
                if (attr.BringOutID == id)
                {
                    break;
                }
                attr = null;
            }
            return attr;
        }

        /// <summary>
        /// Coroutine that reverts children one at a time, running each RevertBodyAsync to the end
        /// before starting the next. Every value it yields is passed on, so the caller drives the
        /// whole chain. Children without a NewChild are skipped.
        /// </summary>
        public static IEnumerator RevertAllChildCloth()
        {
            IEnumerator itor = null;
            NewChild child = null;
            int i = 0;
            int length = m_ChildAttrList != null ? m_ChildAttrList.Count : 0;
            for (; i < length; i++)
            {
                child = GetNewChild(m_ChildAttrList[i]);
                if (child == null)
                {
                    continue;
                }

                itor = child.RevertBodyAsync(true);
                while (itor.MoveNext())
                {
                    yield return itor.Current;
                }
            }
        }

        /// <summary>
        /// Same forwarding as RevertAllChildCloth for a single child; a null child yields nothing.
        /// </summary>
        public static IEnumerator RevertChildCloth(NewChild child)
        {
            IEnumerator itor = null;
            if (child != null)
            {
                itor = child.RevertBodyAsync(true);
                while (itor.MoveNext())
                {
                    yield return itor.Current;
                }
            }
        }

        public static bool ContainChild(ChildAttr attr)
        {
            return m_ChildAttrList != null && m_ChildAttrList.Contains(attr);
        }

        /// <summary>
        /// An index at or past Count gives null rather than throwing.
        /// </summary>
        public static ChildAttr GetAttrByIndex(int index)
        {
            return m_ChildAttrList != null && index < m_ChildAttrList.Count ? m_ChildAttrList[index] : null;
        }

        public static ChildAttr GetAttrById(uint id)
        {
            return m_AllChildInfoDic != null && m_AllChildInfoDic.ContainsKey(id) ? m_AllChildInfoDic[id] : null;
        }

        /// <summary>
        /// The NewChild gets a fresh copy of attr, but the map is keyed by attr itself. Later
        /// in-place refreshes of attr therefore do not reach the copy held by the child. Calling
        /// again with the same attr replaces the mapping.
        /// </summary>
        public static NewChild CreateNewChild(ChildAttr attr)
        {
            NewChild child = null;
            if (attr != null)
            {
                ChildAttr childAttr = new ChildAttr();
                childAttr.Refresh(attr);

                child = ChildManager.CreatChildLogic(childAttr);
                if (m_ChildDic == null)
                {
                    m_ChildDic = new Dictionary<ChildAttr, NewChild>();
                }
                m_ChildDic[attr] = child;
            }
            return child;
        }

        public static void SetLoading(NewChild child, bool isLoading)
        {
            if (m_IsLoading == null)
            {
                m_IsLoading = new Dictionary<NewChild, bool>();
            }
            m_IsLoading[child] = isLoading;
        }

        public static bool IsLoading(NewChild child)
        {
            return m_IsLoading != null && m_IsLoading.ContainsKey(child) ? m_IsLoading[child] : false;
        }

        /// <summary>
        /// Removes the child from both maps before destroying its object, so GetNewChild and
        /// IsLoading stop returning it.
        /// </summary>
        public static void ReleaseChild(ChildAttr attr)
        {
            if (attr != null && m_ChildDic != null && m_ChildDic.ContainsKey(attr))
            {
                NewChild child = m_ChildDic[attr];
                m_ChildDic.Remove(attr);
                if (child != null)
                {
                    if (m_IsLoading != null)
                    {
                        m_IsLoading.Remove(child);
                    }
                    child.DestroyChildObj();
                }
            }
        }

        /// <summary>
        /// 得到NewChild时传入的是该孩子初始状态的childAttr，记录的时后续服务器返回的数据，客户端并没有做相应的记录
        /// </summary>
        /// <param name="attr"></param>
        /// <returns></returns>
        public static NewChild GetNewChild(ChildAttr attr)
        {
            return m_ChildDic != null && m_ChildDic.ContainsKey(attr) ? m_ChildDic[attr] : null;
        }

        /// <summary>
        /// Rebuilds the ordered list from a full server snapshot but keeps m_AllChildInfoDic. A
        /// known ID refreshes the stored instance, and that instance goes into the list in place of
        /// the incoming object. Entries that are null or have ChildID 0 are dropped. For example,
        /// the input [5, 0, 5] leaves the stored id-5 instance in the list twice.
        /// </summary>
        public static void SerializeHomeInfo(List<ChildAttr> attrList)
        {
            if (m_AllChildInfoDic == null)
            {
                m_AllChildInfoDic = new Dictionary<uint, ChildAttr>();
            }
            if (m_ChildAttrList == null)
            {
                m_ChildAttrList = new List<ChildAttr>();
            }
            else
            {
                m_ChildAttrList.Clear();
            }

            ChildAttr attr = null;
            for (int i = 0, icount = attrList != null ? attrList.Count : 0; i < icount; i++)
            {
                attr = attrList[i];
                if (attr == null || attr.ChildID <= 0)
                {
                    continue;
                }

                /// 当孩子和其中一个孩子一样时，不在创建新的孩子
                if (m_AllChildInfoDic.ContainsKey(attr.ChildID))
                {
                    m_AllChildInfoDic[attr.ChildID].Refresh(attr);
                    attr = m_AllChildInfoDic[attr.ChildID];
                }
                else
                {
                    m_AllChildInfoDic.Add(attr.ChildID, attr);
                }

                // Only sets the current child; a snapshot where nobody is brought out by the main
                // player leaves the previous value as it was.
                if (attr.BringOutID == CommonLogicData.MainPlayerID)
                {
                    CurBringOutChildAttr = attr;
                }
                m_ChildAttrList.Add(attr);
            }
        }

        /// <summary>
        /// 该接口用于领取新孩子的面板，并不影响现有孩子的一些列数据
        /// </summary>
        /// <param name="attr"></param>
        public static void AddNewChild(ChildAttr attr)
        {
            if (m_AllChildInfoDic == null)
            {
                m_AllChildInfoDic = new Dictionary<uint, ChildAttr>();
            }
            if (m_ChildAttrList == null)
            {
                m_ChildAttrList = new List<ChildAttr>();
            }
            if (attr == null || attr.ChildID <= 0)
            {
                return;
            }

            /// 当孩子和其中一个孩子一样时，不在创建新的孩子
            if (m_AllChildInfoDic.ContainsKey(attr.ChildID))
            {
                m_AllChildInfoDic[attr.ChildID].Refresh(attr);
                attr = m_AllChildInfoDic[attr.ChildID];
            }
            else
            {
                m_AllChildInfoDic.Add(attr.ChildID, attr);
            }
            m_ChildAttrList.Add(attr);
        }

        /// <summary>
        /// 刷新孩子属性
        /// </summary>
        /// <param name="attr"></param>
        public static void RefreshChildAttr(List<ChildAttr> attrList)
        {
            for (int i = 0, icount = attrList != null?attrList.Count : 0; i < icount; i++)
            {
                SynRefreshChildAtte(attrList[i]);
            }
        }


        /// <summary>
        /// Children whose IDs are not cached are ignored. The brought-out state is worked out
        /// before Refresh, by comparing newAttr.BringOutID with the main player. If the tracked
        /// child now belongs to someone else, the current child is cleared. If another cached child
        /// is now brought out by the main player, it becomes current.
        /// </summary>
        public static void SynRefreshChildAtte(ChildAttr newAttr)
        {
            if (newAttr == null)
            {
                return;
            }

            uint id = newAttr.ChildID;
            if (id <= 0)
            {
                return;
            }

            ChildAttr tempAttr = m_AllChildInfoDic != null && m_AllChildInfoDic.ContainsKey(id) ? m_AllChildInfoDic[id] : null;
            if (tempAttr == null)
            {
                return;
            }

            if (tempAttr == CurBringOutChildAttr)
            {
                if (newAttr.BringOutID != CommonLogicData.MainPlayerID)
                {
                    CurBringOutChildAttr = null;
                }
            }
            else if (newAttr.BringOutID == CommonLogicData.MainPlayerID)
            {
                CurBringOutChildAttr = tempAttr;
            }

            // Refreshing in place keeps this instance valid as an m_ChildDic key and as
            // CurBringOutChildAttr.
            tempAttr.Refresh(newAttr);
        }

        /// <summary>
        /// Unknown IDs are ignored.
        /// </summary>
        internal static void ChangeChildName(uint id, string name)
        {
            ChildAttr attr = GetAttrById(id);
            if (attr != null)
            {
                attr.StrChildName = name;
            }
        }


        /// <summary>
        /// Returns false while on the final stage, while any of the listed room UIs is shown, or
        /// during a CG; otherwise true.
        /// </summary>
        public static bool CanShowRequest()
        {
            // 判断是否在决赛舞台上
            if (JudgeInStage())
            {
                return false;
            }
            return !(IsInShow(UIFlag.ui_room) || IsInShow(UIFlag.ui_weddingroom) || IsInShow(UIFlag.ui_amusementroom) || IsInShow(UIFlag.ui_catwalkroom) || IsInShow(UIFlag.ui_lanternworld) || IsInShow(UIFlag.ui_dancegroupceremonyroom) || IsInCG);
        }

        /// <summary>
        /// 地方按铃只有在决赛舞台不会跳出N通知。刷新的通知可以不管。
        /// </summary>
        /// <returns></returns>
        private static bool JudgeInStage()
        {
            // Stays false when UnityLogic is not set.
            bool JudgeInStage = false;
            if (CommonLogicData.UnityLogic != null)
            {
                JudgeInStage = CommonLogicData.UnityLogic.JudgeInStage();
            }
            return JudgeInStage;
        }

        public static bool IsInShow(UIFlag uiFlag)
        {
            bool isInShow = false;
            if (CommonLogicData.UnityLogic != null)
            {
                isInShow = CommonLogicData.UnityLogic.IsInShowUI(uiFlag);
            }
            return isInShow;
        }

        /// <summary>
        /// Returns true at the first shown flag; an empty array gives false.
        /// </summary>
        private static bool IsInShow(UIFlag[] arrUIFlag)
        {
            for (int i = 0, icount = arrUIFlag.Length; i < icount; i++)
            {
                if (IsInShow(arrUIFlag[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The attr is looked up before the dictionary entry is removed. Otherwise GetAttrById
        /// would return null, and neither the list entry nor the NewChild could be found. An
        /// unknown ID makes every step do nothing.
        /// </summary>
        public static void DeletChildInfo(uint childID)
        {
            ChildAttr attr = GetAttrById(childID);
            if (m_AllChildInfoDic != null && m_AllChildInfoDic.ContainsKey(childID))
            {
                m_AllChildInfoDic.Remove(childID);
            }
            if (m_ChildAttrList != null && m_ChildAttrList.Contains(attr))
            {
                m_ChildAttrList.Remove(attr);
            }
            ReleaseChild(attr);
        }

        /// <summary>
        /// 清空有关孩子UI的数据
        /// </summary>
        public static void ClearChildUIData()
        {
            // Objects are destroyed before the maps are dropped; the maps are created again lazily
            // on the next CreateNewChild or SetLoading.
            ReleaseAllChild();
            m_ChildDic = null;
            m_IsLoading = null;
        }

        /// <summary>
        /// 清空孩子和孩子UI的数据
        /// </summary>
        public static void ClearChildData()
        {
            ClearData();
        }

        /// <summary>
        /// Resets child data and UI objects. The props cache, the wish IDs, LastMountOnChildID and
        /// CanGetXinYuan are left as they are.
        /// </summary>
        public static void ClearData()
        {
            m_AllChildInfoDic = null;
            m_ChildAttrList = null;
            CurBringOutChildAttr = null;
            ClearChildUIData();
            IsInCG = false;
        }

        /// <summary>
        /// Destroys every object but keeps the map entries and loading flags.
        /// </summary>
        public static void ReleaseAllChild()
        {
            if (m_ChildDic != null)
            {
                foreach (NewChild child in m_ChildDic.Values)
                {
                    if (child != null)
                    {
                        child.DestroyChildObj();
                    }
                }
            }
        }

        /// <summary>
        /// An item that matches more than one category predicate is added to each matching list. If
        /// the bag column returns null, the cache is left untouched; when it was never built it
        /// stays null, so the getter tries again.
        /// </summary>
        public static void InitChildPropsDic()
        {
            List<CItemBase> itemList = CommonLogicData.MainPlayer.RoleItem.GetItemList(Item_Column.ItemBagColumn_ChildPorps);
            if (itemList == null)
            {
                return;
            }

            if (m_ChildPropsDic == null)
            {
                m_ChildPropsDic = new Dictionary<ItemChildProps_Type, List<CItemBase>>();
            }
            m_ChildPropsDic.Clear();

            CItemBase tempBase = null;
            for (int i = 0; i < itemList.Count; i++)
            {
                tempBase = itemList[i];
                if (tempBase != null)
                {
                    if (tempBase.ItemInfo.IsChildFoodProps())
                    {
                        AddItemToDic(ItemChildProps_Type.Food, tempBase);
                    }
                    if (tempBase.ItemInfo.IsChildPlayProps())
                    {
                        AddItemToDic(ItemChildProps_Type.Play, tempBase);
                    }
                    if (tempBase.ItemInfo.IsChildStudyProps())
                    {
                        AddItemToDic(ItemChildProps_Type.Study, tempBase);
                    }
                }
            }
        }

        private static void AddItemToDic(ItemChildProps_Type type, CItemBase tempBase)
        {
            if (m_ChildPropsDic != null)
            {
                if (m_ChildPropsDic.ContainsKey(type))
                {
                    m_ChildPropsDic[type].Add(tempBase);
                }
                else
                {
                    List<CItemBase> tempList = new List<CItemBase>();
                    tempList.Add(tempBase);
                    m_ChildPropsDic.Add(type, tempList);
                }
            }
        }

        /// <summary>
        /// GetPropsType picks a single category, checking Food, then Play, then Study, so an item
        /// here updates only one list. An item that matches none is filed under None. An existing
        /// entry with the same m_nType is replaced, keeping one entry per item type; otherwise the
        /// item is appended.
        /// </summary>
        public static void OnPropsDicAdd(CItemBase itemBase)
        {
            if (itemBase == null)
            {
                return;
            }
            ItemChildProps_Type type = GetPropsType(itemBase);
            if (ChildPropsDic.ContainsKey(type))
            {
                List<CItemBase> tempList = ChildPropsDic[type];
                if (tempList != null)
                {
                    bool isExsitOld = false;
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        if (tempList[i].ItemInfo.m_nType == itemBase.ItemInfo.m_nType)
                        {
                            tempList[i] = itemBase;
                            isExsitOld = true;
                            break;
                        }
                    }

                    //新加道具
                    if (isExsitOld == false)
                    {
                        tempList.Add(itemBase);
                    }

                }
            }
            else
            {
                List<CItemBase> itemList = new List<CItemBase>();
                itemList.Add(itemBase);
                ChildPropsDic.Add(type, itemList);
            }
        }

        /// <summary>
        /// Removes only the first entry whose m_nType matches, in the category that GetPropsType
        /// picks for this item.
        /// </summary>
        public static void OnPropsDicDelet(CItemBase itemBase)
        {
            if (itemBase == null)
            {
                return;
            }
            ItemChildProps_Type type = GetPropsType(itemBase);
            if (ChildPropsDic.ContainsKey(type))
            {
                List<CItemBase> tempList = ChildPropsDic[type];
                if (tempList != null)
                {
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        if (tempList[i].ItemInfo.m_nType == itemBase.ItemInfo.m_nType)
                        {
                            tempList.Remove(tempList[i]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新ChildAttr中五围数据，并且更新m_ChildDic中的key值。
        /// </summary>
        /// <param name="growUpInfo"></param>
        public static void RefreshGrowUPData(ChildGrowUpAttr growUpInfo)
        {
            if (growUpInfo == null)
            {
                return;
            }
            if (m_AllChildInfoDic != null)
            {
                if (m_AllChildInfoDic.ContainsKey(growUpInfo.m_ChildID))
                {
                    ChildAttr attr = m_AllChildInfoDic[growUpInfo.m_ChildID];
                    NewChild child = null;
                    if (m_ChildDic != null && m_ChildDic.ContainsKey(attr))
                    {
                        child = m_ChildDic[attr];
                        m_ChildDic.Remove(attr);
                    }
                    if (attr != null)
                    {
                        attr.ChildLevel = growUpInfo.m_nChildLevel;
                        attr.ChildExp = growUpInfo.m_nChildExp;
                        attr.EatTimes = growUpInfo.m_EatTimes;
                        attr.FatigueValue = growUpInfo.m_nFatigueValue;
                        attr.MoodVlaue = growUpInfo.m_nMoodVlaue;
                    }

                    // 属性改变的时候重新更新 m_ChildDic中的key值
                    if (m_ChildDic != null && !m_ChildDic.ContainsKey(attr))
                    {
                        m_ChildDic.Add(attr, child);
                    }
                }
            }
        }

        /// <summary>
        /// Only the level is updated; unknown IDs are ignored.
        /// </summary>
        internal static void RefreshChildLevel(IChildUpData updata)
        {
            if (updata == null)
            {
                return;
            }

            ChildAttr attr = GetAttrById(updata.ChildID);
            if (attr != null)
            {
                attr.ChildLevel = updata.ChildLevel;
            }
        }

        private static ItemChildProps_Type GetPropsType(CItemBase itemBase)
        {
            ItemChildProps_Type type = ItemChildProps_Type.None;
            if (itemBase == null)
            {
                return type;
            }
            if (itemBase.ItemInfo == null)
            {
                return type;
            }
            if (itemBase.ItemInfo.IsChildFoodProps())
            {
                type = ItemChildProps_Type.Food;
            }
            else if (itemBase.ItemInfo.IsChildPlayProps())
            {
                type = ItemChildProps_Type.Play;
            }
            else if (itemBase.ItemInfo.IsChildStudyProps())
            {
                type = ItemChildProps_Type.Study;
            }
            return type;
        }

        /// <summary>
        /// Returns null when the ID is not cached.
        /// </summary>
        internal static string GetNameByID(uint id)
        {
            ChildAttr attr = GetAttrById(id);
            return attr != null ? attr.StrChildName : null;
        }
    }
}

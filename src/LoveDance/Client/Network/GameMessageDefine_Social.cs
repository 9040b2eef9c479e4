/*
 * Decodes reward payloads from a NetReadBuffer into reward objects, reading every field in a fixed
 * sequence. RewardItemElem reads one item as a uint id, a ushort count and an int value. The
 * container classes read counts of these elements plus money fields, and RewardItem can merge
 * another reward into itself. RewardItemAndMoney adds a reward-type byte, a medal id, numerical
 * rewards and two other decode layouts, while Pos2Cloth reads and writes a map from cloth slot
 * type to cloth id. Each read consumes the next bytes, so changing any read order shifts every
 * later field.
 */
using System.Collections.Generic;

using LoveDance.Client.Common;

namespace LoveDance.Client.Network
{
    public class RewardItemOrMoney
    {
        /// <summary>
        /// Layout is bind coin, then money, then one item element. This is the reverse of
        /// RewardItem.doDecode, which reads money first. A fresh element replaces any previous
        /// m_RewardItem on every call.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nBindMCoin = DataIn.GetInt();
            m_nMoney = DataIn.GetInt();
            m_RewardItem = new RewardItemElem();
            m_RewardItem.doDecode(DataIn);
        }

        public IItemBriefInfo RewardItem
        {
            get
            {
                return m_RewardItem;
            }

            // The setter copies the three fields into its own element instead of keeping the
            // caller's object, so later changes to value are not seen here. A null value zeroes
            // the fields, so the getter still returns a non-null element after any set.
            set
            {
                if (m_RewardItem == null)
                {
                    m_RewardItem = new RewardItemElem();
                }

                if (value != null)
                {
                    m_RewardItem.m_nItemID = value.ItemId;
                    m_RewardItem.m_nCount = value.Count;
                    m_RewardItem.m_nMatune = value.Matune;
                }
                else
                {
                    m_RewardItem.m_nItemID = 0;
                    m_RewardItem.m_nCount = 0;
                    m_RewardItem.m_nMatune = 0;
                }
            }
        }
        public int m_nBindMCoin;

        public int m_nMoney;

        public RewardItemElem m_RewardItem;
    }

    public class RewardItemElem : IItemBriefInfo, IDoDecode
    {
        public uint ItemId
        {
            get { return m_nItemID; }
        }
        public ushort Count
        {
            get { return m_nCount; }
        }

        public int Matune
        {
            get { return m_nMatune; }
        }

        /// <summary>
        /// The id, count and value are read in this order; RewardItem, RewardItemOrMoney and
        /// RewardItemWithCurrency all delegate each element to this method.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nItemID = DataIn.GetUInt();
            m_nCount = DataIn.GetUShort();
            m_nMatune = DataIn.GetInt();
        }

        public uint m_nItemID;

        public ushort m_nCount;

        public int m_nMatune;
    }

    public class RewardItem:IRewardBase,IDoDecode
    {
		/// <summary>
		/// Builds a new list on each call and returns an empty one when the backing list is null.
		/// Adding to or removing from the result leaves m_ListRewardItems unchanged, though the
		/// elements themselves are shared.
		/// </summary>
		public IList<IItemBriefInfo> RewardItems
		{
			get
			{
				IList<IItemBriefInfo> newList = new List<IItemBriefInfo>();
				if( m_ListRewardItems != null )
				{
					for( int i = 0; i < m_ListRewardItems.Count; ++i )
					{
						newList.Add( m_ListRewardItems[ i ] );
					}
				}
				return newList;
			}
		}
		public int Money{ get{ return m_nMoney; } }
		public int BindMoney{ get{ return m_nBindMoney; } }

        // 获得奖励的物品 列表，含奖励的物品
        public List<RewardItemElem> m_ListRewardItems = new List<RewardItemElem>();
        /// <summary>
        /// Stays null until AddCardFrame first runs, so readers must check for null.
        /// </summary>
        public List<ICardFrameItemInfo> m_nListCardID;

        public int m_nMoney;

        public int m_nBindMoney;

        /// <summary>
        /// Layout is a ushort element count, that many elements, then money and bind money.
        /// Elements are appended to the existing list rather than replacing it, so decoding twice
        /// into one object doubles the items.
        /// </summary>
        public virtual void doDecode(NetReadBuffer DataIn)
        {
            ushort elemCount = DataIn.GetUShort();

            for (int i = 0; i < elemCount; i++)
            {
                RewardItemElem itemElem = new RewardItemElem();
                itemElem.doDecode(DataIn);
                m_ListRewardItems.Add(itemElem);
            }

            m_nMoney = DataIn.GetInt();
            m_nBindMoney = DataIn.GetInt();
        }

        /// <summary>
        /// Sums both money fields and appends the other reward's element objects by reference, so
        /// later edits to an element show in both rewards. Card frames are not merged, and item
        /// must not be null.
        /// </summary>
        public void AddReward( RewardItem item)
        {
            m_nMoney += item.m_nMoney;
            m_nBindMoney += item.m_nBindMoney;

            if( m_ListRewardItems == null )
            {
                m_ListRewardItems = new List<RewardItemElem>();
            }

            if( item.m_ListRewardItems != null )
            {
                m_ListRewardItems.AddRange( item.m_ListRewardItems );
            }
        }

        /// <summary>
        /// Creates the card list lazily on first add; the same info may be added more than once.
        /// </summary>
        public void AddCardFrame( ICardFrameItemInfo info )
        {
			if (m_nListCardID == null)
			{
				m_nListCardID = new List<ICardFrameItemInfo>();
			}
			m_nListCardID.Add( info );
        }
    }

    public class RewardItemAndMoney : RewardItem
    {
		// 勋章
		public int m_nMedalID;
        // 任务奖励类型 
        public byte m_nRewardType;

        // 数值类型的奖励
        public Dictionary<ItemNumerical_Type, int> m_DicNumericalReward = new Dictionary<ItemNumerical_Type, int>();

        /// <summary>
        /// Money fields are not checked. For example, a reward with m_nMoney 500 and no items,
        /// medal, numerical rewards or cards returns true.
        /// </summary>
        public bool IsEmpty()
        {
            if (m_DicNumericalReward.Count != 0)
            {
                return false;
            }

            if (m_ListRewardItems.Count != 0)
            {
                return false;
            }

            if (m_nMedalID != 0)
            {
                return false;
            }

            if (m_nListCardID != null && m_nListCardID.Count != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites rather than adds. For example, adding 5 and then 3 for the same type leaves
        /// 3.
        /// </summary>
        public void AddNumericalReward(ItemNumerical_Type rewardType, int nValue)
        {
            m_DicNumericalReward[rewardType] = nValue;
        }

        public void ClearNumericalReward()
        {
            m_DicNumericalReward.Clear();
        }

        /// <summary>
        /// Same layout as RewardItem, followed by one reward-type byte.
        /// </summary>
        public override void doDecode(NetReadBuffer DataIn)
        {
            base.doDecode(DataIn);

            m_nRewardType = DataIn.GetByte();
        }

        //银币 道具 控制奖励，神秘宝箱，幸运签
        public void doDecode_ItemOrMoney(NetReadBuffer DataIn)
        {
            m_nBindMoney = DataIn.GetInt();
            m_nMoney = DataIn.GetInt();

            RewardItemElem itemElem = new RewardItemElem();
            itemElem.doDecode(DataIn);
            m_ListRewardItems.Add(itemElem);
        }

        //免费的物资
        public void doDecode_NoneVIP(NetReadBuffer DataIn)
        {
            m_nMoney = DataIn.GetInt();
            m_nBindMoney = DataIn.GetInt();
               
            ushort elemCount = DataIn.GetUShort();
            m_ListRewardItems = new List<RewardItemElem>();

            for (int i = 0; i < elemCount; i++)
            {
                RewardItemElem itemElem = new RewardItemElem();
                itemElem.doDecode(DataIn);
                m_ListRewardItems.Add(itemElem);
            }

            m_nRewardType = 0;
        }
    }

    public class Pos2Cloth
    {
        /// <summary>
        /// Each entry is a slot-type byte followed by a uint cloth id, and a new dictionary is made
        /// on every call. A repeated slot keeps its first id. For example, entries (3,100) and then
        /// (3,200) leave slot 3 mapped to 100.
        /// </summary>
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_ClothDic = new Dictionary<ItemCloth_Type, uint>();

            ushort nCount = DataIn.GetUShort();
            ItemCloth_Type enumValue = ItemCloth_Type.ItemCloth_Type_Begin;
            uint clothId = 0;

            for(ushort i = 0; i<nCount; ++i)
            {
                enumValue = (ItemCloth_Type)DataIn.GetByte();
                clothId = DataIn.GetUInt();
                if (!m_ClothDic.ContainsKey(enumValue))
                {
                    m_ClothDic.Add(enumValue, clothId);
                }
            }
        }
        /// <summary>
        /// A null map is written as a lone zero count. Otherwise entries go out in the dictionary's
        /// key enumeration order in the same byte-then-uint form that DoDecode reads.
        /// </summary>
        public void DoEncode(NetWriteBuffer DataOut)
        {
            if(m_ClothDic == null)
            {
                DataOut.PutUShort(0);
                return;
            }
            List<ItemCloth_Type> l_ListKeys = new List<ItemCloth_Type>(m_ClothDic.Keys); 
            ushort nCount = (ushort)l_ListKeys.Count;
            DataOut.PutUShort(nCount);
            ItemCloth_Type clothTypeID = ItemCloth_Type.ItemCloth_Type_Begin;

            for (int i = 0; i < nCount; ++i)
            {
                clothTypeID = (ItemCloth_Type)l_ListKeys[i];
                DataOut.PutByte((byte)clothTypeID);
                DataOut.PutUInt(m_ClothDic[clothTypeID]);
            }
        }
        public Dictionary<ItemCloth_Type, uint> m_ClothDic;
    }

    public class RewardItemWithCurrency
    {
		public byte CurrencyType{ get{ return m_nCurrencyType; } }
		public int CurrencyValue
		{
			get
			{
				return m_nCurrencyValue;
			}

			set
			{
				m_nCurrencyValue = value;
			}
		}
        // 道具和货币奖励列表
        public List<RewardItemElem> m_listRewardItems;

        // 奖励币种类型
        private byte m_nCurrencyType;

        // 奖励币值
        private int m_nCurrencyValue;

        /// <summary>
        /// Layout is a ushort count, that many elements, one currency-type byte, then the int
        /// currency value. The list is replaced on every call.
        /// </summary>
        public virtual void doDecode(NetReadBuffer DataIn)
        {
            m_listRewardItems = new List<RewardItemElem>();
            RewardItemElem itemElem = null;

            ushort elemCount = DataIn.GetUShort();

            for (int i = 0; i < elemCount; i++)
            {
                itemElem = new RewardItemElem();
                itemElem.doDecode(DataIn);
                m_listRewardItems.Add(itemElem);
            }

            m_nCurrencyType = DataIn.GetByte();
            m_nCurrencyValue = DataIn.GetInt();

        }
    }
}

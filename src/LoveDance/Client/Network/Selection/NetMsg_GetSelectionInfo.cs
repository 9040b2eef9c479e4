/*
 * Defines the request and response messages for the selection feature, plus the record types they
 * share. Each C2S class writes its fields into a NetWriteBuffer in a fixed order in doEncode, and
 * each S2C class reads them back in wire order in doDecode, so moving any Get or Put shifts every
 * later field. SelectionRankingInfo is the shared player record, decoded once in the info and
 * praise responses and once per entry in the ranking and refresh lists. Every encode and decode
 * here returns false on a null buffer and true otherwise.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Selection
{
	/// <summary>
	/// 比新房用的数据
	/// </summary>
	public class SelectionDailyInfo
	{
		/// <summary>
		/// Both counters arrive as 16-bit values and are widened on read, so they never exceed
		/// 65535.
		/// </summary>
		public uint m_nDayPraiseCount = 0;
		public uint m_nDayRefreshCount = 0;

		public SelectionDailyInfo()
		{
		}

		/// <summary>
		/// Reads the praise count and then the refresh count. On a null buffer it returns false and
		/// leaves both at 0.
		/// </summary>
		public bool DoDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
				m_nDayPraiseCount = DataIn.GetUShort();
				m_nDayRefreshCount = DataIn.GetUShort();
				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 选美王的选手的信息
	/// </summary>
	public class SelectionPlayerInfo
	{
		public bool m_IsPraised = false;
		public bool m_IsPresented = false;

		public SelectionPlayerInfo() { }
		
	}
	public class SelectionFriendsInfo
	{
		public SelectionFriendsInfo()
		{
		}

	}
	/// <summary>
	/// 比新房用的排名信息
	/// </summary>
	public class SelectionRankingInfo
	{
		public uint RoleId = 0;
		public byte Sex = 0;
		public string Name;
		public uint Value = 0;
		public ushort Rank = 0;
		/// <summary>
		/// Maps each cloth slot type to an item id. Decoding fills it with Add, so one record holds
		/// at most one id per slot.
		/// </summary>
		public Dictionary<ItemCloth_Type, uint> m_SelectionClothList = new Dictionary<ItemCloth_Type, uint>();

		public SelectionRankingInfo()
		{
		}

		/// <summary>
		/// Wire order is role id, sex byte, length-prefixed name, cloth count and pairs, value,
		/// rank, then one more uint. The cloth list is not cleared first, so decoding twice into
		/// one instance would make Add throw on the first repeated slot.
		/// </summary>
		public bool DoDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
				RoleId = DataIn.GetUInt();
				Sex =  DataIn.GetByte();
				Name = DataIn.GetPerfixString();

				ushort clothSize = DataIn.GetUShort();
				for (ushort i = 0; i < clothSize; i++)
				{
					// Each cloth entry is one type byte followed by a 32-bit item id. A slot type
					// repeated within one record makes Dictionary.Add throw ArgumentException.
					ItemCloth_Type Type = (ItemCloth_Type)DataIn.GetByte();
					uint id = DataIn.GetUInt();
					m_SelectionClothList.Add(Type, id);
				}

				Value = DataIn.GetUInt();
				Rank = DataIn.GetUShort();

				uint partnerId = DataIn.GetUInt();//选美王目前不需要搭档，先留作后用

				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 获取比新房信息
	/// </summary>
	public class GameMsg_C2S_RequestSelectionInfo : GameMsgBase
	{
		public GameMsg_C2S_RequestSelectionInfo()
			: base(GameMsgType.MSG_C2S_RequestSelectionInfo)
		{

		}
	}

	public class GameMsg_S2C_RequestSelectionInfoRes : GameMsgBase
	{
		/// <summary>
		/// Both stay null until doDecode runs with a non-null buffer.
		/// </summary>
		public SelectionDailyInfo       m_DailyInfo = null;
		public SelectionRankingInfo     m_RankingInfo = null;
		public uint m_Time = 0;
		public List<uint> m_PraiseFriendList = new List<uint>();
		public List<uint> m_PresentFriendList = new List<uint>();

		public GameMsg_S2C_RequestSelectionInfoRes()
			: base(GameMsgType.MSG_S2C_RequestSelectionInfoRes)
		{

		}

		/// <summary>
		/// Reads the daily counters, one ranking record, a 32-bit time value, then two
		/// count-prefixed lists of 32-bit ids. The sub-decoders' return values are ignored, since
		/// they fail only on a null buffer and this branch has already ruled that out.
		/// </summary>
		public override bool doDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
				// New objects replace any earlier ones on each decode, while the two friend lists
				// below keep accumulating.
				m_DailyInfo = new SelectionDailyInfo();
				m_RankingInfo = new SelectionRankingInfo();

				m_DailyInfo.DoDecode(DataIn);
				m_RankingInfo.DoDecode(DataIn);

				m_Time = DataIn.GetUInt();

				// For example, a count of 2 followed by two uints yields two ids. A count of 0
				// adds nothing, and the next field read is the present count.
				ushort praiseCount = DataIn.GetUShort();
				for (int i = 0; i < praiseCount; i++)
				{
					m_PraiseFriendList.Add(DataIn.GetUInt());
				}

				ushort presentCount = DataIn.GetUShort();
				for (int i = 0; i < presentCount; i++)
				{
					m_PresentFriendList.Add(DataIn.GetUInt());
				}

				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 新房保存衣装
	/// </summary>
	public class GameMsg_C2S_Selection_SaveCloth : GameMsgBase
	{
		/// <summary>
		/// Keyed by slot type, so each slot is sent at most once.
		/// </summary>
		public Dictionary<ItemCloth_Type, uint> m_SelectionClothList = new Dictionary<ItemCloth_Type, uint>();

		public GameMsg_C2S_Selection_SaveCloth()
			: base(GameMsgType.MSG_C2S_Selection_SaveCloth)
		{
		}
		/// <summary>
		/// Writes the entry count as a ushort, then one type byte and one 32-bit id per entry, in
		/// the dictionary's enumeration order.
		/// </summary>
		public override bool doEncode(NetWriteBuffer DataOut)
		{
			if (DataOut != null)
			{
				ushort size = (ushort)m_SelectionClothList.Count;
				DataOut.PutUShort(size);

				foreach (KeyValuePair<ItemCloth_Type, uint> pair in m_SelectionClothList)
				{
					DataOut.PutByte((byte)pair.Key);
					DataOut.PutUInt(pair.Value);
				}

				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 比新房保存衣装的回馈
	/// </summary>
	public class GameMsg_S2C_Selection_SaveClothRes : GameMsgBase
	{
		public byte m_nError = 0;
		public Dictionary<ItemCloth_Type, uint> m_SelectionClothList = new Dictionary<ItemCloth_Type, uint>();


		public GameMsg_S2C_Selection_SaveClothRes()
			: base(GameMsgType.MSG_S2C_Selection_SaveClothRes)
		{
		}
		/// <summary>
		/// Reads the result byte, then the saved cloth pairs. Unlike SelectionRankingInfo, it
		/// stores each pair through the indexer, so a repeated slot type keeps the last id instead
		/// of throwing.
		/// </summary>
		public override bool doDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
				m_nError = DataIn.GetByte();
				ushort size = DataIn.GetUShort();

				for (ushort i = 0; i < size; i++)
				{
					ItemCloth_Type type = (ItemCloth_Type)DataIn.GetByte();
					uint id = DataIn.GetUInt();

					m_SelectionClothList[type] = id;
				}

				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 获得排名信息
	/// </summary>
	public class GameMsg_C2S_Selection_GetRankingData : GameMsgBase
	{
		public GameMsg_C2S_Selection_GetRankingData()
			: base(GameMsgType.MSG_C2S_Selection_GetRankingData)
		{
		}
		/// <summary>
		/// Settable from outside but readable only inside the class, where doEncode reads them.
		/// </summary>
		public SelectionRankingType SelectionType
		{
			private get;
			set;
		}

		public ushort CurrentPage
		{
			private get;
			set;
		}

		public int PageSize
		{
			private get;
			set;
		}

		/// <summary>
		/// Sends one type byte and two 32-bit ints. CurrentPage is widened from ushort, so each of
		/// the two values takes 4 bytes.
		/// </summary>
		public override bool doEncode(NetWriteBuffer dataOut)
		{
			if (dataOut != null)
			{
				dataOut.PutByte((byte)SelectionType);
				dataOut.PutInt(CurrentPage);
				dataOut.PutInt(PageSize);
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// 比新房排名返回列表
	/// </summary>
	public class GameMsg_S2C_Selection_GetRankingDataRes : GameMsgBase
	{
		public GameMsg_S2C_Selection_GetRankingDataRes()
			: base(GameMsgType.MSG_S2C_Selection_GetRankingDataRes)
		{

		}

		public ushort MyRanking
		{
			get;
			private set;
		}

		public ushort Total
		{
			get;
			private set;
		}

		public ushort CurrentPage
		{
			get;
			set;
		}

		private List<SelectionRankingInfo> m_RankingDataInfos = new List<SelectionRankingInfo>();
		public List<SelectionRankingInfo> RankingDatas
		{
			get { return m_RankingDataInfos; }
		}

		/// <summary>
		/// Wire order is page and total as 32-bit ints, a 16-bit record count, the records, then
		/// MyRanking. The casts keep only the low 16 bits, so a total of 70000 reads as 4464.
		/// </summary>
		public override bool doDecode(NetReadBuffer dataIn)
		{
            if (dataIn != null)
            {
				CurrentPage = (ushort)dataIn.GetInt();
				Total = (ushort)dataIn.GetInt();

				ushort num = dataIn.GetUShort();
				SelectionRankingInfo rankingInfo = null;

				for (int i = 0; i < num; ++i)
				{
					rankingInfo = new SelectionRankingInfo();
					rankingInfo.DoDecode(dataIn);
					m_RankingDataInfos.Add(rankingInfo);
				}

				MyRanking = dataIn.GetUShort();

                return true;
            }

            return false;
		}
	}

	/// <summary>
	/// 比新房刷新
	/// </summary>
	public class GameMsg_C2S_Selection_Refresh : GameMsgBase
	{
		/// <summary>
		/// Written as the message's only field.
		/// </summary>
		public bool m_nSpecial = false;

		public GameMsg_C2S_Selection_Refresh()
			: base(GameMsgType.MSG_C2S_Selection_Refresh)
		{}
		public override bool doEncode(NetWriteBuffer DataOut)
		{
			if (DataOut != null)
			{
				DataOut.PutBool(m_nSpecial);
				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 比新房刷新的结果
	/// </summary>
	public class GameMsg_S2C_Selection_RefreshRes : GameMsgBase
	{
		public byte         	m_nError = 0;
		public bool				m_nSpecial = false;
		/// <summary>
		/// Appended to on each decode. RankingDatas returns this list itself, not a copy, so
		/// callers can change it.
		/// </summary>
		private List<SelectionRankingInfo> m_RankingDatas = new List<SelectionRankingInfo>();

		public GameMsg_S2C_Selection_RefreshRes()
			: base(GameMsgType.MSG_S2C_Selection_RefreshRes)
		{

		}

		public List<SelectionRankingInfo> RankingDatas 
		{
			get { return m_RankingDatas; }
		}

		/// <summary>
		/// Reads the result byte, a 16-bit count with that many ranking records, and finally the
		/// special flag, which comes after the list.
		/// </summary>
		public override bool doDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
                m_nError = DataIn.GetByte();

				ushort num = DataIn.GetUShort();
		
				SelectionRankingInfo rankingInfo = null;

				for (int i = 0; i < num; i++)
				{
					rankingInfo = new SelectionRankingInfo();
					rankingInfo.DoDecode(DataIn);

					m_RankingDatas.Add(rankingInfo);
				}

				m_nSpecial = DataIn.GetBool();

				return true;
			}

			return false;
		}
	}


	/// <summary>
	/// 比新房给选手加礼物
	/// </summary>
	public class GameMsg_C2S_Selection_Praise : GameMsgBase
	{
		public uint     m_nRoleID = 0;
        public bool     m_nbSpecial = false;

		public GameMsg_C2S_Selection_Praise()
			: base(GameMsgType.MSG_C2S_Selection_Praise)
		{

		}
		/// <summary>
		/// Sends the target role id followed by the flag.
		/// </summary>
		public override bool doEncode(NetWriteBuffer DataOut)
		{
			if (DataOut != null)
			{
                DataOut.PutUInt(m_nRoleID);
				DataOut.PutBool(m_nbSpecial);
				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 比新房加礼物的结果
	/// </summary>
	public class GameMsg_S2C_Selection_PraiseRes : GameMsgBase
	{
		public byte         m_nError = 0;

		public SelectionRankingInfo  m_nPlayerInfo;
		
		public GameMsg_S2C_Selection_PraiseRes()
			: base(GameMsgType.MSG_S2C_Selection_PraiseRes)
		{

		}

		/// <summary>
		/// A full ranking record is decoded after the result byte, whatever that byte's value.
		/// </summary>
		public override bool doDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
				m_nError = DataIn.GetByte();
				m_nPlayerInfo = new SelectionRankingInfo();
				m_nPlayerInfo.DoDecode(DataIn);

				return true;
			}

			return false;
		}
	}

	/// <summary>
	/// 比新房-送礼
	/// </summary>
	public class GameMsg_C2S_Selection_Present : GameMsgBase
	{
		public uint m_nRoleID = 0;
		public ushort m_nGiftID = 0;
		public ushort m_nIndex = 0;
        public bool m_nbSpecial = false;

		public GameMsg_C2S_Selection_Present()
			: base(GameMsgType.MSG_C2S_Selection_Present)
		{

		}
		/// <summary>
		/// Field order is role id, gift id, index, then flag.
		/// </summary>
		public override bool doEncode(NetWriteBuffer DataOut)
		{
			if (DataOut != null)
			{
				DataOut.PutUInt(m_nRoleID);
				DataOut.PutUShort(m_nGiftID);
				DataOut.PutUShort(m_nIndex);
				DataOut.PutBool(m_nbSpecial);

				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 比新房送礼物的结果
	/// </summary>
	public class GameMsg_S2C_Selection_PresentRes : GameMsgBase
	{
		public byte         m_nError = 0;
		public uint			m_nRoleId = 0;

		public GameMsg_S2C_Selection_PresentRes()
			: base(GameMsgType.MSG_S2C_Selection_PresentRes)
		{

		}

		public override bool doDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
				m_nError = DataIn.GetByte();
				m_nRoleId = DataIn.GetUInt();
				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 比新房兑换奖品
	/// </summary>
	public class GameMsg_C2S_Selection_Exchange : GameMsgBase
	{
		public ushort m_nIndex = 0;

		public GameMsg_C2S_Selection_Exchange()
			: base(GameMsgType.MSG_C2S_Selection_Exchange)
		{

		}
		/// <summary>
		/// Writes only the 16-bit index.
		/// </summary>
		public override bool doEncode(NetWriteBuffer DataOut)
		{
			if (DataOut != null)
			{
				DataOut.PutUShort(m_nIndex);

				return true;
			}

			return false;
		}
	}
	/// <summary>
	/// 比新房兑换物品结果
	/// </summary>
	public class GameMsg_S2C_Selection_ExchangeRes : GameMsgBase
	{
		public byte         m_nError = 0;

		public GameMsg_S2C_Selection_ExchangeRes()
			: base(GameMsgType.MSG_S2C_Selection_ExchangeRes)
		{

		}

		/// <summary>
		/// Only the result byte is read.
		/// </summary>
		public override bool doDecode(NetReadBuffer DataIn)
		{
			if (DataIn != null)
			{
				m_nError = DataIn.GetByte();
				return true;
			}

			return false;
		}
	}
}

/*
 * Client-to-server requests and server-to-client replies for amusement-park features: two-player
 * interaction actions, seat (room position) state, item pickups at points, collision games and
 * transformation. Each request class sets its message type in the constructor and overrides
 * doEncode to write its public fields into a NetWriteBuffer. Each reply class overrides doDecode
 * to fill its fields from a NetReadBuffer. Both sides must read and write fields in the same
 * order, so the order of the Put and Get calls is the wire layout. Several reply classes also
 * offer a static CreateMsg that returns a new, empty instance typed as GameMsgBase.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_C2S_ChooseInteractAction : GameMsgBase
    {
        public uint m_nRoleId;
        public byte m_nActionId;
        
        public GameMsg_C2S_ChooseInteractAction() : base((int)GameMsgType.MSG_C2S_ChooseInteractAction)
        {
        }

        /// <summary>
        /// The role id is written before the action id, and the receiver must read them in that
        /// order.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nRoleId);
            DataOut.PutByte(m_nActionId);
            return true;
        }
    }
    
    public class GameMsg_S2C_ChooseInteractActionRes : GameMsgBase
    {
        public byte m_nResult;

        public GameMsg_S2C_ChooseInteractActionRes() : base((int)GameMsgType.MSG_S2C_ChooseRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            bool res = false;
            // A null buffer makes the method return false and leaves m_nResult at its previous
            // value.
            if(DataIn != null)
            {
                m_nResult = DataIn.GetByte();
                res = true;
            }
            return res;
        }
        
        public static GameMsgBase CreateMsg() {
        return new GameMsg_S2C_ChooseInteractActionRes();
        }
    }
    
    public class GameMsg_S2C_InteractRequestRes : GameMsgBase
    {    
        public uint m_nRequestRoleId;
        public byte m_nActionId;
        public bool m_IsShowTips;

        public GameMsg_S2C_InteractRequestRes() : base((int)GameMsgType.MSG_S2C_InteractRequest)
        {
        }
        
        /// <summary>
        /// Layout: requesting role id, action id, then the show-tips flag. Only a non-null buffer
        /// sets the fields and returns true.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            bool res = false;
            if(DataIn != null)
            {
                m_nRequestRoleId = DataIn.GetUInt();
                m_nActionId = DataIn.GetByte();
                m_IsShowTips = DataIn.GetBool();
                res = true;
            }
            return res;
        }
        
        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_InteractRequestRes();
        }
    }

    public class GameMsg_C2S_AgreeInteractRequest : GameMsgBase
    {
        public byte         m_nPlayerStatus;
        public bool         m_IsAgree;
        /// <summary>
        /// Starts as an empty string so PutString gets a non-null value even when the caller never
        /// sets an action name.
        /// </summary>
        public string       m_strActionName = string.Empty;
        
        public GameMsg_C2S_AgreeInteractRequest() : base((int)GameMsgType.MSG_C2S_AgreeInteractRequest)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Layout: status byte, agree flag, action name.
            DataOut.PutByte(m_nPlayerStatus);
            DataOut.PutBool(m_IsAgree);
            DataOut.PutString(m_strActionName);
            return true;
        }
    }

    public class GameMsg_S2C_AgreeInteractRequestRes : GameMsgBase
    {
        public byte         m_nOtherPlayerStatus;
        public bool         m_IsAgree;
        
        public GameMsg_S2C_AgreeInteractRequestRes() : base((int)GameMsgType.MSG_S2C_AgreeInteractRequset)
        {
        }

        /// <summary>
        /// Reads the other player's status byte, then the agree flag.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nOtherPlayerStatus = DataIn.GetByte();
            m_IsAgree = DataIn.GetBool();
            return true;
        }
        
        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_AgreeInteractRequestRes();
        }
    }

    public class GameMsg_C2S_StartInteractRequest : GameMsgBase
    {
        public byte m_nActionId;
        
        public GameMsg_C2S_StartInteractRequest() : base((int)GameMsgType.MSG_C2S_StartInteractRequest)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nActionId);
            return true;
        }
    }

    public class GameMsg_S2C_StartInteractResult : GameMsgBase
    {
        public byte m_nError;
        public uint m_nRoleId;
        public byte m_nActionId;
        
        public GameMsg_S2C_StartInteractResult() : base((int)GameMsgType.MSG_S2C_StartInteractResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Layout: error byte, role id, action id.
            m_nError = DataIn.GetByte();
            m_nRoleId = DataIn.GetUInt();
            m_nActionId = DataIn.GetByte();
            return true;
        }
        
        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_StartInteractResult();
        }
    }

    public class GameMsg_C2S_EndInteractRequest : GameMsgBase
    {
        public GameMsg_C2S_EndInteractRequest() : base((int)GameMsgType.MSG_C2S_EndInteractRequest)
        {
        }

        /// <summary>
        /// Writes no payload, so the message type alone carries the request to end the interaction.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }

    public class GameMsg_S2C_SyncOtherStartInteract : GameMsgBase
    {
        public uint m_nInviterRoleId;
        public uint m_nBeInviterRoleId;
        public byte m_nInteractActionId;
        
        public GameMsg_S2C_SyncOtherStartInteract() : base((int)GameMsgType.MSG_S2C_SyncOtherStartInteract)
        {
        }
        
        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Layout: inviter role id, invitee role id, then the action id.
            m_nInviterRoleId = DataIn.GetUInt();
            m_nBeInviterRoleId = DataIn.GetUInt();
            m_nInteractActionId = DataIn.GetByte();
            return true;
        }
        
        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_SyncOtherStartInteract();
        }
    }

    //修改游乐园点位的状态
    public class GameMsg_C2S_ChangeAmuseRoomPosState : GameMsgBase
    {
        public RoomPosState m_nRoomPosState;

        public GameMsg_C2S_ChangeAmuseRoomPosState() : base((int)GameMsgType.MSG_C2S_ChangeAmuseRoomPosState)
        {
            
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The enum goes out as a single byte, so the server must number RoomPosState values
            // the same way.
            DataOut.PutByte((byte)m_nRoomPosState);
            return true;
        }
    }

    public class GameMsg_S2C_ChangeAmuseRoomPosStateSuc : GameMsgBase
    {
        public byte m_nRoomPos;  //座位id
        public RoomPosState m_nRoomPosState;  //具体状态
        
        public GameMsg_S2C_ChangeAmuseRoomPosStateSuc() : base((int) GameMsgType.MSG_S2C_ChangeAmuseRoomPosStateSuc)
        {
            
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoomPos = DataIn.GetByte();
            // The byte is cast straight to RoomPosState with no range check, so an unknown value
            // stays in the field as a plain number.
            m_nRoomPosState = (RoomPosState)DataIn.GetByte();
            return true;
        }
    }

    public class GameMsg_S2C_ChangeAmuseRoomPosStateFail : GameMsgBase
    {
        public string m_strError;

        public GameMsg_S2C_ChangeAmuseRoomPosStateFail() : base((int) GameMsgType.MSG_S2C_ChangeAmuseRoomPosStateFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }
    }

    //刷新奖励道具信息
    public class GameMsg_C2S_PicUpItemRefreshInfo : GameMsgBase
    {
        /// <summary>
        /// Overrides neither doEncode nor doDecode, so only the message type set here distinguishes
        /// this refresh request.
        /// </summary>
        public GameMsg_C2S_PicUpItemRefreshInfo() : base((int) GameMsgType.MSG_C2S_PickUpItemRefreshInfo)
        {
        }
    }

    public class GameMsg_S2C_PicUpItemRefreshInfo : GameMsgBase
    {
        //刷新列表
        public Dictionary<int, bool> m_RefreshInfo;
        public GameMsg_S2C_PicUpItemRefreshInfo() : base((int) GameMsgType.MSG_S2C_PickUpItemRefreshInfo)
        {
        }

        /// <summary>
        /// Wire layout: a ushort entry count, then for each entry a bool flag followed by an int
        /// key.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort count = DataIn.GetUShort();
            m_RefreshInfo = new Dictionary<int, bool>();
            int key = 0;
            bool value = false;
            for (int index = 0; index < count; index++)
            {
                // The flag comes before the key, so it is read first and held until the key is
                // known.
                value = DataIn.GetBool();
                key = DataIn.GetInt();
                // The indexer replaces earlier entries. For example, with count 2 and entries
                // (true, 5) then (false, 5), the result is one entry, 5 → false.
                m_RefreshInfo[key] = value;
            }
            return true;
        }
    }

    //拾起游乐园的点位物品
    public class GameMsg_C2S_PickUpItemReq : GameMsgBase
    {
        public int m_PointId;

        public GameMsg_C2S_PickUpItemReq() : base((int) GameMsgType.MSG_C2S_PickUpItemReq)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_PointId);
            // The point id is written first. The return value is whatever the base encoder returns
            // after that.
            return base.doEncode(DataOut);
        }
    }

    //拾起游乐园点位的奖励
    public class GameMsg_S2C_PickUpItemRes : GameMsgBase
    {
        public PickUpItemState m_res;
        public PickUpLucky m_RareType;
        public List<RewardItemElem> m_ItemList;
        public List<RewardItemElem> m_RareItemList;
        public string m_Effect;
        public uint m_Feature;
        public GameMsg_S2C_PickUpItemRes() : base((int) GameMsgType.MSG_S2C_PickUpItemRes)
        {
        }

        /// <summary>
        /// Layout: result byte, rare-type byte, a ushort-counted list of normal rewards, a
        /// ushort-counted list of rare rewards, an effect string and a uint feature value.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_res = (PickUpItemState) DataIn.GetByte();
            m_RareType = (PickUpLucky) DataIn.GetByte();
            ushort count = DataIn.GetUShort();
            // The count becomes the list capacity, and each element decodes itself from the same
            // buffer position.
            m_ItemList = new List<RewardItemElem>(count);
            RewardItemElem item = null;
            for (int index = 0; index < count; index++)
            {
                item = new RewardItemElem();
                item.doDecode(DataIn);
                m_ItemList.Add(item);
            }
            // The count variable is reused for the rare list. This read must come after every
            // normal reward is consumed, or the rare count would come from the middle of an item.
            count = DataIn.GetUShort();
            m_RareItemList = new List<RewardItemElem>(count);
            for (int index = 0; index < count; index++)
            {
                item = new RewardItemElem();
                item.doDecode(DataIn);
                m_RareItemList.Add(item);
            }
            m_Effect = DataIn.GetPerfixString();
            m_Feature = DataIn.GetUInt();
            return true;
        }
    }

    //游乐园碰撞游戏配置
    public class GameMsg_C2S_AmuseCollisionConfig : GameMsgBase
    {
        public AsmusementCollisionConfig m_Config;

        public GameMsg_C2S_AmuseCollisionConfig() : base((int)GameMsgType.MSG_S2C_CollisionConfig)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Creates a fresh AsmusementCollisionConfig on each decode and lets it read its own
            // fields from the buffer.
            m_Config = new AsmusementCollisionConfig();
            m_Config.doDecode(DataIn);
            return true;
        }
    }

    //发起游乐园碰撞条游离
    public class GameMsg_C2S_AmuseCollisionReq : GameMsgBase
    {
        public uint m_RoleId;
        public GameMsg_C2S_AmuseCollisionReq() : base((int)GameMsgType.MSG_C2S_CollisionReq)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Sends only the role id of the player being challenged.
            DataOut.PutUInt(m_RoleId);
            return true;
        }
    }

    public class GameMsg_S2C_AmuseCollisionRes : GameMsgBase
    {
        public ConllisionRes m_Error;

        public GameMsg_S2C_AmuseCollisionRes() : base((int) GameMsgType.MSG_S2C_CollisionRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // One byte, cast to ConllisionRes without a range check.
            m_Error = (ConllisionRes)DataIn.GetByte();
            return true;
        }
    }

    public class GameMsg_S2C_AmuseCollisionJudgeRes : GameMsgBase
    {
        public uint m_VictorId;
        public List<AmusementCollisionInfo> m_Infos;
        public GameMsg_S2C_AmuseCollisionJudgeRes() : base((int) GameMsgType.MSG_S2C_CollisionJudgeRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The victor id comes first, then a ushort count of AmusementCollisionInfo records
            // that each decode themselves in sequence.
            m_VictorId = DataIn.GetUInt();
            ushort count = DataIn.GetUShort();
            AmusementCollisionInfo info = null;
            m_Infos = new List<AmusementCollisionInfo>(count);
            for (int index = 0; index < count; index++)
            {
                info = new AmusementCollisionInfo();
                info.doDecode(DataIn);
                m_Infos.Add(info);
            }
            return true;
        }
    }
    
    //变身
    public class GameMsg_C2S_AmuseTransform : GameMsgBase
    {
        public GameMsg_C2S_AmuseTransform() : base((int)GameMsgType.MSG_C2S_AmuseTransform)
        {
            
        }

        /// <summary>
        /// The value written by doEncode. It defaults to 0 if never set.
        /// </summary>
        public int TransformID { get; set; }
        
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // With a null buffer nothing is written and the method returns false.
            if(DataOut != null)
            {
                DataOut.PutInt(TransformID);
                return true;
            }

            return false;
        }
    }

    public class GameMsg_S2C_AmuseTransformResult : GameMsgBase
    {
        public GameMsg_S2C_AmuseTransformResult() : base((int)GameMsgType.MSG_S2C_AmuseTransformResult)
        {
            
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if(DataIn != null)
            {
                // The role id is read before the transform id. Both setters are private, so only
                // this decode assigns them.
                RoleID = DataIn.GetInt();
                TransformID = DataIn.GetInt();

                return true;
            }

            return false;
        }

        public int TransformID { get; private set; } //变身的ID
        public int RoleID { get; private set; } //玩家的ID
    }
}

/*
 * Models the payloads of amusement-park actions, with one subclass per AmusementActionType. Each
 * subclass reports its type through the overridden ActionType property, and its two directions are
 * asymmetric. DoDecode reads what arrives from the server, in most subclasses starting with the
 * acting role's id, while DoEncode writes only what the client sends. Some directions are empty:
 * StopPose encodes nothing and Invite decodes nothing.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Amusement
{
    public class AmusementActionParam
    {
        /// <summary>
        /// An auto-property with a private setter that this class never assigns, so on the base
        /// class it reads 0. Each subclass overrides it with a constant AmusementActionType value.
        /// </summary>
        public virtual byte ActionType { get; private set; }

        /// <summary>
        /// No-op defaults, so a subclass overrides only the directions it uses.
        /// </summary>
        public virtual void DoDecode(NetReadBuffer DataIn)
        {

        }

        public virtual void DoEncode(NetWriteBuffer DataOut)
        {

        }
    }

    public class AmusementActionParam_Pose : AmusementActionParam
    {
        public uint m_RoleID;
        public byte m_PoseAniID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.Pose; }
        }

        public override void DoDecode(NetReadBuffer DataIn)
        {
            // Decode reads the role id and then the pose id, while DoEncode below writes only the
            // pose id byte.
            m_RoleID = DataIn.GetUInt();            
            m_PoseAniID = DataIn.GetByte();
        }

        public override void DoEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_PoseAniID);
        }
    }

    public class AmusementActionParam_StopPose : AmusementActionParam
    {
        public uint m_RoleID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.StopPose; }
        }

        public override void DoDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
        }

        public override void DoEncode(NetWriteBuffer DataOut)
        {
        }
    }

    public class AmusementActionParam_UseItem : AmusementActionParam
    {
        public uint m_RoleID;
        public byte m_ItemIndex;
        public byte m_PartnerType;
        public float m_Duration;
        public bool m_bIsInviter;    //是否是邀请人

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.UseDevice; }
        }

        public override void DoDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();   
            m_ItemIndex = DataIn.GetByte();
            m_PartnerType = DataIn.GetByte();
            // The duration arrives as a 32-bit int and is converted to float, so it only ever
            // holds whole values.
            m_Duration = DataIn.GetInt();
            m_bIsInviter = DataIn.GetBool();
        }

        public override void DoEncode(NetWriteBuffer DataOut)
        {
            // Only the item index is written; the role, partner type, duration and inviter flag
            // are filled only by DoDecode.
            DataOut.PutByte(m_ItemIndex);
        }
    }

    public class AmusementActionParam_StopUseItem : AmusementActionParam
    {
        public uint m_RoleID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.LeaveDevice; }
        }

        public override void DoDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
        }

        public override void DoEncode(NetWriteBuffer DataOut)
        {

        }
    }

    public class AmusementActionParam_Invite : AmusementActionParam
    {
        public uint m_RoleID;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.InviteDevice; }
        }

        public override void DoDecode(NetReadBuffer DataIn)
        {

        }

        public override void DoEncode(NetWriteBuffer DataOut)
        {
            // Writes the invited role's id; DoDecode reads nothing for this action.
            DataOut.PutUInt(m_RoleID);
        }
    }

    public class AmusementActionParam_GetRequest : AmusementActionParam
    {
        public uint m_RoleID;
        public string m_RoleName = string.Empty;
        public byte m_RoleSex;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;
        public byte m_ItemIndex;
        public string m_Notice = string.Empty;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.RequestDevice; }
        }

        /// <summary>
        /// Fields are read in this exact order, with both strings read through GetPerfixString:
        /// role id, name, sex, VIP flag, VIP level, item index, notice.
        /// </summary>
        public override void DoDecode(NetReadBuffer DataIn)
        {
            m_RoleID = DataIn.GetUInt();
            m_RoleName = DataIn.GetPerfixString();
            m_RoleSex = DataIn.GetByte();
            m_bIsVIP = DataIn.GetBool();
            m_nVIPLevel = DataIn.GetUShort();
            m_ItemIndex = DataIn.GetByte();
            m_Notice = DataIn.GetPerfixString();
        }

        public override void DoEncode(NetWriteBuffer DataOut)
        {

        }
    }

    public class AmusementActionParam_Response : AmusementActionParam
    {
        public uint m_RoleID;
        public byte m_ItemIndex;
        public bool m_Accept;

        public override byte ActionType
        {
            get { return (byte)AmusementActionType.ResponseDevice; }
        }

        public override void DoDecode(NetReadBuffer DataIn)
        {
            // Decode reads only the accept flag, whereas encode sends role id, item index and
            // flag, in that order.
            m_Accept = DataIn.GetBool();
        }

        public override void DoEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleID);
            DataOut.PutByte(m_ItemIndex);
            DataOut.PutBool(m_Accept);
        }
    }
}

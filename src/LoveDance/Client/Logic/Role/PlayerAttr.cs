/*
 * Holds one role's attributes. Identity fields are copied once from BriefAttr: the ID and sex are
 * read-only, while the name and skin colour can be set. Public fields are overwritten as the
 * server reports changes. Derived properties such as SexType, IsInGlobalTransform and
 * HasFinishGuide compute their answers from these fields on every read.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Item;

namespace LoveDance.Client.Logic.Role
{
    /// <summary>
    /// 角色的属性，由BriefAttr建立，之后由服务器消息更新
    /// </summary>
    public class PlayerAttr
    {
        private uint m_RoleID = 0;
        private string m_RoleName = string.Empty;
        private bool m_IsBoy = true;
        private byte m_SkinColor = 0;

        /// <summary>
        /// Defaults that hold until something assigns a value; Level starts at 1, not 0.
        /// </summary>
        public ushort Level = 1;
        public uint Exp = 0;
        public uint Money = 0;
        public uint Pt = 0;
        public uint PtBind = 0;

        public bool IsVIP = false;
        public ushort VIPLevel = 0;
        public bool HasFirstReCharge = false;

        public ushort TransformID = 0;
        public int AmusentTransformID = 0;

        public uint VehicleID = 0;
        public int VehiclePos = 0;

        public Vector3 RolePosition = Vector3.zero;
        public float RoleOrient = 0f;

        /// <summary>
        /// 跳舞时使用的性别，默认与角色性别相同
        /// </summary>
        public bool DanceSexIsBoy = true;

        /// <summary>
        /// 已完成引导的标志位（GuideType）
        /// </summary>
        public uint GuideData = 0;

        public PlayerAttr(BriefAttr briefAttr)
        {
            m_RoleID = briefAttr.m_nRoleID;
            m_RoleName = briefAttr.m_strRoleName;
            m_IsBoy = briefAttr.m_bIsBoy;
            // Dance sex starts equal to the real sex. It is a separate public field, so it can
            // later differ from IsBoy, which has no setter.
            DanceSexIsBoy = briefAttr.m_bIsBoy;
            m_SkinColor = briefAttr.m_nSkinColor;
            IsVIP = briefAttr.m_bIsVIP;
            VIPLevel = briefAttr.m_nVIPLevel;
            TransformID = briefAttr.m_nTransformId;
            AmusentTransformID = briefAttr.m_AmuseTransformID;
            VehicleID = briefAttr.m_nVehicleID;
            VehiclePos = briefAttr.m_nVehiclePos;
        }

        public uint RoleID
        {
            get { return m_RoleID; }
        }

        public string RoleName
        {
            get { return m_RoleName; }
            set { m_RoleName = value; }
        }

        public bool IsBoy
        {
            get { return m_IsBoy; }
        }

        public bool IsGirl
        {
            get { return !m_IsBoy; }
        }

        public Sex_Type SexType
        {
            get { return m_IsBoy ? Sex_Type.Male : Sex_Type.Female; }
        }

        public byte SkinColor
        {
            get { return m_SkinColor; }
            set { m_SkinColor = value; }
        }

        /// <summary>
        /// 处于变身中（变身服饰或游乐园变身）
        /// </summary>
        public bool IsInGlobalTransform
        {
            // Either ID above zero counts. For example, TransformID 0 with AmusentTransformID 5 is
            // still transformed.
            get { return TransformID > 0 || AmusentTransformID > 0; }
        }

        public bool HasFinishGuide(GuideType guideType)
        {
            // GuideType values act as bit masks. For example, GuideData 0b0101 with a type of
            // 0b0100 gives true, and with 0b0010 gives false. A type combining several bits counts
            // as finished if any one of them is set.
            return (GuideData & (uint)guideType) != 0;
        }

        /// <summary>
        /// The exp that fills the bar of a level.
        /// </summary>
        // No message or table of the client gives the exp of each level, so it is 0 (no bar).
        public uint GetTotalExpByLev(ushort level)
        {
            return 0;
        }
    }
}

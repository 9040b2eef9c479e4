/*
 * Defines the message category base codes, each a ushort whose low byte is zero, so every category
 * sits in its own high byte. The constants hold no logic; other code reads them to group or build
 * message identifiers.
 */
using UnityEngine;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// 消息类型定义
    /// </summary>
    class NetMsgTypeDef
    {
        
        /// <summary>
        /// The system category sits at zero, so a ushort code of 0x0000 falls in this group.
        /// </summary>
        public const ushort MSG_TYPE_SYSTEM = 0x0000;
        public const ushort MSG_TYPE_ACCOUNT = 0x0100;
        public const ushort MSG_TYPE_LOGIN = 0x200;
        public const ushort MSG_TYPE_CHAT = 0x300;
        public const ushort MSG_TYPE_SERVER = 0x400;
        public const ushort MSG_TYPE_PLAYER = 0x500;
        public const ushort MSG_TYPE_QUEST = 0x700;
        public const ushort MSG_TYPE_EXCHANGE = 0x800;
        public const ushort MSG_TYPE_FRIEND = 0x900;
        /// <summary>
        /// The values are written in hex but step like decimal after 0x900: family is 0x1000, so
        /// high bytes 0x0A through 0x0F have no category here.
        /// </summary>
        public const ushort MSG_TYPE_FAMILY = 0x1000;
        public const ushort MSG_TYPE_MAIL = 0x1200;
        public const ushort MSG_TYPE_MALL = 0x1300;
        public const ushort MSG_TYPE_ROOM = 0x1400;
        public const ushort MSG_TYPE_COUPLE = 0x1500;
        public const ushort MSG_TYPE_RANKING = 0x1600;
        public const ushort MSG_TYPE_VIP = 0x1800;
        public const ushort MSG_TYPE_CHECKIN = 0x1900;
        public const ushort MSG_TYPE_ACTIVITY = 0x1A00;
        public const ushort MSG_TYPE_DANCEGROUP = 0x1B00;
        public const ushort MSG_TYPE_STUDIO = 0x1C00;
        public const ushort MSG_TYPE_AMUSEMENT = 0x1D00;

        public const ushort MSG_TYPE_PLATFORMPRIVILEGE = 0x1F00;
        public const ushort MSG_TYPE_LANTERN = 0x2000;
        public const ushort MSG_TYPE_NOTIFICATION = 0x2100;
        public const ushort MSG_TYPE_MONTHCARD = 0x2200;
        public const ushort MSG_TYPE_LWSTAR = 0x2300;
        public const ushort MSG_TYPE_REDPACKET = 0x2400;
        public const ushort MSG_TYPE_MEDAL = 0x2500;
        public const ushort MSG_TYPE_HANDBOOK = 0x2600;
        public const ushort MSG_TYPE_VEHICLE = 0x2700;
        public const ushort MSG_TYPE_FAIRYLAND = 0x2900;

        public const ushort MSG_TYPE_NEWROOM = 0x2A00;
        public const ushort MSG_TYPE_NEWROOMBROADCAST = 0x2B00;
        public const ushort MSG_TYPE_CATWALK = 0x2C00;

        public const ushort MSG_TYPE_STARSHOW = 0x2D00;
        public const ushort MSG_TYPE_ONEYUAN = 0x2E00;
        public const ushort MSG_TYPE_LOVEFUND = 0x2F00;
        public const ushort MSG_TYPE_CHILD = 0x3200;
        public const ushort MSG_TYPE_STARMENTOR = 0x3300;
        public const ushort MSG_TYPE_STARLEVEL = 0x3400;
        public const ushort MSG_TYPE_DIAMONDLEAGUE = 0x3500;
        public const ushort MSG_TYPE_SELECTION = 0x3600;
        public const ushort MSG_TYPE_ADVENTURE = 0x3700;
        public const ushort MSG_TYPE_THEMEACTIVITY = 0x3800;
        public const ushort MSG_TYPE_ANTIADDICTION = 0x3900;
        /// <summary>
        /// Unlike its neighbours this name keeps mixed case; keep it as spelled, since callers
        /// reference it by this exact identifier.
        /// </summary>
        public const ushort MSG_TYPE_GrowMonthCard = 0x4000;
        /// <summary>
        /// The list jumps from 0x4000 to 0x5000; a new category must take a high byte not used
        /// above, because two equal constants would put unrelated messages in one group.
        /// </summary>
        public const ushort MSG_TYPE_DISCOUNTGIFT = 0x5000;
    }
}

/*
 * Defines the messages for the new-player guide: choosing a face style, claiming the guide
 * experience card, and fetching or receiving experience card info. Requests write at most one
 * byte. Replies read a result code, sometimes followed by a counted list of RewardItemElem, or an
 * ExperienceCardInfo followed by a countdown uint. The info reply and the notification share one
 * layout, and each reply class has a static CreateMsg factory.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Experience;



namespace LoveDance.Client.Network.Guide
{
	//新手引导选择面孔
    /// <summary>
    /// 玩家选择面孔
	/// byte n类型
    /// </summary>
    public class GameMsg_C2S_SelectFace : GameMsgBase
    {
        public byte m_style = 0;
        public GameMsg_C2S_SelectFace()
            : base(GameMsgType.MSG_C2S_SelectFace)
        {

        }
        /// <summary>
        /// The chosen style is the only byte in the request.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_style);
            return true;
        }
    }
    /// <summary>
    /// 服务器返回玩家选择脸型的结果
    /// byte  端口面孔操作结果 0：成功 1：失败
	/// ushort	道具信息个数
    /// </summary>
    public class GameMsg_S2C_SelectFaceRes : GameMsgBase
    {
        public byte m_result = 0;
        //列表个数
        public ushort count = 0;
        public List<RewardItemElem> allRewarldItems = new List<RewardItemElem>();
        public GameMsg_S2C_SelectFaceRes()
            : base(GameMsgType.MsG_S2C_SelectFaceRes)
        {

        }
        /// <summary>
        /// Reads the result byte and the item count, then appends that many RewardItemElem entries
        /// to allRewarldItems; a count of 0 leaves the list empty, while count still holds the
        /// value read.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_result = DataIn.GetByte();
            count = DataIn.GetUShort();
            for (int i = 0; i < count; i++)
            {
                RewardItemElem tm = new RewardItemElem();
                tm.doDecode(DataIn);
                allRewarldItems.Add(tm);
            }
            return true;
        }

        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SelectFaceRes();
        }
    }
	/// <summary>
    /// 发送领取教学体验卡
    /// </summary>
    public class GameMsg_C2S_ReceiveGuideExperienceCard : GameMsgBase
    {
        public GameMsg_C2S_ReceiveGuideExperienceCard()
            : base(GameMsgType.MSG_C2S_ReceiveGuideExperienceCard)
        {

        }
        /// <summary>
        /// Writes nothing and returns true, so the request consists of its message type alone.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {

            return true;
        }
    }
    /// <summary>
    /// 返回领取教学体验卡请求
    /// </summary>
    public class GameMsg_S2C_ReceiveGuideExperienceCard : GameMsgBase
    {
        public byte m_Res = 0;  //0成功 1已领取过 2未完成教学关
        public GameMsg_S2C_ReceiveGuideExperienceCard()
            : base(GameMsgType.MSG_S2C_ReceiveGuideExperienceCard)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Res = DataIn.GetByte();
            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ReceiveGuideExperienceCard();
        }
    }
    /// <summary>
    /// 发送请求体验卡信息
    /// </summary>
    public class GameMsg_C2S_ExperienceCardInfo : GameMsgBase
    {
        public GameMsg_C2S_ExperienceCardInfo()
            : base(GameMsgType.MSG_C2S_ExperienceCardInfo)
        {

        }
        /// <summary>
        /// Writes nothing and returns true; the message type alone makes the request.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
    /// <summary>
    /// 返回体验卡信息
    /// </summary>
    public class GameMsg_S2C_ExperienceCardInfoRes : GameMsgBase
    {
        public uint m_nCountDownTime = 0; //  新手时限 倒计时 时间
        public ExperienceCardInfo m_ExperienceCardInfo = new ExperienceCardInfo();
        public GameMsg_S2C_ExperienceCardInfoRes()
            : base(GameMsgType.MSG_S2C_ExperienceCardInfoRes)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            // ExperienceCardInfo comes first on the wire and the countdown uint after it, so the
            // card info decode must consume exactly its own bytes.
            m_ExperienceCardInfo.doDecode(DataIn);
            m_nCountDownTime = DataIn.GetUInt();
            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ExperienceCardInfoRes();
        }
    }
    /// <summary>
    /// 推送体验卡信息
    /// </summary>
    public class GameMsg_S2C_ExperienceCardInfoNotify : GameMsgBase
    {
        public uint m_nCountDownTime = 0; //  新手时限 倒计时 时间
        public ExperienceCardInfo m_ExperienceCardInfo = new ExperienceCardInfo();
        public GameMsg_S2C_ExperienceCardInfoNotify()
            : base(GameMsgType.MSG_S2C_ExperienceCardInfoNotify)
        {

        }
        /// <summary>
        /// Decodes the same layout as GameMsg_S2C_ExperienceCardInfoRes: the card info first, then
        /// the countdown.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ExperienceCardInfo.doDecode(DataIn);
            m_nCountDownTime = DataIn.GetUInt();
            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ExperienceCardInfoNotify();
        }
    }
}

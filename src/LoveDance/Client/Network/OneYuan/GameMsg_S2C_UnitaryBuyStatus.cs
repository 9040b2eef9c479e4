/*
 * Decodes a server notice naming which one-yuan purchase type it concerns, read as a single byte.
 */
using LoveDance.Client.Network;
using UnityEngine;

namespace LoveDance.Client.Network.OneYuan
{
    /////////////////////S2C/////////////////////
    /// <summary>
    /// S2C，一元购状态
    /// </summary>
    public class GameMsg_S2C_UnitaryBuyStatus : GameMsgBase
    {
        /// <summary>
        /// 卡片类型
        /// </summary>
        public EUnitaryType m_nUnitaryType;
        public GameMsg_S2C_UnitaryBuyStatus()
            : base(GameMsgType.MSG_S2C_UnitaryBuyStatus) 
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The raw byte is cast directly to the enum, so values without a named member are not
            // rejected here.
            m_nUnitaryType = (EUnitaryType)DataIn.GetByte();
            return true;
        }
    }
}

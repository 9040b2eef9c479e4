/*
 * Decodes the gene messages the server sends for a role: adding a gene with its full GeneData,
 * deleting one by ID, and resetting one with a role ID, gene ID and int value. Each message reads
 * its fields in a fixed order and returns true. When the buffer is null, nothing is read and the
 * fields keep their defaults. GeneData is used both for decoding and for ICloneable copying.
 */
using System;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Gene
{
    /// <summary>
    /// A gene record: an ID, a type byte, two int parameters and a length-prefixed command string,
    /// read in that order by doDecode.
    /// </summary>
    public class GeneData : ICloneable
    {
        public ushort nGeneID;
        public byte nType;
        public int nParam1;
        public int nParam2;
        public string strCmdParam = String.Empty;
        public GeneData() { }

        /// <summary>
        /// Copies all five fields into a new GeneData; strCmdParam refers to the same string
        /// instance as the source.
        /// </summary>
        public object Clone()
        {
            GeneData newObj = new GeneData();
            newObj.nGeneID = nGeneID;
            newObj.nType = nType;
            newObj.nParam1 = nParam1;
            newObj.nParam2 = nParam2;
            newObj.strCmdParam = strCmdParam;
            return newObj;
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            nGeneID = DataIn.GetUShort();
            nType = DataIn.GetByte();
            nParam1 = DataIn.GetInt();
            nParam2 = DataIn.GetInt();
            strCmdParam = DataIn.GetPerfixString();
        }
    }

    public class GameMsg_S2C_AddGene : GameMsgBase
    {
        public uint m_nRoleID = 0;
        public GeneData m_GeneData = new GeneData();

        public GameMsg_S2C_AddGene()
            : base(GameMsgType.MSG_S2C_AddGeneNew)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // A null buffer skips decoding but still returns true, leaving m_nRoleID at 0 and
            // m_GeneData as constructed.
            if (DataIn != null)
            {
                m_nRoleID = DataIn.GetUInt();
                m_GeneData.doDecode(DataIn);
            }

            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AddGene();
        }
    }

    public class GameMsg_S2C_DelGene : GameMsgBase
    {
        public uint m_nRoleID = 0;
        public ushort m_nGeneID = 0;

        public GameMsg_S2C_DelGene()
            : base(GameMsgType.MSG_S2C_DelGeneNew)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nRoleID = DataIn.GetUInt();
                m_nGeneID = DataIn.GetUShort();
            }

            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DelGene();
        }
    }

    public class GameMsg_S2C_ResetGene : GameMsgBase
    {
        public uint m_nRoleID = 0;
        public ushort m_nGeneID = 0;
        public int m_nParam2 = 0;

        public GameMsg_S2C_ResetGene()
            : base(GameMsgType.MSG_S2C_ResetGeneNew)
        {

        }

        /// <summary>
        /// Decodes the role ID, the gene ID and the int m_nParam2, in that order.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nRoleID = DataIn.GetUInt();
                m_nGeneID = DataIn.GetUShort();
                m_nParam2 = DataIn.GetInt();
            }

            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ResetGene();
        }
    }
}

/*
 * Reads one interaction action definition from a static-data stream. It holds sender and receiver
 * animations, effects and child-action names, a type, a name, a voice, an item reward and an
 * activation level. Load consumes the fields in a fixed order, including the reward's own fields
 * through CItemReward.Load, so the table layout must match this order.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Data.Amusement
{
    public class CAmusementInteractionInfo : IStaticDataBase, IXQFileLoadable
    {
        //仅用于表中配置
        private byte m_nId;

        /// <summary>
        /// The stored byte is widened to uint, so IDs range from 0 to 255.
        /// </summary>
        public uint ID
        {
            get { return this.m_nId; }
        }

        public string m_strActionIcon;   //动作的ICON
        public string m_strAnimationNameSend;   //动作名称 男
        public string m_strAnimationNameReceive;   //动作名称 女
        public string m_strEffectSend;	//特效名称 男 //特效格式名称，内存|持续时间;
        public string m_strEffectReceive;	//特效名称女 //特效格式名称，内存|持续时间;
        public bool m_IsNew;
        //节点类型: 1、帮助跳舞；2、主从；3、仅祝福；4、特殊动作
        private byte m_nType;

        /// <summary>
        /// Casts the raw type byte straight to the enum without checking that the value is defined.
        /// </summary>
        public AmusementInteractActionType InteractActionType
        {
            get { return (AmusementInteractActionType)this.m_nType; }
        }

        public string m_strName; //交互的名称
        public ushort m_nEffectId; //特效ID

        public string m_strVoice;	//语音

        public CItemReward m_ItemReward;

        public string m_strChildNameSend; //对应的子交互的动作名称 舞帮 男
        public string m_strChildNmaeReceive; //对应的子交互的动作名称 舞帮 女

        public byte m_Level;//激活等级 添加时间：20151130

        #region 从文本文件读取数据
        public bool Load(XQFileStream file)
        {
            bool bReturn = false;
            // Only a null stream returns false; whether the stream is open is not checked here.
            if (file != null)
            {
                //编号
                this.m_nId = file.ReadByte();

                //motion的ICON地址和icon名称
                this.m_strActionIcon = file.ReadString();

                string[] tempStr;

                //记录motion的名称
                tempStr = file.ReadStringArr('|');

                // With fewer than two names neither animation field is set, so both keep their
                // previous values, which are null on a fresh instance.
                if (tempStr.Length >= 2)
                {
                    //记录女motion的名称
                    //[男近开单|男站开单] [男近开双|男站开双] 
                    this.m_strAnimationNameSend = tempStr[0];
                    this.m_strAnimationNameReceive = tempStr[1];
                }

                file.ReadBool(ref m_IsNew);

                this.m_nType = file.ReadByte();

                this.m_strName = file.ReadString();

                tempStr = file.ReadStringArr('|');

                //特效
                if (tempStr != null)
                {
                    // Effect text a|b sets send to a and receive to b. A single name sets only the
                    // send effect and leaves receive unchanged.
                    if (tempStr.Length >= 2)
                    {
                        this.m_strEffectSend = tempStr[0];
                        this.m_strEffectReceive = tempStr[1];
                    }
                    else if (tempStr.Length >= 1)
                    {
                        this.m_strEffectSend = tempStr[0];
                    }
                }

                //语音
                this.m_strVoice = file.ReadString();

                //礼物
                this.m_ItemReward = new CItemReward();
                // The reward reads its own fields from the same stream, so it must sit between the
                // voice and the child names.
                this.m_ItemReward.Load(file);


                tempStr = file.ReadStringArr('|');

                if (tempStr != null)
                {
                    // Child names follow the same one-or-two rule as the effects.
                    if (tempStr.Length >= 2)
                    {
                        this.m_strChildNameSend = tempStr[0];
                        this.m_strChildNmaeReceive = tempStr[1];
                    }
                    else if (tempStr.Length >= 1)
                    {
                        this.m_strChildNameSend = tempStr[0];
                    }
                }

                this.m_Level = file.ReadByte();//添加时间：20151130                

                bReturn = true;
            }
            return bReturn;
        }
        #endregion
    }
}

/*
 * Holds the user agreement text as it is handed to SetContent. ReleaseContent drops it, and
 * AgreementContent returns null until SetContent is called again.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.UserAgreement
{
    public class UserAgreementMgr : StaticDataMgrBase
    {
        private string m_AgreementContent;

        public string AgreementContent
        {
            get { return m_AgreementContent; }
        }

        public void SetContent(string strData)
        {
            m_AgreementContent = strData;
        }
        /// <summary>
        /// 释放数据
        /// </summary>
        public void ReleaseContent()
        {
            m_AgreementContent = null;
        }
    }
}

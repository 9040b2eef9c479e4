/*
 * Shows the dance-group red-envelope activity: the date range, the title and content, then one
 * reward rule line per envelope element, placed just below the content. SetOrgPosition measures
 * the wrapped content to find where the rule text starts, so it must run after the content is set.
 * The recharge button's visibility and the panel reset still happen when the activity data is
 * missing.
 */
using UnityEngine;

using LoveDance.Client.Network;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Activity;
using System.Text;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Data.Setting;

public class ActivityUI_RedEnvelopeControl : MonoBehaviour
{
    [SerializeField]
    UILabel                                     m_ActiveTime;
    [SerializeField]
    UILabel                                     m_ActiveTitle;
    [SerializeField]
    UILabel                                     m_ActiveContent;
    [SerializeField]
    UILabel                                     m_ActiveReward;
    [SerializeField]
    UIDraggablePanel                            m_RewardPanel;
    [SerializeField]
    GameObject                                  m_RechargeBtn;            //充值按钮的屏蔽

    private Vector3 m_ItemRewardPos = Vector3.zero;

    public void InitRedEnvelope()
    {
        DanceGroupRedEnvelopeInfo redEnvelope = AllActivityData.m_RedEnvelopeInfo;
        if (redEnvelope != null)
        {
            StringBuilder rule = new StringBuilder();

            // Slot 0 is left null; the start and end times are converted by
            // GetDateTimeByInt32From1970 and shown as yyyy-MM-dd in slots 1 and 2.
            string[] replaceStr = new string[3]{null, 
                CommonFunc.GetDateTimeByInt32From1970((int)redEnvelope.m_nStartTime).ToString("yyyy-MM-dd"),
                CommonFunc.GetDateTimeByInt32From1970((int)redEnvelope.m_nEndTime).ToString("yyyy-MM-dd")
            };

            m_ActiveTime.text = SystemTips.GetTipsContent("Activity_RedEnvelope_AcitveTime", replaceStr);

            m_ActiveTitle.text = redEnvelope.m_Title;
            m_ActiveContent.text = redEnvelope.m_Content;
            SetOrgPosition();

            // A newline follows each rule, including the last one.
            for (int i = 0; i < redEnvelope.m_ListRedEnvelopeElem.Count; i++)
            {
                rule.Append(ParseRedEnvelopeReward(redEnvelope.m_ListRedEnvelopeElem[i]));
                rule.Append("\n");
            }

            m_ActiveReward.text = rule.ToString();
            m_ActiveReward.cachedTransform.localPosition = m_ItemRewardPos;
        }
        else
        {
            Debug.LogError("RedEnvelopeInfo is null");
        }

        if (m_RechargeBtn != null)
        {
            // The button is shown only when both the recharge function switch and the charge
            // setting are on.
            m_RechargeBtn.SetActive(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) && SystemSetting.IsOpenCharge());
        }

        m_RewardPanel.ResetPosition();
    }

    private void SetOrgPosition()
    {
        int lineCnt = 0;
        string str = m_ActiveContent.text;
        //找出总行数
        string[] lines = str.Split('\n');
        int len = lines.Length;
        for (int i = 0; i < len; i++)
        {
            string line = lines[i];
            Vector2 v1 = Vector2.zero;
            if (!string.IsNullOrEmpty(line))
            {
                v1 = m_ActiveContent.font.CalculatePrintedSize(line, m_ActiveContent.supportEncoding, m_ActiveContent.symbolStyle);
            }
            else
            {
                v1 = Vector2.one;
            }
            // This is the same wrapping count as the plain-text page: width times scale over
            // lineWidth, rounded up, so 650 against 300 counts as 3 lines, and an empty line is
            // measured as width 1.
            int curLen = ((v1.x * m_ActiveContent.cachedTransform.localScale.x % m_ActiveContent.lineWidth == 0)) ? (int)(v1.x * m_ActiveContent.cachedTransform.localScale.x / m_ActiveContent.lineWidth) : (int)(v1.x * m_ActiveContent.cachedTransform.localScale.x / m_ActiveContent.lineWidth + 1);

            lineCnt += curLen;
        }

        // With content at y 100, 3 lines and scale.y 20, the rule text starts at 100 - 60 - 30 =
        // 10.
        float tempCacu = m_ActiveContent.cachedTransform.localPosition.y - (lineCnt) * m_ActiveContent.cachedTransform.localScale.y;
        m_ItemRewardPos = new Vector3(0f, tempCacu - 30f, 0f);
    }

    //解析红包均分结构
    private string ParseRedEnvelopeReward(RedEnvelopeElem rewardElem)
    {
        string rewardRule = string.Empty;
        string moneyType = string.Empty;

        string moneyCount = string.Empty;

        // GoldCoin, MB and MBbind each pick a tip key for the currency name; any other type
        // selects no key.
        Money_Type type = (Money_Type)rewardElem.m_MoneyType;
        if (type == Money_Type.GoldCoin)
        {
            moneyType = "Goods_Gold";
        }
        else if (type == Money_Type.MB)
        {
            moneyType = "Goods_Mcoin";
        }
        else if (type == Money_Type.MBbind)
        {
            moneyType = "Goods_MbindCoin";
        }

        // For example, a count of 100 in gold coin gives "100" followed by the gold tip text,
        // which fills slot 2 of the reward template, with the real money amount in slot 1.
        moneyCount += rewardElem.m_MoneyCount.ToString() + SystemTips.GetTipsContent(moneyType);

        rewardRule = SystemTips.GetTipsContent("RedEnvelope_Reward", new string[] {string.Empty , rewardElem.m_RealMoney.ToString(), moneyCount});

        return rewardRule;
    }
}

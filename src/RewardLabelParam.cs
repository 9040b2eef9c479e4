using UnityEngine;
using LoveDance.Client.Data.Tips;

/// <summary>
/// A label of a reward page set in the inspector, with the tip whose text it shows.
/// </summary>
[System.Serializable]
public class RewardLabelParam
{
    [SerializeField]
    private UILabel m_Label;
    [SerializeField]
    private string m_TipsKey;

    public void FillData()
    {
        if (m_Label != null)
        {
            m_Label.text = SystemTips.GetTipsContent(m_TipsKey);
        }
    }

    public void SetPos(Vector3 pos)
    {
        if (m_Label != null)
        {
            m_Label.cachedTransform.localPosition = pos;
        }
    }
}

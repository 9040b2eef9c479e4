using UnityEngine;
using LoveDance.Client.Data.Item;

/// <summary>
/// The lucky flip panel's part its preview rows call: a row's preview button shows the reward on
/// the player's model through the panel's preview control.
/// </summary>
public class LuckyToFlip_Control : MonoBehaviour
{
    [SerializeField]
    GlobUI_PreviewControl m_PreviewControl;

    public void OnClickShowPreview(CItemInfo[] itemInfos)
    {
        if (m_PreviewControl == null || itemInfos == null)
        {
            return;
        }
        for (int i = 0; i < itemInfos.Length; i++)
        {
            if (itemInfos[i] != null)
            {
                m_PreviewControl.OnClickPreview(itemInfos[i]);
            }
        }
    }
}

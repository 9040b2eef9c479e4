/*
 * Shows one shared bubble tip on messenger request. BUBBLETIPS_SHOW with an Info_Bubble moves the
 * bubble under the given node, places its end point by corner, sets the text and fires the FSM
 * event. BUBBLETIPS_HIDE puts it back under this object and hides it. The listeners are added in
 * Awake and removed in OnDestroy, so the messenger stops calling this component once it is
 * destroyed.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;

using UnityEngine;

public class BubbleTipsControl : MonoBehaviour
{
    [SerializeField]
    private Transform m_BubbleTips;
    [SerializeField]
    private PlayMakerFSM m_BubbleFSM;
    [SerializeField]
    private Transform m_BubbleBegin;
    [SerializeField]
    private Transform m_BubbleEnd;
    [SerializeField]
    private UILabel m_BubbleText;

    private void Awake()
    {
        GlobalFunc.SetFont(gameObject);
        m_BubbleTips.gameObject.SetActive(false);

        Messenger<object>.AddListener("BUBBLETIPS_SHOW", OnShow);
        Messenger.AddListener("BUBBLETIPS_HIDE", Dettach);
    }
    private void OnDestroy()
    {
        Messenger<object>.RemoveListener("BUBBLETIPS_SHOW", OnShow);
        Messenger.RemoveListener("BUBBLETIPS_HIDE", Dettach);
    }
    private void OnShow(object obj)
    {
        Info_Bubble bi = obj as Info_Bubble;
        // Payloads that are not Info_Bubble are ignored.
        if (bi != null)
        {
            Attach(bi.mParentNode, bi.mBubbleLocal, bi.mBubblePos, bi.mStrTips);
        }
    }

    private void Attach(Transform parentNode, Vector3 bubbleLocal, BubblePos bubblePos, string strTips)
    {
        m_BubbleTips.gameObject.SetActive(true);
        m_BubbleTips.parent = parentNode;
        m_BubbleTips.localPosition = bubbleLocal;
        m_BubbleTips.localScale = Vector3.one;

        // The end point goes to the corner named by bubblePos, e.g. TL gives (-70, 90) and BR
        // gives (70, -90), while the start stays at the new local origin.
        float x = (bubblePos == BubblePos.TL || bubblePos == BubblePos.BL) ? -70 : 70;
        float y = (bubblePos == BubblePos.TL || bubblePos == BubblePos.TR) ? 90 : -90;
        m_BubbleBegin.localPosition = Vector3.zero;
        m_BubbleEnd.localPosition = new Vector3(x, y, 0);
        m_BubbleText.text = strTips;
        m_BubbleFSM.SendEvent("movepaopao");
    }

    void Dettach()
    {
        // Acts only when the bubble has been moved under another node, so repeated hide messages
        // do nothing.
        if (m_BubbleTips.parent != transform)
        {
            m_BubbleTips.parent = transform;
            m_BubbleTips.localPosition = Vector3.zero;
            m_BubbleBegin.localPosition = Vector3.zero;
            m_BubbleEnd.localPosition = Vector3.zero;
            m_BubbleText.text = string.Empty;
            m_BubbleTips.gameObject.SetActive(false);
        }
    }
}

using UnityEngine;

/// <summary>
/// One tab of the like panel: a kind of player the privilege may be used on (tab ids from 1),
/// shown while the privilege has that kind.
/// </summary>
public class UILWStar_PlayerTypeTab : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelTabID;

    public void Init(int tabID, byte targetType, UILWStar_LikeCtrl likeCtrl)
    {
        gameObject.SetActive(true);
        UIUtils.LabelShow(m_LabelTabID, tabID);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

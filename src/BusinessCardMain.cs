using UnityEngine;

/// <summary>
/// The business card beside the personal board: shown while the big board is open.
/// </summary>
public class BusinessCardMain : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GoCard = null;

    public void Show(bool isShow)
    {
        UIUtils.SetActive(m_GoCard, isShow);
    }
}

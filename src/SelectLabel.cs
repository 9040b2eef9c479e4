using UnityEngine;

/// <summary>
/// Shows one of its labels, picked by index, and hides the others.
/// </summary>
public class SelectLabel : MonoBehaviour
{
    [SerializeField]
    private UILabel[] m_Labels;

    public void SetText(int index)
    {
        for (int i = 0; i < m_Labels.Length; ++i)
        {
            UIUtils.SetActive(m_Labels[i], i == index);
        }
    }
}

using UnityEngine;

/// <summary>
/// Fits a window to a screen with a notch (iPhone X and the like): such a screen is at least
/// twice as wide as high, and the window then keeps its content inside the safe width.
/// </summary>
public class SelfAdaptionScript : MonoBehaviour
{
    /// <summary>
    /// The share of the width each side leaves free on a notch screen.
    /// </summary>
    [SerializeField]
    private float m_SideMargin = 0.04f;

    private bool m_IsIPhoneX = false;

    public void SetIPhoneX()
    {
        m_IsIPhoneX = Screen.height > 0 && (float)Screen.width / Screen.height >= 2f;
        if (m_IsIPhoneX)
        {
            Vector3 scale = transform.localScale;
            scale.x *= 1f - m_SideMargin * 2f;
            transform.localScale = scale;
        }
    }
}

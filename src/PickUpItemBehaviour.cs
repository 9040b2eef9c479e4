/*
 * Shows a pickup point's prize model and one effect per lucky level, and exposes the loading time,
 * stay time and standing offset that the pickup flow reads. The SceneItem on the same object is
 * looked up lazily. OnShow brings back only the model, while OnHide clears both the model and
 * every effect.
 */
using UnityEngine;
using LoveDance.Client.Network.Amusement;

/// <summary>
/// 抓娃娃的一个奖品点：可拾取时显示奖品模型，拾取时按奖品的稀有程度显示特效；
/// 它的设备（SceneItem）让主角走过去拾取
/// </summary>
public class PickUpItemBehaviour : MonoBehaviour
{
    /// <summary>
    /// 奖品模型
    /// </summary>
    [SerializeField]
    private GameObject m_Model;
    /// <summary>
    /// 各稀有程度的特效，按PickUpLucky排列
    /// </summary>
    [SerializeField]
    private GameObject[] m_LuckyEffect;
    /// <summary>
    /// 拾取时读条的时间
    /// </summary>
    [SerializeField]
    private float m_LoadingTime = 0f;
    /// <summary>
    /// 拾取后停留的时间
    /// </summary>
    [SerializeField]
    private float m_StayTime = 0f;
    /// <summary>
    /// 拾取时角色站的位置（相对设备的移动点）
    /// </summary>
    [SerializeField]
    private Vector3 m_PlayerPos = Vector3.zero;

    private SceneItem m_SceneItem = null;

    public SceneItem SceneItem
    {
        get
        {
            if (m_SceneItem == null)
            {
                // Looked up on first access and cached; if the object has no SceneItem this stays
                // null and the lookup runs again on the next access.
                m_SceneItem = GetComponent<SceneItem>();
            }
            return m_SceneItem;
        }
    }

    public float LoadingTime
    {
        get { return m_LoadingTime; }
    }

    public float StayTime
    {
        get { return m_StayTime; }
    }

    public Vector3 PlayerPos
    {
        get { return m_PlayerPos; }
    }

    public void OnShow()
    {
        UIUtils.SetActive(m_Model, true);
    }

    public void OnHide()
    {
        UIUtils.SetActive(m_Model, false);
        DisableEffect();
    }

    public void SetEffectActive(PickUpLucky lucky)
    {
        // Only the effect whose index equals the lucky value is switched on, and every other one
        // is switched off. For example, lucky 2 with three effects turns on index 2 only. A value
        // past the array's end leaves all effects off, and a null array does nothing.
        for (int i = 0, count = m_LuckyEffect == null ? 0 : m_LuckyEffect.Length; i < count; i++)
        {
            UIUtils.SetActive(m_LuckyEffect[i], i == (int)lucky);
        }
    }

    public void DisableEffect()
    {
        for (int i = 0, count = m_LuckyEffect == null ? 0 : m_LuckyEffect.Length; i < count; i++)
        {
            UIUtils.SetActive(m_LuckyEffect[i], false);
        }
    }
}

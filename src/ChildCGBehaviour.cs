using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Scene;

/// <summary>
/// The child cutscene on the scene object: which cutscene plays (as ChildCGSceneSwitch asked),
/// the players standing in it by their stand, and its end. Once the scene's players stand ready
/// the cutscene window (ui_child_cg) opens; closing it fades the screen to white over m_FadeTime,
/// then the scene ends (ChildCGScene.OnDestroyScene goes back to the world) and the object goes.
/// </summary>
public class ChildCGBehaviour : MonoBehaviour
{
    /// <summary>
    /// The cutscene the next child cutscene scene plays.
    /// </summary>
    public static CGType s_NextCGType = CGType.None;

    [SerializeField]
    private float m_FadeTime = 1f;

    private CGType m_CurCGType = CGType.None;
    private bool m_IsReadyShow = false;
    private bool m_IsFinishing = false;
    private UIWidget m_White = null;
    private Dictionary<byte, GameObject> m_Players = new Dictionary<byte, GameObject>();

    public CGType CurCGType
    {
        get { return m_CurCGType; }
    }

    /// <summary>
    /// Set once the scene's players stand ready: the cutscene window opens.
    /// </summary>
    public bool IsReadyShow
    {
        get { return m_IsReadyShow; }
        set
        {
            bool open = value && !m_IsReadyShow;
            m_IsReadyShow = value;
            if (open)
            {
                UIMgr.ShowUISync(UIFlag.ui_child_cg);
            }
        }
    }

    void Awake()
    {
        m_CurCGType = s_NextCGType;
        ChildData.IsInCG = true;
    }

    public void AddPlayer(GameObject roleBody, byte stand)
    {
        m_Players[stand] = roleBody;
    }

    /// <summary>
    /// The widget the end fades in; it starts clear.
    /// </summary>
    public void SetWhite(UIWidget white)
    {
        m_White = white;
        if (m_White != null)
        {
            m_White.alpha = 0f;
        }
    }

    /// <summary>
    /// Ends the cutscene once, however often it is asked.
    /// </summary>
    public void FinishCG()
    {
        if (!m_IsFinishing)
        {
            m_IsFinishing = true;
            StartCoroutine(FadeAndFinish());
        }
    }

    private IEnumerator FadeAndFinish()
    {
        if (m_White != null && m_FadeTime > 0f)
        {
            float time = 0f;
            while (time < m_FadeTime)
            {
                time += Time.deltaTime;
                m_White.alpha = Mathf.Clamp01(time / m_FadeTime);
                yield return null;
            }
        }

        ChildCGScene scene = GetComponent<ChildCGScene>();
        if (scene != null)
        {
            scene.OnDestroyScene();
        }
        Destroy(gameObject);
    }
}

using UnityEngine;

/// <summary>
/// Drives a set of viewport tween nodes on one camera and turns the camera off while its viewport
/// rect lies almost entirely off screen.
/// </summary>
public class TweenCameraViewRectMoveControl : MonoBehaviour
{
    [SerializeField]
    private Camera m_Camera;
    [SerializeField]
    private TweenCameraViewRectMoveNode[] m_ArrNode;

    private bool m_nIsPlaying;

    void Awake()
    {
        if (m_Camera == null)
        {
            m_Camera = this.gameObject.GetComponent<Camera>();
        }

        if (m_Camera == null)
        {
            Debug.Log("TweenCameraViewRectMoveControl Awake, Can Not Get Camera , GameObject = " + this.gameObject.name);
        }

		// Nodes are given the camera here even when it is null; a missing camera is only logged
		// above.
		for (int i = 0; i < m_ArrNode.Length; ++i)
        {
			m_ArrNode[i].InitNode(m_Camera);
		}
    }

    public void Play()
	{
        m_nIsPlaying = true;
		for (int i = 0; i < m_ArrNode.Length; ++i)
        {
			m_ArrNode[i].Play();
        }
    }

    /// <summary>
    /// Normalised viewport rect: a left edge past 0.99, a right edge below 0.01, or a width or
    /// height under 0.01 counts as not visible.
    /// </summary>
    void CheckCameraScreenPositionOutOfViewFrustum()
    {
        if (m_Camera.rect.x > 0.99 || //camera x too big
            m_Camera.rect.x + m_Camera.rect.width < 0.01 || //camera x too small
            m_Camera.rect.y > 0.99 ||
            m_Camera.rect.y + m_Camera.rect.height < 0.01 ||
            m_Camera.rect.height  < 0.01 ||
            m_Camera.rect.width < 0.01)
        {
            m_Camera.enabled = false;
        }
        else {
            m_Camera.enabled = true;
        }
    }

	void Update()
	{
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.A))
        {
            Play();
        }
#endif

        if (m_nIsPlaying == false)
            return;

        // Despite its name, this becomes true when at least one node is still playing after its
        // update.
        bool bAllFinish = false;
		for (int i = 0; i < m_ArrNode.Length; ++i)
		{
			if (m_ArrNode[i].IsPlayering)
            {
				m_ArrNode[i].DoUpdate();
                if(bAllFinish==false && m_ArrNode[i].IsPlayering)
                {
                    bAllFinish = true;
                }
            }
        }
        // Runs every playing frame, so the camera is re-enabled as soon as the rect moves back
        // into view.
        CheckCameraScreenPositionOutOfViewFrustum();
        // Playback stops on the first frame after every node has finished.
        if (bAllFinish == false)
            m_nIsPlaying = false;
	}
}

/*
 * Holds the assigned Animation's default clip on a chosen start frame, or plays it from there. The
 * start time is m_StartFrame divided by the clip's frame rate; for example, frame 30 at 30 fps is
 * 1 second. StopAni plays at speed 0, so the pose stays frozen on that frame, and Start applies it
 * at once.
 */
using UnityEngine;

public class SceneItemAni : MonoBehaviour {
    [SerializeField]
    Animation m_Animation;

    [SerializeField]
    int m_StartFrame;

    void Start()
    {
        StopAni();
    }

	[ContextMenu("PlayAni")]
    public void PlayAni()
    {
        if(m_Animation != null && m_Animation.clip != null)
        {
            AnimationState state = m_Animation[m_Animation.clip.name];
            // An int divided by a float gives float seconds, so frames that fall between whole
            // seconds are kept.
            state.time = m_StartFrame / m_Animation.clip.frameRate;
            state.speed = 1.0f;
            m_Animation.Play();
        }
    }

	[ContextMenu("StopAni")]
	public void StopAni()
	{
		if(m_Animation != null && m_Animation.clip != null)
		{
			AnimationState state = m_Animation[m_Animation.clip.name];
            state.time = m_StartFrame / m_Animation.clip.frameRate;
			state.speed = 0.0f;
			m_Animation.Play();
		}
	}
}

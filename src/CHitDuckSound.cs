/*
 * Plays the duck match's sound for the timeline events and messages it receives. These are the
 * prelude loop from time 0, the countdown clips, the looping music once play begins, and a clip
 * for each duck shown, hidden or scored. One pitch value drives both sources. Start adds the two
 * AudioSources, and Stop halts both and resets their pitch to 1.
 */
using UnityEngine;

public class CHitDuckSound : MonoBehaviour {
    [SerializeField]
    private AudioClip m_ReadyClip;
    [SerializeField]
    private AudioClip m_GoClip;
    [SerializeField]
    private AudioClip m_Prelude;
    [SerializeField]
    private AudioClip m_LoopClip;
    [SerializeField]
    private AudioClip m_ShowClip;
    [SerializeField]
    private AudioClip m_HitClip;
    [SerializeField]
    private AudioClip m_MissClip;
    

    private AudioSource m_EffectAudio;
    private AudioSource m_BgmAuido;

	// Use this for initialization
	void Start () {
        m_EffectAudio = gameObject.AddComponent<AudioSource>();
        m_BgmAuido = gameObject.AddComponent<AudioSource>();
	    Stop();
	}

    public void Stop()
    {
        // Stop can run before Start has added the sources, for example from
        // CHitDuckMatch.OnEnable, so each source is checked first.
        if (m_EffectAudio)
        {
            m_EffectAudio.Stop();
            m_EffectAudio.pitch = 1;
        }

        if (m_BgmAuido)
        {
            m_BgmAuido.Stop();
            m_BgmAuido.pitch = 1;
        }
    }

    void OnPrelude(TimeLineElement tle)
    {
        // Resets pitch because an earlier run may have left it raised by OnPitchChanged.
        m_BgmAuido.pitch = 1;
        m_EffectAudio.pitch = 1;

        m_BgmAuido.clip = m_Prelude;
        m_BgmAuido.loop = true;
        m_BgmAuido.Play();
    }

    private void OnPitchChanged(TimeLineElement tle)
    {
        var pitch = (float)tle.GetParamByIndex(0);
        // The pitch goes to both sources, so the effect clips speed up along with the music.
        m_BgmAuido.pitch = pitch;
        m_EffectAudio.pitch = pitch;
    }

    private void OnStartCountDown(TimeLineElement tle)
    {
        var count = (LoveDance.Client.Common.MatchCountDown)(byte)tle.GetParamByIndex(0);
        if (count == LoveDance.Client.Common.MatchCountDown.Ready)
        {
            m_EffectAudio.PlayOneShot(m_ReadyClip);
        }
        else if (count == LoveDance.Client.Common.MatchCountDown.Go)
        {
            m_EffectAudio.PlayOneShot(m_GoClip);
        }
    }

    void OnDuckPlayBgm()
    {
        m_BgmAuido.clip = m_LoopClip;
        m_BgmAuido.loop = true;
        m_BgmAuido.Play();
    }

    void OnDuckBall(TimeLineElement tle)
    {
    }

    void OnDuckBallShow(TimeLineElement tle)
    {
        if(m_EffectAudio != null)
        {
            m_EffectAudio.PlayOneShot(m_ShowClip);
        }
    }

    void OnDuckBallHide(TimeLineElement tle)
    {
        if (m_EffectAudio != null)
        {
            // Nothing here checks whether the duck was hit; each hide event received plays the
            // miss clip.
            m_EffectAudio.PlayOneShot(m_MissClip);
        }
    }

    /// <summary>
    /// Reached through the SendMessage in CHitDuckMatch.HitAction when both components sit on one
    /// GameObject.
    /// </summary>
    void ScoreChange()
    {
        if(m_EffectAudio != null)
        {
            m_EffectAudio.PlayOneShot(m_HitClip);
        }
    }

    void HpChange()
    {
    }
}

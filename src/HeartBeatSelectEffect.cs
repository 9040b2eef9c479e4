/*
 * Flies this effect to a target with a spring, then parents it to the target and swaps the moving
 * particles for the target particles. It destroys itself once those target particles stop playing.
 */
using UnityEngine;

public class HeartBeatSelectEffect : MonoBehaviour {

    [SerializeField]
    private ParticleSystem m_MoveEffect;

    [SerializeField]
    private ParticleSystem m_TargetEffect;

    private Transform m_Target;

    private bool m_Finish;

    public void StartSpringPos(Transform target)
    {
        m_Target = target;
        // Spring strength is 3, and ignoring time scale keeps it moving when the game's time scale
        // changes.
        SpringPosition sp = SpringPosition.Begin(this.gameObject, target.position, 3);
        sp.ignoreTimeScale = true;
        sp.eventReceiver = this.gameObject;
        sp.callWhenFinished = "PlayTargetEffect";
    }

    void PlayTargetEffect()
    {
        this.transform.parent = m_Target;
        this.transform.localPosition = Vector3.zero;
        m_MoveEffect.gameObject.SetActive(false);
        m_TargetEffect.gameObject.SetActive(true);
        m_Finish = true;
    }

    void FinishSpringPos()
    {
        Destroy(this.gameObject);
    }

    void Update()
    {
        // Set only by PlayTargetEffect, so the object is destroyed once the target particles
        // finish.
        if(m_Finish)
        {
            if(!m_TargetEffect.isPlaying)
            {
                FinishSpringPos();
            }
        }
    }
}

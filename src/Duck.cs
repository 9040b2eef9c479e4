/*
 * Drives one duck target through its life. DuckMove registers a key and three callbacks with it.
 * OnShow moves it under the show parent and switches it from the normal to the hit state. A click
 * marks it hit, loads the hit effect, fires the hit callback and destroys it once the effect has
 * played. OnHide, if it was not hit, switches it to the miss state, fades it out over the beat
 * time, fires the no-hit callback and destroys it. OnDestroy reports the key back and releases any
 * loaded effect.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;

public class Duck : MonoBehaviour
{
    [SerializeField]
    private GameObject m_NormalState;
    [SerializeField]
    private GameObject m_MissState;
    [SerializeField]
    private GameObject m_HitState;
    [SerializeField]
    private BoxCollider m_Collider;

    [SerializeField]
    private Vector3 m_HidePos = Vector3.zero;
    [SerializeField]
    private Vector3 m_ShowPos = Vector3.zero;

    [SerializeField]
    private GameObject m_NoRotateGo;

    [SerializeField]
    private string m_HitEffect;
    [SerializeField]
    private bool m_NeedComputeEffectTime;
    [SerializeField]
    private float m_DestroyTime;

    TweenAlpha m_TweenAlpha;

    Action m_HitCallback;
    Action m_NoHitCallback;

    Action<string> m_DestoryCallback;
    string m_Key;

    EffectLoaderHelper m_EffectLoader;

    float m_ShowTime;

    /// <summary>
    /// Set once by the first click; it stops a second click from running again and stops OnHide
    /// from fading a duck that was already hit.
    /// </summary>
    bool m_hit;

	// Use this for initialization
	void Start ()
    {
        UIUtils.SetActive(m_NormalState,true);
        UIUtils.SetActive(m_MissState,false);
        UIUtils.SetActive(m_HitState, false);
        m_hit = false;
        GlobalFunc.SetFont(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDestroy()
    {
        // The key goes to DuckMove.Remove, so the duck leaves the owner's dictionary whichever way
        // it is destroyed.
        if (null != m_DestoryCallback)
        {
            m_DestoryCallback(m_Key);
        }

        if (null != m_EffectLoader)
        {
            m_EffectLoader.Release();
        }
    }

    public void Regiseter(string key, Action<string> desCallback,
                          Action hitCallback, Action noHitCallback)
    {
        this.m_Key = key;
        this.m_DestoryCallback = desCallback;
        this.m_HitCallback = hitCallback;
        this.m_NoHitCallback = noHitCallback;
    }

    public void Rotate(bool toRight)
    {
        // Only the child object is flipped, so it faces the same way as the duck root, which
        // DuckMove has already turned.
        m_NoRotateGo.transform.localRotation = Quaternion.Euler(0.0f, toRight ? 0.0f : 180.0f, 0.0f); 
    }

    public void OnShow(Transform parent, float beatTime)
    {
        m_ShowTime = beatTime;
        transform.SetParent(parent);
        // Only z is zeroed, so the x and y from spawning and parent movement stay as they are.
        SetPos(0.0f);
		UIUtils.SetActive(m_NormalState, false);
		UIUtils.SetActive(m_HitState, true);
    }

    public void OnHide(Transform parent, float beatTime)
    {
        if (m_hit)
            return;

        transform.SetParent(parent);
        SetPos(0.0f);
		UIUtils.SetActive(m_NormalState, false);
		UIUtils.SetActive(m_MissState, true);
        UIUtils.SetActive(m_HitState, false);

        // Fades alpha from 1 to 0 over one beat, so the miss is seen before the duck is removed.
        m_TweenAlpha = TweenAlpha.Begin(gameObject, beatTime, 0.0f);
        m_TweenAlpha.from = 1.0f;
        m_TweenAlpha.eventReceiver = gameObject;
        // The callback is found by method name on the receiver object, so renaming
        // TweenAlphaCallback would leave the fade with no end step.
        m_TweenAlpha.callWhenFinished = "TweenAlphaCallback";
    }

    public void SetColliderState(bool enable)
    {
        UIUtils.ColliderEnable(m_Collider, enable);
    }

    void TweenAlphaCallback()
    {
        if (null != m_NoHitCallback)
        {
            m_NoHitCallback();
        }

        GameObject.Destroy(gameObject);
    }

    void SetPos(float z)
    {
        Vector3 vNewPos = transform.localPosition;
        vNewPos.z = z;
        transform.localPosition = vNewPos;
    }

    void OnClickBall()
    {
        if (m_hit)
            return;

        m_hit = true;

        // load effect
        m_EffectLoader = new EffectLoaderHelper(transform, FinishLoadEffect);
        // The duck is destroyed only after the effect loads (see FinishLoadEffect), so the effect
        // can play on it first.
        m_EffectLoader.Load(m_HitEffect);


        if (null != m_HitCallback)
        {
            m_HitCallback();
        }

        // Only the hit state child goes after 0.2 seconds; the duck itself stays until the effect
        // time ends.
        GameObject.Destroy(m_HitState, 0.2f);
    }

    void FinishLoadEffect()
    {
        // Either the measured particle system length or the fixed inspector time; for example, a
        // 1.5 second particle system destroys the duck 1.5 seconds after loading.
        float deltaTime = m_NeedComputeEffectTime ? CommonFunc.ParticleSystemLength(m_EffectLoader.Effect) : m_DestroyTime;
        GameObject.Destroy(gameObject, deltaTime);
    }
}

/*
 * Switches a shining ornament's Animation between Fly and Idle in response to global messenger
 * events. It listens only while enabled and acts only on events whose Transform matches this
 * object's root. A switch event whose clip name contains this object's upper-cased name
 * cross-fades to Fly. Update then counts down the Fly clip's length and cross-fades back to Idle.
 * A stop event jumps straight to Idle if Fly is playing.
 */
using UnityEngine;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Common;

public class ShiningAnimationCtrl : MonoBehaviour
{
    [SerializeField]
    private Animation mCurrentAnimation;
    private float mClipLength = 0f;
    private bool mIsPlayIdle = false;
    private Transform mParent;
    

    #region 属性

    public string Idle
    {
        get
        { return "Idle"; }
    }

    public string Fly
    {
        get
        { return "Fly"; }
    }

    #endregion
    void OnEnable()
    {
        Messenger<string, Transform>.AddListener("SHINING_SWITCHANITION_EVT", OnSwitch);
        Messenger<Transform>.AddListener("SHINING_STOPJEWELRY_EVT", OnStop);
    }

    void OnDisable()
    {
        Messenger<string, Transform>.RemoveListener("SHINING_SWITCHANITION_EVT", OnSwitch);
        Messenger<Transform>.RemoveListener("SHINING_STOPJEWELRY_EVT", OnStop);
        // Clearing the flag stops a pending Idle cross-fade from firing after the object is
        // enabled again.
        mIsPlayIdle = false;
    }

    void Update()
    {
        if (mIsPlayIdle)
        {
            // For example, a 1.5 second Fly clip triggers the Idle cross-fade on the first frame
            // after 1.5 seconds have accumulated.
            mClipLength -= Time.deltaTime;
            if (mClipLength <= 0)
            {
                mIsPlayIdle = false;
                CrossFade(Idle);
            }
        }
    }

    #region 消息相关

    private void OnSwitch(string clipName, Transform parent)
    {
        if (IsSendToMe(parent))
        {
            // The match is case-sensitive: an object named "Ring" needs "RING" somewhere in
            // clipName.
            if (clipName.Contains(name.ToUpper()))
            {
                // The countdown starts only when the Fly clip exists.
                if (CrossFade(Fly))
                {
                    mIsPlayIdle = true;
                }
            }
        }
    }

    private void OnStop(Transform parent)
    {
        if (IsSendToMe(parent))
        {
            if (IsPlaying(Fly))
            {
                if (mCurrentAnimation != null)
                {
                    // mIsPlayIdle is left set, so a running countdown still ends in a cross-fade
                    // to Idle.
                    mCurrentAnimation.Play(Idle);
                }
            }
        }
    }

    #endregion

    #region 逻辑方法

    private bool IsSendToMe(Transform parent)
    {
        bool isSendToMe = false;
        if (mParent == null)
        {
            // The root is looked up once and cached, so later reparenting is not reflected.
            mParent = CommonFunc.GetRootGameObject(transform);
        }
        if (mParent == parent)
        {
            isSendToMe = true;
        }
        return isSendToMe;
    }

    private bool CrossFade(string animation)
    {
        if (mCurrentAnimation != null)
        {
            AnimationClip clip = mCurrentAnimation.GetClip(animation);
            if (clip != null)
            {
                mCurrentAnimation.CrossFade(animation);
                // Stores the clip's length for Update's countdown; Idle also sets it, but there it
                // goes unused because the flag is already cleared.
                mClipLength = clip.length;
                return true;
            }
        }
        return false;
    }

    private bool IsPlaying(string animation)
    {
        if (mCurrentAnimation != null)
        {
            return mCurrentAnimation.IsPlaying(animation);
        }
        else
        {
            Debug.LogWarning("IsAnimationPlaying failed. Animation can not be null." + animation);
            return false;
        }
    }

    #endregion
}

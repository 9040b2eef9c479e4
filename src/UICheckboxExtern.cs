using UnityEngine;

/// <summary>
/// A check box, or a radio button when radioButtonRoot is set: checking it unchecks the others
/// under the same root, past radioMultiCount checked at once. A click toggles it, except that a
/// checked radio button stays checked. A change is told to onStateChange and to eventReceiver's
/// functionName, unless it is set through CheckedWithoutSendMsg. It starts as startsChecked.
/// </summary>
public class UICheckboxExtern : MonoBehaviour
{
    public bool startsChecked = false;
    public Transform radioButtonRoot;
    public int radioMultiCount = 1;
    public bool needActiveEffectColor = true;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    public UICheckbox.OnStateChange onStateChange;

    private bool mChecked = false;
    private bool mStarted = false;

    public bool isChecked
    {
        get { return mChecked; }
        set { Set(value, true); }
    }

    public bool CheckedInstantly
    {
        set { Set(value, true); }
    }

    public bool CheckedGradually
    {
        set { Set(value, true); }
    }

    public bool CheckedWithoutSendMsg
    {
        set { Set(value, false); }
    }

    void Start()
    {
        if (!mStarted)
        {
            mStarted = true;
            if (startsChecked && !mChecked)
            {
                Set(true, true);
            }
        }
    }

    void OnClick()
    {
        if (!enabled || (mChecked && radioButtonRoot != null))
        {
            return;
        }
        Set(!mChecked, true);
    }

    private void Set(bool state, bool notify)
    {
        // A state given before Start is the start state.
        mStarted = true;
        if (mChecked == state)
        {
            return;
        }
        mChecked = state;

        if (state && radioButtonRoot != null)
        {
            int checkedCount = 1;
            foreach (UICheckboxExtern cb in radioButtonRoot.GetComponentsInChildren<UICheckboxExtern>(true))
            {
                if (cb != this && cb.radioButtonRoot == radioButtonRoot && cb.mChecked)
                {
                    if (checkedCount < radioMultiCount)
                    {
                        ++checkedCount;
                    }
                    else
                    {
                        cb.Set(false, notify);
                    }
                }
            }
        }

        if (notify)
        {
            if (onStateChange != null)
            {
                onStateChange(state);
            }
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}

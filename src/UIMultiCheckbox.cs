using UnityEngine;

/// <summary>
/// A check box of a group (the children of radioButtonRoot) where up to radioMultiCount may be
/// checked at once; checking one more unchecks the earliest others. A click toggles it. Checking
/// sends functionOnCheck and unchecking functionOnCancel to eventReceiver, with this box's object.
/// </summary>
public class UIMultiCheckbox : MonoBehaviour
{
    public Transform radioButtonRoot;
    public int radioMultiCount = 1;
    public GameObject eventReceiver;
    public string functionOnCheck = "OnCheck";
    public string functionOnCancel = "OnCancel";

    private bool mChecked = false;

    public bool isChecked
    {
        get { return mChecked; }
        set { Set(value); }
    }

    public bool CheckedInstantly
    {
        set { Set(value); }
    }

    void OnClick()
    {
        if (enabled)
        {
            Set(!mChecked);
        }
    }

    private void Set(bool state)
    {
        if (mChecked == state)
        {
            return;
        }
        mChecked = state;

        if (state && radioButtonRoot != null)
        {
            int checkedCount = 1;
            foreach (UIMultiCheckbox cb in radioButtonRoot.GetComponentsInChildren<UIMultiCheckbox>(true))
            {
                if (cb != this && cb.radioButtonRoot == radioButtonRoot && cb.mChecked)
                {
                    if (checkedCount < radioMultiCount)
                    {
                        ++checkedCount;
                    }
                    else
                    {
                        cb.Set(false);
                    }
                }
            }
        }

        string function = state ? functionOnCheck : functionOnCancel;
        if (eventReceiver != null && !string.IsNullOrEmpty(function))
        {
            eventReceiver.SendMessage(function, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }
}

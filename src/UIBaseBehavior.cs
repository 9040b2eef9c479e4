using UnityEngine;

/// <summary>
/// A panel inside a window or scene: InitUI shows it with the data it is given, HideUI hides it.
/// It receives server messages while it is enabled.
/// </summary>
public class UIBaseBehavior : NetMonoBehaviour
{
    public virtual void InitUI(object initData)
    {
        gameObject.SetActive(true);
    }

    public virtual void HideUI()
    {
        gameObject.SetActive(false);
    }
}

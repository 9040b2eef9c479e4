using UnityEngine;

/// <summary>
/// The message box button a window docks by one of its parts (AttachMsgBox, at the window's
/// scale); the window places it through BoxPanelParent. DettachMsgBox takes it away.
/// </summary>
public class MsgBoxUI_BoxCtrl : MonoBehaviour
{
    private static MsgBoxUI_BoxCtrl s_BoxCtrl = null;

    /// <summary>
    /// The button's object, made if not yet docked.
    /// </summary>
    public static Transform BoxPanelParent
    {
        get { return Instance.transform; }
    }

    private static MsgBoxUI_BoxCtrl Instance
    {
        get
        {
            if (s_BoxCtrl == null)
            {
                GameObject go = new GameObject("MsgBoxUI_Box");
                s_BoxCtrl = go.AddComponent<MsgBoxUI_BoxCtrl>();
                go.SetActive(false);
            }
            return s_BoxCtrl;
        }
    }

    public static void AttachMsgBox(Transform dock, Vector3 scale)
    {
        UIUtils.SetParents(Instance.transform, dock);
        Instance.transform.localScale = scale;
        Instance.gameObject.SetActive(true);
    }

    public static void DettachMsgBox()
    {
        if (s_BoxCtrl != null)
        {
            s_BoxCtrl.transform.parent = null;
            s_BoxCtrl.gameObject.SetActive(false);
        }
    }
}

/*
 * Gives static access to a yes/no download box. The instance registered in Start, kept across
 * scenes, shows one of two texts by type, stores both callbacks and activates the camera node.
 * Clicking yes or no hides the box and runs the matching callback.
 */
using LoveDance.Client.Common;

using UnityEngine;

public class DownLoadTipsBoxControl : MonoBehaviour
{
	[SerializeField]
	private GameObject m_ShowCamera;

	[SerializeField]
	private GameObject m_txtNeedUpdate;

	[SerializeField]
	private GameObject m_txtNeedDownLoad;

	private Callback m_YesCallback;
	private Callback m_NoCallback;

	void Start ()
	{
		s_TipsBoxControl = this;
		DontDestroyOnLoad(this.gameObject);

		GlobalFunc.SetFont(this.gameObject);

        m_ShowCamera.SetActive(false);
	}

    static DownLoadTipsBoxControl s_TipsBoxControl = null;
	void OnDestroy()
	{
		s_TipsBoxControl = null;
	}

	public static void ShowYesNoTipsBox(DownLoadTipsBoxType dlbt, Callback yesCallback, Callback noCallback)
	{
		// Calls made before Start or after destruction do nothing, since no instance is
		// registered.
		if (s_TipsBoxControl != null)
		{
			s_TipsBoxControl.ShowYesNoBox(dlbt, yesCallback, noCallback);
		}
	}

	private void ShowYesNoBox(DownLoadTipsBoxType dlbt, Callback yesCallback, Callback noCallback)
	{
		// A type other than Update or DownLoad leaves both texts hidden.
		bool isUpdate = (dlbt == DownLoadTipsBoxType.Update);
		m_txtNeedUpdate.gameObject.SetActive(isUpdate);

		bool isDownLoad = (dlbt == DownLoadTipsBoxType.DownLoad);
		m_txtNeedDownLoad.gameObject.SetActive(isDownLoad);

		m_YesCallback = yesCallback;
		m_NoCallback = noCallback;

		EnableTipsBox(true);
	}

    void EnableTipsBox(bool isEnable)
    {
        m_ShowCamera.SetActive(isEnable);
    }

    void OnClickYes()
    {
        // The box is hidden before the callback runs, so a callback that opens a new box does not
        // get that box hidden again.
        EnableTipsBox(false);
        if (m_YesCallback != null)
        {
            m_YesCallback();
        }
    }

    void OnClickNo()
    {
        EnableTipsBox(false);
        if (m_NoCallback != null)
        {
            m_NoCallback();
        }
    }
}

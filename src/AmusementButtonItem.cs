/*
 * Button for one AmusementOption; setting IsEnable looks up the UIImageButton on the same
 * GameObject the first time and toggles it, doing nothing if none exists.
 */
using UnityEngine;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Logic.GlobData;
using LoveDance.Client.Logic;

public class AmusementButtonItem : MonoBehaviour
{
	private UIImageButton m_ImageButton = null;

	[SerializeField]
	private AmusementOption m_ItemAmusementOption = AmusementOption.ViewCard;//具体操作类型

	public AmusementOption ItemAmusementOption
	{
		get
		{
			return m_ItemAmusementOption;
		}
	}

	public bool IsEnable
	{
		set
		{
			if (null == m_ImageButton)
			{
				m_ImageButton = this.gameObject.GetComponent<UIImageButton>();
			}

			if (null != m_ImageButton)
			{
				m_ImageButton.isEnabled = value;
			}
		}
	}
}

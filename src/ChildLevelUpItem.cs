/*
 * Draws one comparison row. The row's single callback formats the lower-level config into the left
 * label and the higher-level config into the right label, and the row's name goes into the type
 * label.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Child;
using UnityEngine;

public class ChildLevelUpItem : DragablePanelItemBase
{
	[SerializeField]
	UILabel leftLabel;

	[SerializeField]
	UILabel rightLabel;

	[SerializeField]
	UILabel typeLabel;

	public override void RefreshItem()
	{
		// The item data must be a LabelLineData; any other type makes data null, and the next line
		// then throws.
		LabelLineData data = m_ItemUIData as LabelLineData;

		ChildLevelConfig configBeforeEat  = data.m_LeftConfig;
		ChildLevelConfig configAfterEat = data.m_RightConfig;
		CallbackReturn<string, ChildLevelConfig> getStringCb = data.m_GetStringCb;
		string labelName = data.m_StrName;


		// The config can be null when its level lookup failed, so the callback is expected to
		// handle null.
		UIUtils.LabelShow(leftLabel, getStringCb.Invoke(configBeforeEat));
		UIUtils.LabelShow(rightLabel, getStringCb.Invoke(configAfterEat));
		// For the level row that ChildLevelUpCtrl builds, m_StrName is never set, so the type
		// label receives its default.
		UIUtils.LabelShow(typeLabel, labelName);
	}

	public override void SetItemCtrl ( object ctrl ,UISimpleGrid grid)
	{
	}
}

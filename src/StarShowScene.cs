using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using UnityEngine;

/// <summary>
/// 明星秀场景的脚本：主角进入场景；场景中的头条（StarShowSceneEvent）点中时按性别和位置交到这里
/// </summary>
public class StarShowScene : IScenceType
{
	public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
	{
		PlayerBase mainPlayer = CommonLogicData.MainPlayer;
		if (bNewStyle && mainPlayer != null)
		{
			mainPlayer.CurrentStyle = PlayerStyleType.World;
		}
		yield return null;
	}

	/// <summary>
	/// 点中一个头条：sexType为头条的性别，index为它在该性别中的位置
	/// </summary>
	public void OnClickHeadline(Sex_Type sexType, byte index)
	{
		// No headline holds a star here: the headline answer (MSG_S2C_StarShow_GetHeadlineInfoRes)
		// carries no values in this client, so a click has no star to show.
		Debug.Log("StarShowScene.OnClickHeadline: no star on headline " + sexType + " " + index);
	}
}

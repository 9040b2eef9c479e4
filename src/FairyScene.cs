/*
 * Sets the main player, when present, to the World style on scene entry, then yields one frame.
 */
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;

public class FairyScene : IScenceType
{
	public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
	{
		var gtMainPlayer = CommonLogicData.MainPlayer;
		if (null != gtMainPlayer)
		{
			gtMainPlayer.CurrentStyle = PlayerStyleType.World;
		}

		yield return null;
	}
}

/*
 * Switches every player in the room to the room style when a new style is asked for. With
 * bNewStyle false, no player changes.
 */
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Room;

/// <summary>
/// 房间场景：进入房间的玩家换上房间的表现方式
/// </summary>
public class RoomScene : IScenceType
{
	public void PlayerEnterScene(bool bNewStyle)
	{
		if (bNewStyle)
		{
			foreach (PlayerBase player in RoomData.RoomPlayers)
			{
				if (player != null)
				{
					player.CurrentStyle = PlayerStyleType.Room;
				}
			}
		}
	}

	public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
	{
		PlayerEnterScene(bNewStyle);
		// The coroutine form does the work at once and then waits one frame.
		yield return null;
	}
}

using System.Collections.Generic;

/// <summary>
/// 情侣动作：两个角色结成情侣时各自要播放的一组动作，两组按下标一一配对
/// </summary>
public class CoupleAni
{
	/// <summary>
	/// player（和partner配对）的情侣动作列表；bMainIsBoy为一对中主角是否男方，bIsBoy为这一组是否男方的动作。
	/// No table or message holds couple animations, so the list is empty.
	/// </summary>
	public List<string> GetListCoupleAni(bool bMainIsBoy, bool bIsBoy, PlayerBase player, PlayerBase partner)
	{
		return new List<string>();
	}
}

/*
 * Builds and sends the client's selection requests to the server: the chosen cloth set and a
 * praise for one role.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;
using System.Collections.Generic;

public class SelectionMsgSender
{
	public static void SendSaveClothMsg(Dictionary<ItemCloth_Type, uint> clothList)
	{
		GameMsg_C2S_Selection_SaveCloth msg = new GameMsg_C2S_Selection_SaveCloth();

		// Builds a new dictionary, leaving the caller's unchanged, and drops slots whose item ID
		// is 0, so only filled cloth slots are sent.
		Dictionary<ItemCloth_Type, uint> sendList = new Dictionary<ItemCloth_Type, uint>();
		foreach (KeyValuePair<ItemCloth_Type, uint> pair in clothList)
		{
			if (pair.Value != 0)
			{
				sendList.Add(pair.Key, pair.Value);
			}
		}
		msg.m_SelectionClothList = sendList;
		NetworkMgr.SendMsg(msg);
	}

	public static void SendPresentMsg()
	{

	}

	/// <summary>
	/// The special flag is sent as given; the reply wait, if any, is started by the caller.
	/// </summary>
	public static void SendPraiseMsg(uint roleId, bool isSpecial)
	{
		GameMsg_C2S_Selection_Praise msg = new GameMsg_C2S_Selection_Praise();
		msg.m_nRoleID = roleId;
		msg.m_nbSpecial = isSpecial;
		NetworkMgr.SendMsg(msg);
	}
}

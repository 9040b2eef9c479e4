using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.DiamondLeague;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class LeagueTests : System.IDisposable
{
	TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
	NetworkStream m_Server;
	NetMsgObserver m_Observer = new NetMsgObserver();

	// The client connected to a listening "server", the tables loaded, the main player made and the
	// league logic receiving, as the start sets them going.
	public LeagueTests()
	{
		EngineLoop.Reset();
		UIMgr.DestoryAllUI();
		NetworkMgr.Close();
		m_Listener.Start();
		NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
		StaticData.LoadStaticData(StaticData.DataDir);
		CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, null, null, true);
		DiamondLeagueLogic.CreateLogic(m_Observer).RegistNetMessage();
		m_Observer.Enable();
		m_Server = m_Listener.AcceptTcpClient().GetStream();
	}

	public void Dispose()
	{
		m_Observer.Disable();
		UIMgr.DestoryAllUI();
		TestUtil.Frames(1);
		NetworkMgr.Close();
		m_Listener.Stop();
	}

	// The frames the client sent since the last call, each its type then its body.
	List<NetReadBuffer> Sent(GameMsgType type)
	{
		Thread.Sleep(30);
		List<NetReadBuffer> found = new List<NetReadBuffer>();
		while (m_Server.DataAvailable)
		{
			int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
			byte[] frame = new byte[length];
			for (int n = 0; n < length; )
			{
				n += m_Server.Read(frame, n, length - n);
			}
			if ((GameMsgType)(frame[0] | (frame[1] << 8)) == type)
			{
				found.Add(new NetReadBuffer(frame, 2, length - 2));
			}
		}
		return found;
	}

	static NetWriteBuffer Frame(GameMsgType type)
	{
		NetWriteBuffer frame = new NetWriteBuffer();
		frame.PutUShort((ushort)type);
		return frame;
	}

	// The server's sync: its clock (seconds since 1970, local time as the client shows it) and the
	// player's challenges left.
	static void Sync(System.DateTime now, ushort count)
	{
		NetWriteBuffer sync = Frame(GameMsgType.MSG_S2C_DiamondLeague_Sync);
		sync.PutUInt((uint)(now.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds);
		sync.PutUShort(count);
		NetworkMgr.OnReceiveFrame(sync.ToArray());
	}

	static void PutPerson(NetWriteBuffer frame, uint roleId, string name, ushort rank, bool voted)
	{
		frame.PutUInt(roleId);
		frame.PutString(name);
		frame.PutByte((byte)Sex_Type.Female);
		frame.PutUShort((ushort)MatchStage.Qualifiers);
		frame.PutUInt(7);       // votes
		frame.PutUInt(900);     // score
		frame.PutUShort(rank);
		frame.PutBool(voted);
	}

	static T Part<T>(object owner, string field)
	{
		return TestUtil.Get<T>(owner, field);
	}

	[Fact]
	public void TheLeagueWindowShowsTheStageAsksForThePopularityRankingAndShowsItsRows()
	{
		Sync(new System.DateTime(2026, 3, 1), 2);
		UIMgr.ShowUISync(UIFlag.ui_diamondleague);
		TestUtil.Frames(2);
		UIDiamondLeagueWnd wnd = (UIDiamondLeagueWnd)UIMgr.GetUIWnd(UIFlag.ui_diamondleague);
		DiamondLeagueStageMgr stage = Part<DiamondLeagueStageMgr>(wnd, "m_StageMgr");
		Assert.StartsWith("Qualifiers:", Part<UILabel>(stage, "m_OverviewLbl").text);
		Assert.Equal("2026-01-01 ~ 2028-12-31", Part<UILabel>(stage, "m_DurationLbl").text);
		Assert.Equal("Challenges left: 2/3", Part<UILabel>(stage, "m_ChallengeCount").text);
		Assert.True(Part<UIImageButton>(stage, "m_ChallengeBtn").gameObject.activeSelf);

		NetReadBuffer request = Sent(GameMsgType.MSG_C2S_DiamondLeague_PersonRankingList).FindLast(delegate(NetReadBuffer b) { return true; });
		Assert.Equal((byte)DiamondLeagueRankPeriod.PersonCurrent, request.GetByte());
		Assert.Equal(0, request.GetInt());
		Assert.Equal(6, request.GetInt());

		NetWriteBuffer ranking = Frame(GameMsgType.MSG_S2C_DiamondLeague_PersonRankingList);
		ranking.PutInt(0);
		ranking.PutInt(2);
		ranking.PutUShort(2);
		PutPerson(ranking, 21, "Ann", 1, false);
		PutPerson(ranking, 22, "Bea", 7, true);
		ranking.PutUShort(0);           // the player is not ranked
		NetworkMgr.OnReceiveFrame(ranking.ToArray());
		TestUtil.Frames(1);

		List<DiamondLeaguePersonItem> rows = new List<DiamondLeaguePersonItem>(wnd.GetComponentsInChildren<DiamondLeaguePersonItem>());
		Assert.Equal(2, rows.Count);
		Assert.Equal("Ann", Part<UILabel>(rows[0], "m_RoleName").text);
		Assert.Equal("No.7", Part<UILabel>(rows[1], "m_RoleIdx").text);
		Assert.Equal("Not ranked yet", Part<UILabel>(wnd, "m_MyRankLbl").text);

		stage.GetComponentInChildren<UIImageButton>().SendMessage("OnClick");
		Assert.Single(Sent(GameMsgType.MSG_C2S_DiamondLeague_ChallengeRoom));
	}
}

using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Friend;
using LoveDance.Client.Network.Room;
using UnityEngine;
using Xunit;

/// <summary>
/// A received frame is the ushort message type followed by the body, with no length prefix.
/// </summary>
public class NetTests
{
	// A received frame as NetworkMgr hands it on: the ushort type, then the body.
	static byte[] Frame(GameMsgType type, NetWriteBuffer body)
	{
		NetWriteBuffer frame = new NetWriteBuffer();
		frame.PutUShort((ushort)type);
		byte[] bytes = body.ToArray();
		for (int i = 0; i < bytes.Length; i++)
		{
			frame.PutByte(bytes[i]);
		}
		return frame.ToArray();
	}

	static byte[] RequirePwdFrame(uint roleId)
	{
		NetWriteBuffer body = new NetWriteBuffer();
		body.PutUInt(roleId);
		return Frame(GameMsgType.MSG_S2C_FriendFollowRequirePwd, body);
	}

	[Fact]
	public void ServerMessageDecodedFromBytesReachesItsProcessor()
	{
		// Body layout: a dance-mode byte, a ushort entry count, then a uint role id and a byte
		// team for each entry. The asserts below read the second entry back.
		NetWriteBuffer body = new NetWriteBuffer();
		body.PutByte(3);
		body.PutUShort(2);
		body.PutUInt(1001);
		body.PutByte(1);
		body.PutUInt(1002);
		body.PutByte(2);
		List<GameMsgBase> got = new List<GameMsgBase>();
		NetMsgObserver observer = new NetMsgObserver();
		observer.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateWholeRoomTeamInfo, delegate(GameMsgBase msg) { got.Add(msg); });
		observer.Enable();

		NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_UpdateWholeRoomTeamInfo, body));
		// The second frame arrives after Disable and must not reach the processor, which is why
		// got has to hold exactly one message.
		observer.Disable();
		NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_UpdateWholeRoomTeamInfo, body));

		GameMsg_S2C_UpdateWholeRoomTeamInfo info = Assert.IsType<GameMsg_S2C_UpdateWholeRoomTeamInfo>(Assert.Single(got));
		Assert.Equal(3, info.m_RoomDanceMode);
		Assert.Equal(2, info.m_ListRoleRoomTeamInfo.Count);
		Assert.Equal(1002u, info.m_ListRoleRoomTeamInfo[1].m_nRoleID);
		Assert.Equal(2, info.m_ListRoleRoomTeamInfo[1].m_nTeam);
	}

	[Fact]
	public void ClientMessageEncodesTheLayoutItsDoEncodeWrites()
	{
		GameMsg_C2S_FriendFollowEnterRoom msg = new GameMsg_C2S_FriendFollowEnterRoom();
		msg.m_nFollowRoleId = 0x01020304;
		msg.m_strRoomPwd = "ab";
		msg.m_nFriendUIFrom = 2;
		NetWriteBuffer body = new NetWriteBuffer();

		Assert.True(msg.encodeMessage(body));

		// The uint is written little-endian, so 0x01020304 becomes 4,3,2,1. The string is a ushort
		// length (2, 0) followed by its bytes, and the UI-from byte comes last.
		Assert.Equal(new byte[] { 4, 3, 2, 1, 2, 0, (byte)'a', (byte)'b', 2 }, body.ToArray());
	}

	[Fact]
	public void ShortOrUnknownFrameIsDroppedAndLaterFramesStillArrive()
	{
		List<uint> got = new List<uint>();
		NetMsgObserver observer = new NetMsgObserver();
		observer.AddNetMsgProcessor(GameMsgType.MSG_S2C_FriendFollowRequirePwd, delegate(GameMsgBase msg) { got.Add(((GameMsg_S2C_FriendFollowRequirePwd)msg).m_nFollowRoleId); });
		observer.Enable();
		byte[] whole = RequirePwdFrame(77);

		// These three frames are dropped: one byte is shorter than the type, 0xffff is not a known
		// type, and four of the six bytes cut the role id short.
		NetworkMgr.OnReceiveFrame(new byte[] { 1 });
		NetworkMgr.OnReceiveFrame(new byte[] { 0xff, 0xff, 1, 2 });
		NetworkMgr.OnReceiveFrame(new byte[] { whole[0], whole[1], whole[2], whole[3] });
		NetworkMgr.OnReceiveFrame(whole);
		observer.Disable();

		Assert.Equal(new uint[] { 77 }, got.ToArray());
	}

	[Fact]
	public void NetworkMgrSendsAFrameAndHandsAReceivedOneToItsProcessor()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		List<uint> got = new List<uint>();
		NetMsgObserver observer = new NetMsgObserver();
		observer.AddNetMsgProcessor(GameMsgType.MSG_S2C_FriendFollowRequirePwd, delegate(GameMsgBase msg) { got.Add(((GameMsg_S2C_FriendFollowRequirePwd)msg).m_nFollowRoleId); });
		observer.Enable();
		GameObject host = new GameObject("net");
		host.AddComponent<NetworkMgr>();

		Assert.True(NetworkMgr.Connect("127.0.0.1", port));
		TcpClient server = listener.AcceptTcpClient();
		NetworkStream stream = server.GetStream();
		GameMsg_C2S_FriendFollowTryEnterRoom request = new GameMsg_C2S_FriendFollowTryEnterRoom();
		request.m_nPhoneOS = 1;
		request.m_nFollowRoleId = 7;
		request.m_nFriendUIFrom = 2;
		NetworkMgr.SendMsg(request);
		// 10 bytes: a little-endian length prefix of 8 (type plus body, not counting the prefix
		// itself), the ushort type, the OS byte, the uint role id and the UI-from byte.
		byte[] sent = new byte[10];
		for (int n = 0; n < sent.Length; )
		{
			// Read can return fewer bytes than asked for, so this loops until all ten have
			// arrived.
			n += stream.Read(sent, n, sent.Length - n);
		}
		ushort type = (ushort)GameMsgType.MSG_C2S_FriendFollowTryEnterRoom;
		Assert.Equal(new byte[] { 8, 0, (byte)type, (byte)(type >> 8), 1, 7, 0, 0, 0, 2 }, sent);

		byte[] reply = RequirePwdFrame(42);
		// A reply gets the same two-byte little-endian length prefix ahead of the frame.
		stream.Write(new byte[] { (byte)reply.Length, (byte)(reply.Length >> 8) }, 0, 2);
		stream.Write(reply, 0, reply.Length);
		// Received frames are handed on only while engine frames run. Polling is capped at 200
		// rounds of 5 ms.
		for (int i = 0; i < 200 && got.Count == 0; i++)
		{
			Thread.Sleep(5);
			EngineLoop.RunFrame();
		}
		Assert.Equal(new uint[] { 42 }, got.ToArray());

		// Closing the server end has to show up as IsConnected going false.
		server.Close();
		for (int i = 0; i < 200 && NetworkMgr.IsConnected; i++)
		{
			Thread.Sleep(5);
			EngineLoop.RunFrame();
		}
		Assert.False(NetworkMgr.IsConnected);

		listener.Stop();
		Assert.False(NetworkMgr.Connect("127.0.0.1", port));
		observer.Disable();
		Object.DestroyImmediate(host);
	}

	[Fact]
	public void WaitEndsOnItsReplyOrTimesOut()
	{
		GameObject host = new GameObject("net");
		host.AddComponent<NetworkMgr>();
		// The wait ends on either of the two types, so the RequirePwd frame below is enough to end
		// it.
		MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_FriendFollowRequirePwd, GameMsgType.MSG_S2C_FriendFollowFail);
		Assert.True(MsgWaitMgr.IsWaiting);
		NetworkMgr.OnReceiveFrame(RequirePwdFrame(1));
		Assert.False(MsgWaitMgr.IsWaiting);

		int timeOuts = 0;
		MsgWaitMgr.StartWaiting(new GameMsgType[] { GameMsgType.MSG_S2C_FriendFollowRequirePwd }, delegate() { timeOuts++; });
		// This stops two frames short of the timeout. The four frames after it cross the timeout,
		// and the callback runs once.
		TestUtil.Frames((int)(MsgWaitMgr.TimeOutSeconds / Time.FrameStep) - 2);
		Assert.True(MsgWaitMgr.IsWaiting);
		TestUtil.Frames(4);
		Assert.False(MsgWaitMgr.IsWaiting);
		Assert.Equal(1, timeOuts);
		Object.DestroyImmediate(host);
	}
}

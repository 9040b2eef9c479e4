using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class AmusementTests
{
    // The client connected to a listening "server" with the static data loaded, as the start sets
    // them going.
    static NetworkStream Connect(TcpListener listener)
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        StaticData.LoadStaticData(StaticData.DataDir);
        return listener.AcceptTcpClient().GetStream();
    }

    static void Close(TcpListener listener)
    {
        UIMgr.DestoryAllUI();
        TestUtil.Frames(1);
        NetworkMgr.Close();
        listener.Stop();
    }

    // The body of the first frame of the type the client has sent since the last call.
    static NetReadBuffer SentBody(NetworkStream server, GameMsgType type)
    {
        Thread.Sleep(20);
        NetReadBuffer found = null;
        while (server.DataAvailable)
        {
            int length = server.ReadByte() | (server.ReadByte() << 8);
            byte[] frame = new byte[length];
            for (int n = 0; n < length; )
            {
                n += server.Read(frame, n, length - n);
            }
            if (found == null && (GameMsgType)(frame[0] | (frame[1] << 8)) == type)
            {
                found = new NetReadBuffer(frame, 2, length - 2);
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

    static void Click(Component window, string path)
    {
        window.transform.Find(path).gameObject.SendMessage("OnClick");
    }

    static List<string> s_Tips = new List<string>();

    // Tips the tips box would show go to s_Tips.
    static void OnTips(string text, CallBKNoData ok)
    {
        s_Tips.Add(text);
    }

    [Fact]
    public void TheHallListsTheServersRoomsAndARoomWithAPasswordAsksForItAndShowsTheServersRefusal()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        s_Tips.Clear();
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", OnTips);

        UIMgr.ShowUISync(UIFlag.ui_amusementhall);
        TestUtil.Frames(2);
        Assert.Equal(0, SentBody(server, GameMsgType.MSG_C2S_RequestAmusementRoomList).GetUShort());

        NetWriteBuffer list = Frame(GameMsgType.MSG_S2C_GetAmuseRoomListRes);
        list.PutUShort(0);              // page
        list.PutUShort(1);              // rooms in all
        list.PutUShort(1);
        list.PutUInt(7);
        list.PutString("Fun");
        list.PutBool(true);             // a password
        list.PutBool(false);
        list.PutByte(2);                // the scene of this line
        list.PutByte(8);
        list.PutByte(0);
        list.PutByte(1);                // a boy
        list.PutByte(2);                // two girls
        NetworkMgr.OnReceiveFrame(list.ToArray());
        TestUtil.Frames(3);
        AmusementHall_Control hall = (AmusementHall_Control)UIMgr.GetUIWnd(UIFlag.ui_amusementhall);
        AmusementHall_RoomItem room = null;
        foreach (AmusementHall_RoomItem item in hall.GetComponentsInChildren<AmusementHall_RoomItem>())
        {
            room = item;
        }
        Assert.Equal("007", TestUtil.Get<UILabel>(room, "m_RoomIDLabel").text);
        Assert.Equal("Fun", TestUtil.Get<UILabel>(room, "m_RoomName").text);
        Assert.Equal("Seaside", TestUtil.Get<UILabel>(room, "m_SceneName").text);
        Assert.True(TestUtil.Get<UISprite>(room, "m_LockSprite").gameObject.activeSelf);
        UISprite[] guests = TestUtil.Get<UISprite[]>(room, "m_GuestSprite");
        Assert.Equal(new[] { "t_nan01", "t_nv01", "t_nv01", "t_wu" }, new[] { guests[0].spriteName, guests[1].spriteName, guests[2].spriteName, guests[3].spriteName });
        Assert.Equal("1/1", TestUtil.Get<UILabel>(hall, "m_Page").text);

        room.SendMessage("OnClick");
        Assert.Equal(7u, SentBody(server, GameMsgType.MSG_C2S_TryEnterAmusementRoom).GetUInt());
        NetWriteBuffer needPwd = Frame(GameMsgType.MSG_S2C_AmuseRoomRequirePwd);
        needPwd.PutUInt(7);
        NetworkMgr.OnReceiveFrame(needPwd.ToArray());
        AmusementHall_Password pwd = TestUtil.Get<AmusementHall_Password>(hall, "m_RoomPwd");
        Assert.True(pwd.gameObject.activeSelf);
        TestUtil.Get<UIInput>(pwd, "m_InputPwd").text = "abc";
        Click(pwd, "BtnConfirm");
        NetReadBuffer enter = SentBody(server, GameMsgType.MSG_C2S_RequestEnterAmusementRoom);
        Assert.Equal(7u, enter.GetUInt());
        Assert.Equal("abc", enter.GetPerfixString());
        Assert.False(pwd.gameObject.activeSelf);

        NetWriteBuffer wrong = Frame(GameMsgType.MSG_S2C_EnterAmuseRoomFail);
        wrong.PutString("AmuseRoom_PwdError");
        NetworkMgr.OnReceiveFrame(wrong.ToArray());
        Assert.Equal(new[] { "The password is wrong." }, s_Tips.ToArray());
        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        Close(listener);
    }

    [Fact]
    public void TheHallCreatesARoomOfAChosenTypeAndFindsOneByIdButSendsNeitherAChinesePasswordNorAnIdThatIsNoNumber()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        s_Tips.Clear();
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        UIMgr.ShowUISync(UIFlag.ui_amusementhall);
        TestUtil.Frames(2);
        AmusementHall_Control hall = (AmusementHall_Control)UIMgr.GetUIWnd(UIFlag.ui_amusementhall);
        SentBody(server, GameMsgType.MSG_C2S_RequestAmusementRoomList);

        Click(hall, "BtnCreate");
        AmusementHall_Create create = TestUtil.Get<AmusementHall_Create>(hall, "m_RoomCreate");
        Assert.True(create.gameObject.activeSelf);
        AmusementHall_TypeItem seaside = Assert.Single(create.GetComponentsInChildren<AmusementHall_TypeItem>());
        Assert.Equal("Seaside", TestUtil.Get<UILabel>(seaside, "m_SceneName").text);
        seaside.SendMessage("OnClick");
        Assert.True(TestUtil.Get<UIImageButton>(create, "m_goSureBtn").isEnabled);
        TestUtil.Get<UIInput>(create, "m_InputPwd").text = "\u5bc6\u7801";
        Click(create, "m_goSureBtn");
        Assert.Null(SentBody(server, GameMsgType.MSG_C2S_RequestCreateAmusementRoom));
        Assert.Equal(new[] { "The password may not contain Chinese characters." }, s_Tips.ToArray());
        TestUtil.Get<UIInput>(create, "m_InputPwd").text = "pw";
        Click(create, "m_goSureBtn");
        NetReadBuffer created = SentBody(server, GameMsgType.MSG_C2S_RequestCreateAmusementRoom);
        Assert.Equal(2, created.GetByte());
        Assert.Equal(1, created.GetByte());
        Assert.Equal("My Room", created.GetPerfixString());
        Assert.Equal("pw", created.GetPerfixString());
        Click(create, "BtnCancel");
        Assert.False(create.gameObject.activeSelf);

        AmusementHall_Find find = TestUtil.Get<AmusementHall_Find>(hall, "m_FindRoom");
        Click(hall, "BtnFind");
        TestUtil.Get<UIInput>(find, "m_InputRoomId").text = "abc";
        Click(find, "BtnFind");
        Assert.False(find.gameObject.activeSelf);
        Assert.Null(SentBody(server, GameMsgType.MSG_C2S_TryEnterAmusementRoom));
        Click(hall, "BtnFind");
        TestUtil.Get<UIInput>(find, "m_InputRoomId").text = "12";
        Click(find, "BtnFind");
        Assert.Equal(12u, SentBody(server, GameMsgType.MSG_C2S_TryEnterAmusementRoom).GetUInt());

        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        Close(listener);
    }
}

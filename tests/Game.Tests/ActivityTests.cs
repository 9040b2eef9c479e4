using System.Net;
using System.Net.Sockets;
using System.Threading;
using Billing;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.GiftPack;
using LoveDance.Client.Logic.GrowMonthCard;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.MonthCard;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class ActivityTests
{
    // A pushed feature as the server writes it (PushFunctionInfo.doDecode), with 50 coins as its reward.
    static void PutFunc(NetWriteBuffer body, ushort id, string name, JumpType jump)
    {
        body.PutUShort(id);
        body.PutString(name);
        body.PutString("about " + name);
        body.PutByte((byte)jump);
        body.PutString("icon_" + name);
        body.PutByte(0);
        body.PutUShort(0);
        body.PutInt(50);
        body.PutInt(0);
    }

    [Fact]
    public void ThePushedFeaturesAreListedAndANewPushAddsToThemMarksThemNewAndTellsTheListeners()
    {
        PushFuncData.SetFuncList(null);
        PushFuncData.HasNewPush = false;
        int told = 0;
        LoveDance.Client.Common.Callback listener = delegate() { told++; };
        NetMsgObserver observer = new NetMsgObserver();
        PushFuncLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();

        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_PushFunction);
        frame.PutBool(false);
        frame.PutUShort(1);
        PutFunc(frame, 3, "Mall", JumpType.Target_Mall);
        NetworkMgr.OnReceiveFrame(frame.ToArray());

        Assert.Equal("Mall", Assert.Single(PushFuncData.CurFuncList).StrName);
        Assert.False(PushFuncData.HasNewPush);

        PushFuncData.RegisterOnNewPush(listener);
        frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_PushNewFunction);
        frame.PutUShort(1);
        PutFunc(frame, 4, "Lobby", JumpType.Target_Lobby);
        frame.PutString("A new feature");
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        PushFuncData.UnRegisterOnNewPush(listener);
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        observer.Disable();

        Assert.Equal(3, PushFuncData.CurFuncList.Count);
        Assert.Equal("Mall", PushFuncData.CurFuncList[0].StrName);
        Assert.Equal(JumpType.Target_Lobby, PushFuncData.CurFuncList[1].JumpTargetType);
        Assert.True(PushFuncData.HasNewPush);
        Assert.Equal(1, told);
    }

    // The client connected to a listening "server", the static data loaded and the card and gift
    // pack logics receiving, as the start sets them going.
    static NetworkStream Start(TcpListener listener, NetMsgObserver observer)
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        StaticData.LoadStaticData(StaticData.DataDir);
        MonthCardLogic.CreateLogic(observer).RegistNetMessage();
        GrowMonthCardLogic.CreateLogic(observer).RegistNetMessage();
        GiftPackLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        return listener.AcceptTcpClient().GetStream();
    }

    static void Stop(TcpListener listener, NetMsgObserver observer)
    {
        observer.Disable();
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

    static void Click(Component button)
    {
        button.gameObject.SendMessage("OnClick");
        TestUtil.Frames(1);
    }

    // The month card as the server describes it (GameMsg_S2C_RequestMonthCardRes): opened, 10 days
    // left, the daily reward not taken, 50 bound coins a day.
    static byte[] MonthCardInfo(byte state, byte gotGift)
    {
        NetWriteBuffer frame = Frame(GameMsgType.MSG_S2C_RequestMonthCardRes);
        frame.PutByte(state);
        frame.PutInt(1000000);
        frame.PutInt(1000000 + 10 * 86400);
        frame.PutByte(gotGift);
        frame.PutUShort(0);
        frame.PutInt(50);
        frame.PutInt(0);
        frame.PutString("rules");
        frame.PutInt(30);
        frame.PutInt(300);
        frame.PutInt(1000000);
        return frame.ToArray();
    }

    [Fact]
    public void TheSpecialDiscountWindowShowsTheServersMonthCardAndItsClaimAsksTheServerAndShowsTheReward()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_special_discount);
            TestUtil.Frames(2);
            Assert.NotNull(SentBody(server, GameMsgType.MSG_C2S_RequestMonthCard));
            UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_special_discount);
            MonthCard_Control card = TestUtil.Get<MonthCard_Control>(wnd, "m_MonthCardControl");

            NetworkMgr.OnReceiveFrame(MonthCardInfo(1, 0));
            Assert.Equal("剩余10天", TestUtil.Get<UILabel>(card, "m_lblExpriyDate").text);
            UIImageButton claim = TestUtil.Get<UIImageButton>(card, "m_btnGetBindintgMCoin");
            Assert.True(claim.isEnabled);
            Assert.False(TestUtil.Get<UIImageButton>(card, "m_btnDredge").isEnabled);     // opened, no renewal

            Click(claim);
            Assert.NotNull(SentBody(server, GameMsgType.MSG_C2S_GetMonthCardRewards));
            NetWriteBuffer got = Frame(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc);
            got.PutByte(1);
            NetworkMgr.OnReceiveFrame(got.ToArray());
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_reward));
        }
        finally
        {
            Stop(listener, observer);
        }
    }
}

using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Network;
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
}

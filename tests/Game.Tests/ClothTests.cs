using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Dyeing;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class ClothTests : System.IDisposable
{
    TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    NetworkStream m_Server;
    NetMsgObserver m_Logics = new NetMsgObserver();
    GameObject m_TipsBox;

    // The client connected to a listening "server", the tables loaded, the cloth logics receiving
    // and a main player owning the items (column, item id, count), as the start sets them going.
    public ClothTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        m_Listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
        m_Server = m_Listener.AcceptTcpClient().GetStream();
        StaticData.LoadStaticData(StaticData.DataDir);
        DyeingLogic.CreateLogic(m_Logics).RegistNetMessage();
        LoveDance.Client.Logic.Title.TitleLogic.CreateLogic(m_Logics).RegistNetMessage();
        LoveDance.Client.Logic.StarLevel.StarLevelLogic.CreateLogic(m_Logics).RegistNetMessage();
        m_Logics.Enable();
        m_TipsBox = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
    }

    public void Dispose()
    {
        m_Logics.Disable();
        UIMgr.DestoryAllUI();
        if (CommonLogicData.MainPlayer != null)
        {
            Object.Destroy(CommonLogicData.MainPlayer.gameObject);
            CommonLogicData.MainPlayer = null;
        }
        Object.Destroy(m_TipsBox);
        TestUtil.Frames(1);
        NetworkMgr.Close();
        m_Listener.Stop();
    }

    static void MainPlayerOwns(params uint[] columnItemCount)
    {
        NetWriteBuffer items = new NetWriteBuffer();
        items.PutUShort((ushort)(columnItemCount.Length / 3));
        for (int i = 0; i < columnItemCount.Length; i += 3)
        {
            items.PutByte((byte)columnItemCount[i]);
            items.PutUShort((ushort)i);
            items.PutUInt(columnItemCount[i + 1]);
            items.PutUShort((ushort)columnItemCount[i + 2]);
            items.PutInt(-1);           // never expires
            items.PutBool(false);
            items.PutUInt(0);
        }
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, new NetReadBuffer(items.ToArray()), null, true);
    }

    static void ServerSends(GameMsgType type, params object[] fields)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)type);
        foreach (object f in fields)
        {
            if (f is byte) frame.PutByte((byte)f);
            else if (f is ushort) frame.PutUShort((ushort)f);
            else if (f is int) frame.PutInt((int)f);
            else if (f is uint) frame.PutUInt((uint)f);
            else if (f is bool) frame.PutBool((bool)f);
            else frame.PutString((string)f);
        }
        NetworkMgr.OnReceiveFrame(frame.ToArray());
    }

    // The body of the first frame of the type the client has sent since the last call.
    NetReadBuffer SentBody(GameMsgType type)
    {
        Thread.Sleep(30);
        NetReadBuffer found = null;
        while (m_Server.DataAvailable)
        {
            int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
            byte[] frame = new byte[length];
            for (int n = 0; n < length; )
            {
                n += m_Server.Read(frame, n, length - n);
            }
            if (found == null && (GameMsgType)(frame[0] | (frame[1] << 8)) == type)
            {
                found = new NetReadBuffer(frame, 2, length - 2);
            }
        }
        return found;
    }

    static T Part<T>(Component owner, string field)
    {
        return TestUtil.Get<T>(owner, field);
    }

    static void Click(Component button)
    {
        button.gameObject.SendMessage("OnClick");
    }

    void ClickYes()
    {
        m_TipsBox.transform.Find("m_YesButton").gameObject.SendMessage("OnClick");
    }

    [Fact]
    public void DyeingAClothSendsItsPartAndColourAndTheServersAnswerKeepsTheColour()
    {
        MainPlayerOwns(2, 10002, 1, 1, 30003, 3);       // the white shirt, three star crystals
        UIMgr.ShowUISync(UIFlag.ui_dyeing, null);
        TestUtil.Frames(3);
        DyeingCtrl dyeing = (DyeingCtrl)UIMgr.GetUIWnd(UIFlag.ui_dyeing);
        DyeingClothItem shirt = null;
        foreach (DyeingClothItem item in dyeing.GetComponentsInChildren<DyeingClothItem>(true))
        {
            shirt = item.gameObject.activeInHierarchy ? item : shirt;
        }
        Assert.NotNull(shirt);

        Click(Part<UICheckboxExtern>(shirt, "m_Checkbox"));
        Click(Part<UIImageButton>(dyeing, "m_DyeingBtn"));
        TestUtil.Frames(2);
        Assert.True(Part<GameObject>(dyeing, "m_HSVPage").activeSelf);
        DyeingCheckbox picker = Part<DyeingCheckbox>(dyeing, "m_DyeCheckbox");
        Part<UISlider>(picker, "m_HueSlider").sliderValue = 0.5f;      // cyan
        Part<UISlider>(picker, "m_SaturationSlider").sliderValue = 1f;
        Part<UISlider>(picker, "m_ValueSlider").sliderValue = 1f;
        Assert.Equal("180", Part<UILabel>(picker, "m_HueLbl").text);
        int mats = 0;
        foreach (DyeingMatItem mat in dyeing.GetComponentsInChildren<DyeingMatItem>(false))
        {
            mats++;
            Assert.Equal("3/2", Part<UILabel>(mat, "m_Num").text);
        }
        Assert.Equal(1, mats);

        SentBody(GameMsgType.MSG_C2S_DyeClothReq);
        Click(Part<UIImageButton>(dyeing, "m_ConfirmBtn"));
        ClickYes();
        NetReadBuffer req = SentBody(GameMsgType.MSG_C2S_DyeClothReq);
        Assert.Equal(10002u, req.GetUInt());
        Assert.Equal(0, req.GetByte());

        ServerSends(GameMsgType.MSG_S2C_DyeClothRes, (byte)0, 10002u, (byte)0, 0x00ffffff);
        Color kept;
        Assert.True(DyeingData.GetDyeingColor(10002, 0, out kept));
        Assert.Equal(new Color32(0, 255, 255, 255), (Color32)kept);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_reward));
    }
}

using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.ClothDecompose;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

/// <summary>
/// There is no Dispose: each test starts by tearing down every window and reloading the tables.
/// </summary>
public class ShortCutTests
{
    public ShortCutTests()
    {
        UIMgr.DestoryAllUI();
        EngineLoop.RunFrame();
        StaticData.LoadStaticData(StaticData.DataDir);
    }

    static void ServerSaysClothDecomposeIsOpen(bool open)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_GetClothDecomposeInfoResult);
        // Answer layout: a settings count, here 0 so none follow, then the open flag.
        frame.PutUShort(0);     // no decompose settings
        frame.PutBool(open);
        NetMsgObserver observer = new NetMsgObserver();
        ClothDecomposeLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        observer.Disable();
    }

    // The item's tips window, opened as an item slot opens it, and its one way to get the item.
    static ItemTips_jumpItem OpenTipsWithOnePath(uint itemId)
    {
        UIMgr.ShowUISync(UIFlag.ui_itemtip, new ItemTipsWndData { m_itemID = itemId });
        EngineLoop.RunFrame();
        ItemTips_jumpItem found = null;
        // Inactive children are searched too; only the shown ones count, and a second shown path
        // fails the test.
        foreach (ItemTips_jumpItem path in UIMgr.GetUIWnd(UIFlag.ui_itemtip).GetComponentsInChildren<ItemTips_jumpItem>(true))
        {
            if (path.gameObject.activeSelf)
            {
                Assert.Null(found);
                found = path;
            }
        }
        return found;
    }

    [Fact]
    public void AnItemsDecomposePathOpensTheDecomposeWindowOnlyWhileTheServerSaysItIsOpen()
    {
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        UILabel boxText = box.transform.Find("m_TipsLabel").GetComponent<UILabel>();
        CItemInfo rose = ItemDataMgr.GetByID(30002);
        // The item's table entry is shared, so its old value is kept and put back in finally.
        string animation = rose.m_strAnimation;
        rose.m_strAnimation = "j:5";    // one way to get it: the cloth decompose
        try
        {
            ServerSaysClothDecomposeIsOpen(false);
            OpenTipsWithOnePath(30002).SendMessage("OnClickBtn");
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_clothdecompose));
            Assert.True(box.activeSelf);
            Assert.Equal(SystemTips.GetTipsContent("ClothCompose_EventNotOpen"), boxText.text);
            // The box is closed before the second try, so its state then comes from that click
            // alone.
            box.transform.Find("m_OkButton").gameObject.SendMessage("OnClick");

            ServerSaysClothDecomposeIsOpen(true);
            OpenTipsWithOnePath(30002).SendMessage("OnClickBtn");
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_clothdecompose));
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_itemtip));
            Assert.False(box.activeSelf);
        }
        finally
        {
            rose.m_strAnimation = animation;
            Object.Destroy(box);
            // A frame lets the destroyed box go before the next test.
            EngineLoop.RunFrame();
        }
    }
}

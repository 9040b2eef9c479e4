using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;
using UnityEngine;
using Xunit;

public class QuestTests
{
    [Fact]
    public void AnItemPreviewDressesTheModelShowsItFullScreenAndBackTakesTheItemOff()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        CItemInfo cloth = ItemDataMgr.GetByID(10002);
        ItemCloth_Type part = (ItemCloth_Type)cloth.GetClothPos();
        GameObject go = new GameObject("preview");
        go.SetActive(false);
        GlobUI_PreviewControl ctrl = go.AddComponent<GlobUI_PreviewControl>();
        FullScreen_FullShowPlayer show = new GameObject("show").AddComponent<FullScreen_FullShowPlayer>();
        TestUtil.Set(ctrl, "m_PreviewCtrl", go.AddComponent<PlayerLoaderHelper>());
        TestUtil.Set(ctrl, "m_FullShow", show);
        TestUtil.Set(ctrl, "m_StrRoleName", "QuestPreview");
        go.SetActive(true);
        Assert.False(show.gameObject.activeSelf);

        ctrl.OnClickPreview(cloth);
        TestUtil.Frames(5);
        PlayerBase model = TestUtil.Get<PlayerBase>(ctrl, "m_Player");
        Assert.True(show.gameObject.activeSelf);
        Assert.NotNull(model.GetBodyPart(part));
        Assert.Equal(PlayerStyleType.PST_FullShow, model.CurrentStyle);

        show.SendMessage("OnClickBack");
        TestUtil.Frames(2);
        Assert.False(show.gameObject.activeSelf);
        Assert.Null(model.GetBodyPart(part));

        ctrl.OnClickPreview(cloth);     // the same model, dressed again
        TestUtil.Frames(5);
        Assert.Same(model, TestUtil.Get<PlayerBase>(ctrl, "m_Player"));
        Assert.NotNull(model.GetBodyPart(part));
        Object.Destroy(model.gameObject);
        Object.Destroy(go);
        Object.Destroy(show.gameObject);
    }

    [Fact]
    public void AHornGoalReadsItsCountAndHornTypeAndShowsTheQuestsProgress()
    {
        XQFileStream fs = new XQFileStream();
        fs.Open(new byte[] { 3, 0, 0, 0, 1, 0 });      // 3 horns, a big horn
        QuestCompleteHornKeyword goal = new QuestCompleteHornKeyword();
        goal.Load(fs);
        QuestItem quest = new QuestItem();
        quest.m_CompleteCountDic[CompleteString.Instance.jsonKey_HornKeywordCount] = 2;

        Assert.Equal("Send big horns with \"\" (2/3)", goal.GetCompleteString(quest));
        Assert.Equal(2, goal.GetCompleteCount(quest));
        Assert.Equal(3, goal.GetCompleteTarget(quest));
    }
}

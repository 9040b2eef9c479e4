using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;
using UnityEngine;
using Xunit;

public class QuestTests
{
    [Fact]
    public void AnItemPreviewDressesAModelShowsItFullScreenAndBackUnloadsIt()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        CItemInfo cloth = ItemDataMgr.GetByID(10002);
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
        Assert.NotNull(model.GetBodyPart((ItemCloth_Type)cloth.GetClothPos()));
        Assert.Equal(PlayerStyleType.PST_FullShow, model.CurrentStyle);

        show.SendMessage("OnClickBack");
        TestUtil.Frames(1);
        Assert.False(show.gameObject.activeSelf);
        Assert.True(model == null);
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

/*
 * Drives the diamond league and the selection contest through their windows against a loopback
 * listener that plays the server. The constructor starts the listener, connects NetworkMgr to it
 * and keeps the accepted stream, so Sent can read back the frames the client sends. Server replies
 * skip the socket and go straight to NetworkMgr.OnReceiveFrame as TestServer frames. The
 * constructor also loads the shipped tables, makes a main player and registers the league and
 * selection logic on one observer, and Dispose undoes this so the next test gets a fresh
 * connection. Helpers write the wire layout of a sync, a person, a contestant and a vote result.
 * Labels are read from private fields through Part.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.DiamondLeague;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class LeagueTests : System.IDisposable
{
	/// <summary>
	/// Port 0 lets the system pick a free port, which the constructor reads back from LocalEndpoint
	/// when connecting.
	/// </summary>
	TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
	/// <summary>
	/// Server side of the single client connection, read only by Sent.
	/// </summary>
	NetworkStream m_Server;
	/// <summary>
	/// One observer carries the handlers of both logics; it is enabled in the constructor and
	/// disabled in Dispose.
	/// </summary>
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
		// A main player has to exist before the windows open, since tests change its money, bound
		// coins and items.
		CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, null, null, true);
		DiamondLeagueLogic.CreateLogic(m_Observer).RegistNetMessage();
		SelectionLogic.CreatLogic(m_Observer).RegistNetMessage();
		m_Observer.Enable();
		// Accept comes last. The listener's backlog already holds the connection Connect made, so
		// accepting it here does not block.
		m_Server = m_Listener.AcceptTcpClient().GetStream();
	}

	public void Dispose()
	{
		// The observer is disabled first so no handler runs while the windows go. A frame then
		// lets the destruction finish before the connection and listener close.
		m_Observer.Disable();
		UIMgr.DestoryAllUI();
		TestUtil.Frames(1);
		NetworkMgr.Close();
		m_Listener.Stop();
	}

	// The frames the client sent since the last call, each its type then its body.
	List<NetReadBuffer> Sent(GameMsgType type)
	{
		// The 30 ms sleep gives the client's sends time to arrive; a frame that takes longer is
		// missed here and shows up in a later call.
		Thread.Sleep(30);
		List<NetReadBuffer> found = new List<NetReadBuffer>();
		while (m_Server.DataAvailable)
		{
			// Each frame starts with a 2-byte little-endian length, so bytes 0x0A 0x00 give 10,
			// followed by that many bytes.
			int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
			byte[] frame = new byte[length];
			// Read may return fewer bytes than asked for, so it loops until the whole frame is in.
			for (int n = 0; n < length; )
			{
				n += m_Server.Read(frame, n, length - n);
			}
			// The first two bytes of the frame are its little-endian message type. Frames of other
			// types are read and dropped, so no later call can see them.
			if ((GameMsgType)(frame[0] | (frame[1] << 8)) == type)
			{
				// The buffer starts after the type, so the Get calls begin at the body.
				found.Add(new NetReadBuffer(frame, 2, length - 2));
			}
		}
		return found;
	}

	// The server's sync: its clock (seconds since 1970, local time as the client shows it) and the
	// player's challenges left.
	static void Sync(System.DateTime now, ushort count)
	{
		NetWriteBuffer sync = TestServer.Frame(GameMsgType.MSG_S2C_DiamondLeague_Sync);
		// The cast to uint drops any fraction of a second.
		sync.PutUInt((uint)(now.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds);
		sync.PutUShort(count);
		NetworkMgr.OnReceiveFrame(sync.ToArray());
	}

	static void PutPerson(NetWriteBuffer frame, uint roleId, string name, ushort rank, bool voted)
	{
		// Person layout: id, name, sex byte, stage ushort, votes, score, rank, then the voted
		// flag. Every row gets 7 votes and a score of 900.
		frame.PutUInt(roleId);
		frame.PutString(name);
		frame.PutByte((byte)Sex_Type.Female);
		frame.PutUShort((ushort)MatchStage.Qualifiers);
		frame.PutUInt(7);       // votes
		frame.PutUInt(900);     // score
		frame.PutUShort(rank);
		frame.PutBool(voted);
	}

	// A click on the button of that name under the part, as NGUI's camera sends it.
	static void Click(Component part, string button)
	{
		// transform.Find looks up a child by path. A missing button gives null, and reading
		// gameObject from it throws NullReferenceException.
		part.transform.Find(button).gameObject.SendMessage("OnClick");
	}

	static T Part<T>(object owner, string field)
	{
		// Reads a private field by name through TestUtil.Get, so tests can check labels the
		// windows keep to themselves.
		return TestUtil.Get<T>(owner, field);
	}

	[Fact]
	public void TheLeagueWindowShowsTheStageAsksForThePopularityRankingAndShowsItsRows()
	{
		// Two challenges left, which the stage panel is expected to show out of 3.
		Sync(new System.DateTime(2026, 3, 1), 2);
		UIMgr.ShowUISync(UIFlag.ui_diamondleague);
		TestUtil.Frames(2);
		UIDiamondLeagueWnd wnd = (UIDiamondLeagueWnd)UIMgr.GetUIWnd(UIFlag.ui_diamondleague);
		DiamondLeagueStageMgr stage = Part<DiamondLeagueStageMgr>(wnd, "m_StageMgr");
		Assert.StartsWith("Qualifiers:", Part<UILabel>(stage, "m_OverviewLbl").text);
		Assert.Equal("2026-01-01 ~ 2028-12-31", Part<UILabel>(stage, "m_DurationLbl").text);
		Assert.Equal("Challenges left: 2/3", Part<UILabel>(stage, "m_ChallengeCount").text);
		Assert.True(Part<UIImageButton>(stage, "m_ChallengeBtn").gameObject.activeSelf);

		// FindLast keeps only the newest ranking request, in case opening the window sent more
		// than one.
		NetReadBuffer request = Sent(GameMsgType.MSG_C2S_DiamondLeague_PersonRankingList).FindLast(delegate(NetReadBuffer b) { return true; });
		// The request is a period byte, then start index 0 and count 6 as ints.
		Assert.Equal((byte)DiamondLeagueRankPeriod.PersonCurrent, request.GetByte());
		Assert.Equal(0, request.GetInt());
		Assert.Equal(6, request.GetInt());

		NetWriteBuffer ranking = TestServer.Frame(GameMsgType.MSG_S2C_DiamondLeague_PersonRankingList);
		// Ranking body: start 0, total 2, a row count of 2, the rows, then the player's own rank.
		ranking.PutInt(0);
		ranking.PutInt(2);
		ranking.PutUShort(2);
		PutPerson(ranking, 21, "Ann", 1, false);
		PutPerson(ranking, 22, "Bea", 7, true);
		ranking.PutUShort(0);           // the player is not ranked
		NetworkMgr.OnReceiveFrame(ranking.ToArray());
		TestUtil.Frames(1);

		// GetComponentsInChildren returns the rows in hierarchy order, so rows[1] is the second
		// one built, Bea.
		List<DiamondLeaguePersonItem> rows = new List<DiamondLeaguePersonItem>(wnd.GetComponentsInChildren<DiamondLeaguePersonItem>());
		Assert.Equal(2, rows.Count);
		Assert.Equal("Ann", Part<UILabel>(rows[0], "m_RoleName").text);
		Assert.Equal("No.7", Part<UILabel>(rows[1], "m_RoleIdx").text);
		Assert.Equal("Not ranked yet", Part<UILabel>(wnd, "m_MyRankLbl").text);

		// The first image button under the stage panel is the one clicked, and a single click must
		// send exactly one challenge request.
		stage.GetComponentInChildren<UIImageButton>().SendMessage("OnClick");
		Assert.Single(Sent(GameMsgType.MSG_C2S_DiamondLeague_ChallengeRoom));
	}

	static uint Seconds(System.DateTime local)
	{
		// The same epoch conversion as Sync, returned as a value so it can be written into the
		// selection info body.
		return (uint)(local.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
	}

	// A contestant as the selection messages carry one: id, sex, name, cloth, count, rank, partner.
	static void PutContestant(NetWriteBuffer frame, uint roleId, string name, uint count, ushort rank)
	{
		frame.PutUInt(roleId);
		frame.PutByte((byte)Sex_Type.Female);
		frame.PutString(name);
		// The cloth here is always 0, and so is the partner written last.
		frame.PutUShort(0);
		frame.PutUInt(count);
		frame.PutUShort(rank);
		frame.PutUInt(0);
	}

	// The server's answer to the contest's info request: today's praises and refreshes, the
	// player's own entry, its clock, the friends praised and given gifts today.
	static void SelectionInfo(System.DateTime now, ushort rank)
	{
		NetWriteBuffer info = TestServer.Frame(GameMsgType.MSG_S2C_RequestSelectionInfoRes);
		// Praises and refreshes used today are both 0, so the praise later in the test is the
		// day's first.
		info.PutUShort(0);
		info.PutUShort(0);
		PutContestant(info, 5, "Me", 12, rank);
		info.PutUInt(Seconds(now));
		// Friends praised and given gifts today are empty lists, each just a zero count.
		info.PutUShort(0);
		info.PutUShort(0);
		NetworkMgr.OnReceiveFrame(info.ToArray());
	}

	[Fact]
	public void TheContestWindowShowsThePlayersEntryAndItsJudgeButtonOpensTwoContestantsToPraise()
	{
		UIMgr.ShowUISync(UIFlag.ui_selection);
		TestUtil.Frames(1);
		// Opening the contest window sends the info request once; the reply is built after it.
		Assert.Single(Sent(GameMsgType.MSG_C2S_RequestSelectionInfo));
		SelectionInfo(new System.DateTime(2027, 3, 1), 4);
		TestUtil.Frames(3);
		UISelectionCtrl wnd = (UISelectionCtrl)UIMgr.GetUIWnd(UIFlag.ui_selection);
		// Rank 4 and count 12 come from the player's entry in SelectionInfo; the theme label is
		// not in this message.
		Assert.Equal("第4名", Part<UILabel>(wnd, "m_RankingLbl").text);
		Assert.Equal("12", Part<UILabel>(wnd, "m_PraiseCountLbl").text);
		Assert.Equal("简约", Part<UILabel>(wnd, "m_ThemeLbl").text);

		Click(wnd, "JudgeBtn");
		TestUtil.Frames(1);
		Assert.True(UIMgr.IsUIShowing(UIFlag.ui_selectionjudge));
		NetReadBuffer refresh = Assert.Single(Sent(GameMsgType.MSG_C2S_Selection_Refresh));
		Assert.True(refresh.GetBool());         // the first look asks for new contestants for free
		NetWriteBuffer pair = TestServer.Frame(GameMsgType.MSG_S2C_Selection_RefreshRes);
		// Refresh reply: result byte 0, two contestants, then a bool.
		pair.PutByte(0);
		pair.PutUShort(2);
		PutContestant(pair, 31, "Cora", 40, 2);
		PutContestant(pair, 32, "Dina", 3, 0);
		pair.PutBool(true);
		NetworkMgr.OnReceiveFrame(pair.ToArray());
		TestUtil.Frames(3);
		UISelectionJudgeControl judge = (UISelectionJudgeControl)UIMgr.GetUIWnd(UIFlag.ui_selectionjudge);
		// The second contestant, Dina, lands in the second player panel.
		Assert.Equal("Dina", Part<UILabel>(Part<SelectionJudgePlayerCtrl>(judge, "m_PlayerCtrl_2"), "m_NameLabel").text);

		// The first praise button praises the first contestant, Cora (31), and a non-friend praise
		// carries false after the id.
		Part<UIImageButton[]>(judge, "m_PraiseBtns")[0].SendMessage("OnClick");
		NetReadBuffer praise = Assert.Single(Sent(GameMsgType.MSG_C2S_Selection_Praise));
		Assert.Equal(31u, praise.GetUInt());
		Assert.False(praise.GetBool());
		NetWriteBuffer praised = TestServer.Frame(GameMsgType.MSG_S2C_Selection_PraiseRes);
		praised.PutByte(0);
		PutContestant(praised, 31, "Cora", 41, 2);
		NetworkMgr.OnReceiveFrame(praised.ToArray());
		// The praise reply raises the day's praise count from 0 to 1.
		Assert.Equal(1u, SelectionData.m_DailyPraiseCount);
		Assert.True(UIMgr.IsUIShowing(UIFlag.ui_rewardwithvip));      // the first praise of the day is rewarded
	}

	// The contest window opened on the server's info, then its judge window on two contestants.
	UISelectionJudgeControl OpenJudge()
	{
		UIMgr.ShowUISync(UIFlag.ui_selection);
		TestUtil.Frames(1);
		SelectionInfo(new System.DateTime(2027, 3, 1), 0);
		// The judge window is opened straight over the contest window, without the judge button's
		// refresh request.
		UIMgr.ShowUISync(UIFlag.ui_selectionjudge, UIFlag.ui_selection, null, UIFlag.ui_selection);
		TestUtil.Frames(1);
		NetWriteBuffer pair = TestServer.Frame(GameMsgType.MSG_S2C_Selection_RefreshRes);
		pair.PutByte(0);
		pair.PutUShort(2);
		PutContestant(pair, 31, "Cora", 40, 2);
		PutContestant(pair, 32, "Dina", 3, 0);
		pair.PutBool(true);
		NetworkMgr.OnReceiveFrame(pair.ToArray());
		TestUtil.Frames(2);
		// Reading here drains everything the client has sent so far. The caller's Sent calls then
		// see only what its own clicks send.
		Sent(GameMsgType.MSG_C2S_Selection_Present);
		return (UISelectionJudgeControl)UIMgr.GetUIWnd(UIFlag.ui_selectionjudge);
	}

	[Fact]
	public void AGiftForAContestantShowsItsPriceAndSendsTheChosenGiftAndCount()
	{
		UISelectionJudgeControl judge = OpenJudge();
		// PresentBtn on the second panel opens the gift window for Dina (32).
		Click(Part<SelectionJudgePlayerCtrl>(judge, "m_PlayerCtrl_2"), "PresentBtn");
		TestUtil.Frames(1);
		SelectionGiftControl gift = (SelectionGiftControl)UIMgr.GetUIWnd(UIFlag.ui_selectiongift);
		Assert.Equal("Dina", Part<UILabel>(gift, "m_PlayerNameLabel").text);
		SelectionGiftItem[] gifts = gift.GetComponentsInChildren<SelectionGiftItem>();
		Assert.Equal(2, gifts.Length);
		Assert.Equal("10", Part<UILabel>(gift, "m_SingleMindLabel").text);     // the first gift is picked
		SelectionCountItem[] counts = gift.GetComponentsInChildren<SelectionCountItem>();
		Assert.Equal(2, counts.Length);
		Part<UICheckboxExtern>(counts[1], "m_CheckBox").SendMessage("OnClick");    // 9 roses
		// The second count option is 9, so the totals read 9 hearts and 9 × 10 = 90.
		Assert.Equal("9", Part<UILabel>(gift, "m_TotalHeartLabel").text);
		Assert.Equal("90", Part<UILabel>(gift, "m_TotalMindLabel").text);

		// Without the hearts the gift needs, the player is asked to buy them: yes opens the mall.
		List<CallBKWithData> buy = new List<CallBKWithData>();
		// Yes is called inside the listener, so the buy path runs during the click and the asserts
		// after it can check the mall at once.
		Callback<string, CallBKWithData, object, CallBKWithData, object> onBuy = delegate(string text, CallBKWithData yes, object data, CallBKWithData no, object noData) { buy.Add(yes); yes(data); };
		Messenger<string, CallBKWithData, object, CallBKWithData, object>.AddListener("TIPBOX_SHOW_YRSNO_PARAM5", onBuy);
		Click(gift, "PresentBtn");
		Messenger<string, CallBKWithData, object, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM5", onBuy);
		Assert.Single(buy);
		Assert.True(UIMgr.IsUIShowing(UIFlag.ui_mall));
		// Taking the mall path sends no present request.
		Assert.Empty(Sent(GameMsgType.MSG_C2S_Selection_Present));

		// Nine hearts go into the bag, exactly what 9 roses need, so the next click reaches the
		// confirm box instead of the buy prompt.
		CItemBase hearts = CItemBase.CreateItem(ItemDataMgr.GetByID(CommonDef.SELECTION_BIXIN_ID));
		hearts.m_nCount = 9;
		CommonLogicData.MainPlayer.RoleItem.AddItem(hearts);
		CallBKNoData present = null;
		Callback<string, CallBKNoData, CallBKNoData> onPresent = delegate(string text, CallBKNoData yes, CallBKNoData no) { present = yes; };
		Messenger<string, CallBKNoData, CallBKNoData>.AddListener("TIPBOX_SHOW_YRSNO_PARAM3", onPresent);
		Click(gift, "PresentBtn");
		Messenger<string, CallBKNoData, CallBKNoData>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM3", onPresent);
		// The saved yes is called after the listener is removed; this is what sends the present.
		present();
		NetReadBuffer sent = Assert.Single(Sent(GameMsgType.MSG_C2S_Selection_Present));
		// Dina's id 32 comes first in the present request.
		Assert.Equal(32u, sent.GetUInt());
		Assert.Equal(1, sent.GetUShort());      // the rose
		Assert.Equal(1, sent.GetUShort());      // its second count, 9
		Assert.False(sent.GetBool());
		// Result byte 0 for 32 is expected to close the gift window.
		NetWriteBuffer given = TestServer.Frame(GameMsgType.MSG_S2C_Selection_PresentRes);
		given.PutByte(0);
		given.PutUInt(32);
		NetworkMgr.OnReceiveFrame(given.ToArray());
		Assert.False(UIMgr.IsUIShowing(UIFlag.ui_selectiongift));
	}

	[Fact]
	public void TheFriendsPageAsksForTheFriendsRankingAndAFriendCanBePraisedOrGivenAGift()
	{
		UIMgr.ShowUISync(UIFlag.ui_selection);
		TestUtil.Frames(1);
		SelectionInfo(new System.DateTime(2027, 3, 1), 0);
		Click(UIMgr.GetUIWnd(UIFlag.ui_selection), "FriendsBtn");
		TestUtil.Frames(1);
		// Friends ranking request: the type byte, then start 0 and count 8 as ints.
		NetReadBuffer ask = Assert.Single(Sent(GameMsgType.MSG_C2S_Selection_GetRankingData));
		Assert.Equal((byte)LoveDance.Client.Network.Selection.SelectionRankingType.eSelectionRankingType_FriendRank, ask.GetByte());
		Assert.Equal(0, ask.GetInt());
		Assert.Equal(8, ask.GetInt());

		NetWriteBuffer friends = TestServer.Frame(GameMsgType.MSG_S2C_Selection_GetRankingDataRes);
		friends.PutInt(0);
		friends.PutInt(2);
		friends.PutUShort(2);
		PutContestant(friends, 41, "Erin", 30, 1);
		PutContestant(friends, 42, "Fay", 9, 5);
		friends.PutUShort(0);
		NetworkMgr.OnReceiveFrame(friends.ToArray());
		TestUtil.Frames(2);
		// The rows are read from the ui_selectionfriends window that the friends button opened.
		List<SelectionFriendsItem> rows = new List<SelectionFriendsItem>(UIMgr.GetUIWnd(UIFlag.ui_selectionfriends).GetComponentsInChildren<SelectionFriendsItem>());
		Assert.Equal(2, rows.Count);
		Assert.Equal("Fay", Part<UILabel>(rows[1], "m_NameLabel").text);
		Assert.Equal("NO.5", Part<UILabel>(rows[1], "m_RankLabel").text);

		// Fay is the second row, so her praise goes out with id 42.
		Part<UIImageButton>(rows[1], "m_PraiseBtn").SendMessage("OnClick");
		NetReadBuffer praise = Assert.Single(Sent(GameMsgType.MSG_C2S_Selection_Praise));
		Assert.Equal(42u, praise.GetUInt());
		Assert.True(praise.GetBool());          // a friend's praise is the special one
		// The friend's present button opens the gift window on that friend.
		Part<UIImageButton>(rows[1], "m_PresentBtn").SendMessage("OnClick");
		Assert.Equal("Fay", Part<UILabel>(UIMgr.GetUIWnd(UIFlag.ui_selectiongift), "m_PlayerNameLabel").text);
	}

	[Fact]
	public void TheRankingsAskForTheWeeksPraiseRankingShowItAndTheRulesListTheTablesRewards()
	{
		UIMgr.ShowUISync(UIFlag.ui_selection);
		TestUtil.Frames(1);
		SelectionInfo(new System.DateTime(2027, 3, 1), 0);
		Click(UIMgr.GetUIWnd(UIFlag.ui_selection), "RankingBtn");
		TestUtil.Frames(1);
		UISelectionRankingDetailControl ranking = (UISelectionRankingDetailControl)UIMgr.GetUIWnd(UIFlag.ui_selectionranking);
		// Opening the ranking window asks for the current praise ranking; FindLast keeps the
		// newest request.
		NetReadBuffer ask = Sent(GameMsgType.MSG_C2S_Selection_GetRankingData).FindLast(delegate(NetReadBuffer b) { return true; });
		Assert.Equal((byte)LoveDance.Client.Network.Selection.SelectionRankingType.eSelectionRankingType_PraiseRank, ask.GetByte());

		NetWriteBuffer rows = TestServer.Frame(GameMsgType.MSG_S2C_Selection_GetRankingDataRes);
		rows.PutInt(0);
		rows.PutInt(1);
		rows.PutUShort(1);
		PutContestant(rows, 51, "Gil", 88, 1);
		// The trailing ushort 3 is the player's own rank, shown as "NO.3".
		rows.PutUShort(3);
		NetworkMgr.OnReceiveFrame(rows.ToArray());
		TestUtil.Frames(2);
		SelectionRankingItem top = ranking.GetComponentInChildren<SelectionRankingItem>();
		Assert.Equal("Gil", Part<UILabel>(top, "m_NameLabel").text);
		Assert.Equal("NO.3", Part<UILabel>(ranking, "m_MyRankingLabel").text);

		// Switching to the last week tab sends one new request with the last-week ranking type.
		Click(ranking, "LastWeekTab");
		ask = Assert.Single(Sent(GameMsgType.MSG_C2S_Selection_GetRankingData));
		Assert.Equal((byte)LoveDance.Client.Network.Selection.SelectionRankingType.eSelectionRankingType_LastPraiseRank, ask.GetByte());

		// The rules view lists reward rows, and the two ranks expected come from the shipped
		// table.
		Click(ranking, "RulesBtn");
		TestUtil.Frames(1);
		List<string> ranks = new List<string>();
		foreach (RankingRewardItem reward in ranking.GetComponentsInChildren<RankingRewardItem>())
		{
			ranks.Add(Part<UILabel>(reward, "m_LblRank").text);
		}
		Assert.Equal(new[] { "1", "2" }, ranks.ToArray());     // period 1's praise ranking rewards
	}

	[Fact]
	public void TheContestShopListsThePraiseGoodsAndAnExchangeTheGoldPaysForAsksTheServer()
	{
		UIMgr.ShowUISync(UIFlag.ui_selection);
		TestUtil.Frames(1);
		Click(UIMgr.GetUIWnd(UIFlag.ui_selection), "ShopBtn");
		TestUtil.Frames(3);
		SelectionMallCtrl shop = (SelectionMallCtrl)UIMgr.GetUIWnd(UIFlag.ui_selectionshop);
		SelectionMallItem goods = Assert.Single(new List<SelectionMallItem>(shop.GetComponentsInChildren<SelectionMallItem>()));
		Part<UICheckboxExtern>(goods, "m_CheckBox").SendMessage("OnClick");        // picked, its exchange button shows
		// m_GoBtnExchange is a GameObject, so the click goes to it directly and opens the exchange
		// detail.
		Part<GameObject>(goods, "m_GoBtnExchange").SendMessage("OnClick");
		ShopExchangeDetial detail = shop.GetComponentInChildren<ShopExchangeDetial>();
		Assert.True(detail.gameObject.activeSelf);

		// The table's goods cost 500 gold: a player without it is told so, and nothing is sent.
		List<string> oks = new List<string>();
		Callback<string, CallBKNoData> onOk = delegate(string text, CallBKNoData ok) { oks.Add(text); };
		// Yes is answered at once, so each exchange click passes its confirm box in the same call.
		Callback<string, CallBKNoData, CallBKNoData> onYes = delegate(string text, CallBKNoData yes, CallBKNoData no) { yes(); };
		Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", onOk);
		Messenger<string, CallBKNoData, CallBKNoData>.AddListener("TIPBOX_SHOW_YRSNO_PARAM3", onYes);
		// The finally removes both listeners even when an assert fails, so they cannot answer
		// boxes in later tests.
		try
		{
			// With less gold than the goods cost, the click only shows one OK tip.
			Part<UIImageButton>(detail, "m_BtnExchange").SendMessage("OnClick");
			Assert.Single(oks);
			Assert.Empty(Sent(GameMsgType.MSG_C2S_Selection_Exchange));

			// 600 covers the 500-gold goods, so this click sends the exchange carrying the ushort
			// 1.
			CommonLogicData.MainPlayer.RoleAttr.Money = 600;
			Part<UIImageButton>(detail, "m_BtnExchange").SendMessage("OnClick");
			Assert.Equal(1, Assert.Single(Sent(GameMsgType.MSG_C2S_Selection_Exchange)).GetUShort());
			NetWriteBuffer done = TestServer.Frame(GameMsgType.MSG_S2C_Selection_ExchangeRes);
			done.PutByte(0);
			// Result byte 0 hides the exchange detail.
			NetworkMgr.OnReceiveFrame(done.ToArray());
			Assert.False(detail.gameObject.activeSelf);
		}
		finally
		{
			Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", onOk);
			Messenger<string, CallBKNoData, CallBKNoData>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM3", onYes);
		}
	}

	static NetWriteBuffer VoteResult(uint roleId, uint votes, DiamondVoteError error)
	{
		// Vote reply layout: role id, its new vote count, then the error byte.
		NetWriteBuffer res = TestServer.Frame(GameMsgType.MSG_S2C_DiamondLeague_VoteForRes);
		res.PutUInt(roleId);
		res.PutUInt(votes);
		res.PutByte((byte)error);
		return res;
	}

	[Fact]
	public void InTheVoteAVotePaidForIsSentAndTheServersYesCountsItAndGivesTheVoteReward()
	{
		// The overview label's "Vote:" prefix shows this clock falls in the vote stage.
		Sync(new System.DateTime(2029, 3, 1), 0);
		UIMgr.ShowUISync(UIFlag.ui_diamondleague);
		TestUtil.Frames(2);
		UIDiamondLeagueWnd wnd = (UIDiamondLeagueWnd)UIMgr.GetUIWnd(UIFlag.ui_diamondleague);
		Assert.StartsWith("Vote:", Part<UILabel>(Part<DiamondLeagueStageMgr>(wnd, "m_StageMgr"), "m_OverviewLbl").text);
		NetWriteBuffer ranking = TestServer.Frame(GameMsgType.MSG_S2C_DiamondLeague_PersonRankingList);
		ranking.PutInt(0);
		ranking.PutInt(1);
		ranking.PutUShort(1);
		PutPerson(ranking, 21, "Ann", 1, false);
		ranking.PutUShort(0);
		NetworkMgr.OnReceiveFrame(ranking.ToArray());
		// No frame runs after the ranking arrives, so the row is expected to exist straight after
		// OnReceiveFrame.
		DiamondLeaguePersonItem ann = wnd.GetComponentInChildren<DiamondLeaguePersonItem>();
		GameObject vote = Part<GameObject>(ann, "m_VoteBtn");
		Assert.True(vote.activeSelf);

		// A vote costs 10 bound coins (the table's vote row): without them the player is told so.
		List<string> oks = new List<string>();
		Callback<string, CallBKNoData> onOk = delegate(string text, CallBKNoData ok) { oks.Add(text); };
		// Confirms are answered yes at once, so a click goes on to the coin check and the request.
		Callback<string, CallBKWithData, object, CallBKWithData, object> onYes = delegate(string text, CallBKWithData yes, object data, CallBKWithData no, object noData) { yes(data); };
		Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", onOk);
		Messenger<string, CallBKWithData, object, CallBKWithData, object>.AddListener("TIPBOX_SHOW_YRSNO_PARAM5", onYes);
		try
		{
			vote.SendMessage("OnClick");
			Assert.Equal(new[] { SystemTips.GetTipsContent("DiamondVoteError_Money") }, oks.ToArray());
			Assert.Empty(Sent(GameMsgType.MSG_C2S_DiamondLeague_VoteForReq));

			// 10 bound coins is exactly the vote's cost, so this click sends the vote for Ann
			// (21).
			CommonLogicData.MainPlayer.RoleAttr.PtBind = 10;
			vote.SendMessage("OnClick");
			Assert.Equal(21u, Assert.Single(Sent(GameMsgType.MSG_C2S_DiamondLeague_VoteForReq)).GetUInt());
			// Success with 8 votes takes Ann's count from 7 to 8, hides her vote button and shows
			// the vote reward.
			NetworkMgr.OnReceiveFrame(VoteResult(21, 8, DiamondVoteError.Success).ToArray());
			Assert.Equal("8", Part<UILabel>(ann, "m_VoteNum").text);
			Assert.False(vote.activeSelf);
			Assert.True(UIMgr.IsUIShowing(UIFlag.ui_reward));

			// A refusal shows the tip its error names.
			NetworkMgr.OnReceiveFrame(VoteResult(21, 8, DiamondVoteError.DiamondVoteError_Done).ToArray());
			Assert.Equal(SystemTips.GetTipsContent("DiamondVoteError_Done"), oks[oks.Count - 1]);
		}
		finally
		{
			Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", onOk);
			Messenger<string, CallBKWithData, object, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM5", onYes);
		}
	}

	[Fact]
	public void TheLeaguesStageAndScheduleFollowTheServersClockThroughTheSeasonTable()
	{
		Sync(new System.DateTime(2025, 6, 1), 0);       // before the season: the qualifiers are next
		// Before the season the stage is Empty while the schedule already points to the next
		// stage.
		Assert.Equal(MatchStage.Empty, DiamondLeagueData.TimeInfo.Stage);
		Assert.Equal(Schedule.Next, DiamondLeagueData.TimeInfo.Schedule);
		Sync(new System.DateTime(2029, 7, 1, 12, 0, 0), 0);     // the knockout's entry is open
		Assert.Equal(MatchStage.Knockout, DiamondLeagueData.TimeInfo.Stage);
		Assert.Equal(Schedule.Enterable, DiamondLeagueData.TimeInfo.Schedule);
		Sync(new System.DateTime(2029, 7, 2, 21, 0, 0), 3);     // its matches are being settled
		Assert.Equal(Schedule.Clearing, DiamondLeagueData.TimeInfo.Schedule);
		// The sync's count 3 is kept as the challenges left.
		Assert.Equal(3, DiamondLeagueData.Count);
		Sync(new System.DateTime(2031, 1, 1), 0);       // after the last season: nothing
		Assert.Equal(Schedule.None, DiamondLeagueData.TimeInfo.Schedule);
	}

	[Fact]
	public void TheRewardPanelListsThePeriodsPersonRewardTiersFromTheTable()
	{
		Sync(new System.DateTime(2026, 3, 1), 0);
		UIMgr.ShowUISync(UIFlag.ui_diamondleague);
		TestUtil.Frames(2);
		UIDiamondLeagueWnd wnd = (UIDiamondLeagueWnd)UIMgr.GetUIWnd(UIFlag.ui_diamondleague);
		// The reward panel starts hidden; RewardBtn shows it and CloseRewardBtn, under the panel
		// itself, hides it again.
		GameObject panel = Part<GameObject>(wnd, "m_RewardPanel");
		Assert.False(panel.activeSelf);
		Click(wnd, "RewardBtn");
		TestUtil.Frames(1);
		Assert.True(panel.activeSelf);
		// Only the person reward box is read, and its rows come from the period's person rewards
		// in the table.
		List<RowRewardItem> tiers = new List<RowRewardItem>(Part<DiamondLeagueRewardCheckbox>(wnd, "m_PersonRewardbox").GetComponentsInChildren<RowRewardItem>());
		Assert.Equal(2, tiers.Count);           // rank 1, then ranks 2 to 10
		Assert.Equal("1", Part<UILabel>(tiers[0], "m_LblRank").text);
		// GetComponent<Transform>() hands Click a Component, so the close button can be found
		// among the panel's children.
		Click(panel.GetComponent<Transform>(), "CloseRewardBtn");
		Assert.False(panel.activeSelf);
	}
}

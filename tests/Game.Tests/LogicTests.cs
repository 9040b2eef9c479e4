/*
 * Tests client game logic through its public entry points. Some tests call plain methods: item
 * classification, server time conversion, function switches, the messenger, the coroutine helper
 * and platform billing calls. The rest build server replies with NetWriteBuffer and push them
 * through NetworkMgr.OnReceiveFrame to logic registered on a NetMsgObserver. Each such test needs
 * CreateLogic, RegistNetMessage and Enable before the frame and Disable afterwards. Results land
 * in static stores such as ChildData, AdventureData, RoomData, NewGuideData and
 * CommonLogicData.MainPlayer, so tests undo switches, rooms and objects they leave behind.
 * TestUtil.Frames advances the engine loop so coroutines, builds and Destroy take effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Vehicle;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.SystemSetting;
using Billing;
using UnityEngine;
using Xunit;

public class LogicTests
{
	/// <summary>
	/// Only the three-byte type array is set, in the order class, subclass, detail, because every
	/// classification method below reads these bytes.
	/// </summary>
	static CItemInfo Item(byte itemClass, byte sub, byte detail)
	{
		CItemInfo info = new CItemInfo();
		info.m_anType = new byte[] { itemClass, sub, detail };
		return info;
	}

	[Fact]
	public void ItemsAreClassifiedByTheirThreeTypeBytes()
	{
		// For cloth, the detail byte is the wear position, so GetClothPos gives back the cap
		// value.
		CItemInfo cap = Item(CItemInfo.ITEM_CLASS_EQUIP, CItemInfo.EQUIP_CLOTH, (byte)ItemCloth_Type.ItemCloth_Type_Cap);
		Assert.True(cap.IsEquip() && cap.IsCloth());
		Assert.False(cap.IsVehicle() || cap.IsBadge() || cap.IsExpandable() || cap.IsOther());
		Assert.Equal(ItemCloth_Type.ItemCloth_Type_Cap, (ItemCloth_Type)cap.GetClothPos());

		CItemInfo vehicle = Item(CItemInfo.ITEM_CLASS_EQUIP, CItemInfo.EQUIP_VEHICLE, 0);
		Assert.True(vehicle.IsVehicle());
		// A vehicle built with detail byte 0 reports the ItemCloth_Type_Begin position.
		Assert.Equal(ItemCloth_Type.ItemCloth_Type_Begin, (ItemCloth_Type)vehicle.GetClothPos());

		CItemInfo food = Item(CItemInfo.ITEM_CLASS_CHILD, CItemInfo.CHILD_PROPS, CItemInfo.CHILD_PROPS_FOOD);
		Assert.True(food.IsChildProps() && food.IsChildFoodProps());
		Assert.False(food.IsExpandable() || food.IsChildPlayProps() || food.IsChildCloth() || food.IsOther());

		CItemInfo childHair = Item(CItemInfo.ITEM_CLASS_CHILD, CItemInfo.CHILD_CLOTH, (byte)ChildItemType.ItemType_Hair);
		Assert.Equal(ChildItemType.ItemType_Hair, (ChildItemType)childHair.GetChildType());
		// A class byte of 9 falls outside the equip, child and expandable classes used above, so
		// the item counts as other.
		Assert.True(Item(9, 0, 0).IsOther());
	}

	[Fact]
	public void ItemsMadeFromInfoAreEquipsOnlyForEquipmentAndExpireAtZero()
	{
		// A null info yields a null item rather than an exception.
		Assert.Null(CItemBase.CreateItem(null));
		CItemBase cap = CItemBase.CreateItem(Item(CItemInfo.ITEM_CLASS_EQUIP, CItemInfo.EQUIP_CLOTH, (byte)ItemCloth_Type.ItemCloth_Type_Cap));
		Assert.IsType<CEquipItem>(cap);
		Assert.Equal((byte)ItemCloth_Type.ItemCloth_Type_Cap, ((CEquipItem)cap).GetClothPos());

		// An expandable info gives a non-equip item whose Matune starts at Permanent. Setting
		// Matune to 0 makes IsValid false.
		CItemBase potion = CItemBase.CreateItem(Item(CItemInfo.ITEM_CLASS_EXPANDABLE, 1, 0));
		Assert.IsNotType<CEquipItem>(potion);
		Assert.True(potion.IsExpandable() && potion.IsValid());
		Assert.Equal((int)CItemBase.MATUNE.Permanent, potion.Matune);
		potion.Matune = 0;
		Assert.False(potion.IsValid());
	}

	[Fact]
	public void ServerTimesAreSecondsSince1970InUtcShownAsLocalTime()
	{
		// The conversions return local-kind times, so each result goes through ToUniversalTime to
		// keep the test independent of the machine's time zone.
		DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		Assert.Equal(epoch, CommonFunc.GetDateTimeByUnsignedInt32From1970(0).ToUniversalTime());
		Assert.Equal(DateTimeKind.Local, CommonFunc.GetDateTimeByUnsignedInt32From1970(0).Kind);
		Assert.Equal(new DateTime(2020, 2, 29, 12, 0, 0, DateTimeKind.Utc), CommonFunc.GetDateTimeByInt32From1970(1582977600).ToUniversalTime());

		// Past 2038 only the unsigned form goes on; the signed one reads the same bits as before 1970.
		uint late = 0x80000000;
		// 0x80000000 is 2^31 = 2147483648 seconds. Read unsigned, that is just past the signed
		// 32-bit range. Read as int, the same bits give -2147483648 seconds, before the epoch.
		// Int2UInt keeps the bits, and ConvertSecondToDateTime matches the unsigned reading.
		Assert.Equal(new DateTime(2038, 1, 19, 3, 14, 8, DateTimeKind.Utc), CommonFunc.GetDateTimeByUnsignedInt32From1970(late).ToUniversalTime());
		Assert.Equal(new DateTime(1901, 12, 13, 20, 45, 52, DateTimeKind.Utc), CommonFunc.GetDateTimeByInt32From1970(unchecked((int)late)).ToUniversalTime());
		Assert.Equal(late, CommonFunc.Int2UInt(unchecked((int)late)));
		Assert.Equal(CommonFunc.GetDateTimeByUnsignedInt32From1970(late), CommonFunc.ConvertSecondToDateTime(late));
	}

	[Fact]
	public void FunctionsStayClosedUntilTheirSwitchIsOpened()
	{
		// SysMgr is a shared singleton and Voice starts closed. The finally block closes it again
		// so other tests see the same starting state.
		SystemManager sys = SystemManager.SysMgr;
		Assert.False(sys.GetFunctionState(FunctionSwitch.Voice));

		// PlaySpeech's only visible effect here is the "startPlay" console line, so Console output
		// is captured and the old writer is put back in finally.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			PSpeechLogic.PlaySpeech("http://127.0.0.1/voice");
			Assert.DoesNotContain("startPlay", log.ToString());

			sys.SetFunctionState(FunctionSwitch.Voice, true);
			Assert.True(sys.GetFunctionState(FunctionSwitch.Voice));
			// Opening one switch leaves the others, such as Recharge, closed.
			Assert.False(sys.GetFunctionState(FunctionSwitch.Recharge));
			PSpeechLogic.PlaySpeech("http://127.0.0.1/voice");
			Assert.Contains("startPlay", log.ToString());
		}
		finally
		{
			Console.SetOut(console);
			sys.SetFunctionState(FunctionSwitch.Voice, false);
		}
	}

	[Fact]
	public void MessengerDeliversToListenersOfTheSameSignatureUntilRemoved()
	{
		// Records each delivery in order, so the final array checks both which listeners fired and
		// the sequence.
		List<string> got = new List<string>();
		Callback<int> onInt = delegate(int n) { got.Add("int " + n); };
		Callback onPlain = delegate() { got.Add("plain"); };
		Callback<uint, byte, string, bool, int> onFive = delegate(uint a, byte b, string c, bool d, int e) { got.Add("five " + a + b + c + d + e); };

		// The test-specific keys keep these listeners apart from any the game registers.
		Messenger<int>.AddListener("LogicTests_Int", onInt);
		Messenger.AddListener("LogicTests_Plain", onPlain);
		Messenger<uint, byte, string, bool, int>.AddListener("LogicTests_Five", onFive);

		Messenger<int>.Broadcast("LogicTests_Int", 7);
		Messenger.Broadcast("LogicTests_Plain");
		Messenger<uint, byte, string, bool, int>.Broadcast("LogicTests_Five", 1u, (byte)2, "3", true, 5);
		// A broadcast with the wrong signature on a used key, and one on a key nobody listens to,
		// reach no listener and do not throw when DONT_REQUIRE_LISTENER is given.
		Messenger<string>.Broadcast("LogicTests_Int", "wrong signature", MessengerMode.DONT_REQUIRE_LISTENER);
		Messenger.Broadcast("LogicTests_Nobody", MessengerMode.DONT_REQUIRE_LISTENER);
		// The five-argument entry is plain string concatenation: 1, 2, "3", True and 5 give
		// "123True5".
		Assert.Equal(new[] { "int 7", "plain", "five 123True5" }, got.ToArray());

		Messenger<int>.RemoveListener("LogicTests_Int", onInt);
		Messenger.RemoveListener("LogicTests_Plain", onPlain);
		Messenger<uint, byte, string, bool, int>.RemoveListener("LogicTests_Five", onFive);
		Messenger<int>.Broadcast("LogicTests_Int", 8);
		Messenger.Broadcast("LogicTests_Plain");
		// After the removals the two broadcasts add nothing, so the count stays at the three
		// earlier deliveries.
		Assert.Equal(3, got.Count);
	}

	/// <summary>
	/// Hosts the coroutines. Count records name plus index for three steps, yielding one frame
	/// between them.
	/// </summary>
	class Stepper : MonoBehaviour
	{
		public List<string> steps = new List<string>();

		public IEnumerator Count(string name)
		{
			for (int i = 0; i < 3; i++)
			{
				steps.Add(name + i);
				yield return null;
			}
		}
	}

	[Fact]
	public void CoroutineHelperRunsOneRoutineAtATimeOverFramesAndStops()
	{
		GameObject go = new GameObject("stepper");
		Stepper mono = go.AddComponent<Stepper>();
		CoroutineHelper<string> helper = new CoroutineHelper<string>(mono, mono.Count);

		// The second argument decides whether a running routine is replaced. "b" is passed false
		// while "a" runs, so it is dropped and only a0 to a2 appear.
		helper.StartCoroutine("a", true);
		Assert.True(helper.IsRunning);
		TestUtil.Frames(1);
		helper.StartCoroutine("b", false);
		TestUtil.Frames(5);
		Assert.False(helper.IsRunning);
		Assert.Equal(new[] { "a0", "a1", "a2" }, mono.steps.ToArray());

		mono.steps.Clear();
		// With true, "d" cuts "c" off after c1. The first step runs at once on start: c0 at the
		// call, c1 in the frame, then d0 to d2.
		helper.StartCoroutine("c", true);
		TestUtil.Frames(1);
		helper.StartCoroutine("d", true);
		TestUtil.Frames(5);
		Assert.Equal(new[] { "c0", "c1", "d0", "d1", "d2" }, mono.steps.ToArray());

		mono.steps.Clear();
		// With no flag, e0 runs at once and StopCoroutine halts the routine before any frame runs,
		// so only e0 is recorded.
		helper.StartCoroutine("e");
		helper.StopCoroutine();
		TestUtil.Frames(3);
		Assert.Equal(new[] { "e0" }, mono.steps.ToArray());
		Assert.False(helper.IsRunning);
		UnityEngine.Object.DestroyImmediate(go);
	}

	[Fact]
	public void PurchasesGoToTheBillingStandInWhichAnswersUnpaid()
	{
		List<string> paid = new List<string>();
		// The callback receives the platform method name, and only once a purchase is answered as
		// paid.
		PCommonLogic.RegisterMessageCallback(delegate(string method) { paid.Add(method); });
		// Requests is a shared log, so the count taken here lets the asserts look only at this
		// test's additions.
		int asked = BillingService.Requests.Count;

		PCommonLogic.CallPlatformMethod("Recharge", new string[] { "42" });
		// ShowAccountCenter adds no billing request. Recharge is logged as its name and argument
		// joined by a space.
		PCommonLogic.CallPlatformMethod("ShowAccountCenter", null);
		Assert.Equal(asked + 1, BillingService.Requests.Count);
		Assert.Equal("Recharge 42", BillingService.Requests[asked]);
		Assert.Empty(paid);

		// Switches the answer to paid for one call. The finally block restores unpaid so later
		// purchases stay unanswered.
		BillingService.AnswerForTest(PaymentAnswer.Paid);
		try
		{
			PCommonLogic.CallPlatformMethod("BuyGrowMonthCardOrderId", new string[] { "{}" });
			Assert.Equal(new[] { "BuyGrowMonthCardOrderId" }, paid.ToArray());
		}
		finally
		{
			BillingService.AnswerForTest(PaymentAnswer.Unpaid);
		}
	}

	// A child as the server writes it (ChildAttr.DoDecode), wearing one suit.
	static void PutChild(NetWriteBuffer body, uint id, string name, uint parentId, uint suitId)
	{
		// Field order must follow ChildAttr.DoDecode exactly. Any shift misreads every field after
		// it.
		body.PutUInt(id);
		body.PutString(name);
		body.PutByte((byte)Sex_Type.Male);
		// Fixed values for fields the tests do not check.
		body.PutUShort(3);
		body.PutUInt(120);
		body.PutByte(1);
		body.PutUInt(5);
		body.PutUInt(60);
		body.PutUInt(0);
		body.PutUInt(parentId);
		body.PutUInt(0);
		// A count of 1 followed by one slot type and item id. GetItemIDByType reads this pair
		// back.
		body.PutUShort(1);
		body.PutByte((byte)ChildItemType.ItemType_Suit);
		body.PutUInt(suitId);
	}

	[Fact]
	public void ChildLogicStoresTheChildrenOfTheHomeInfoReply()
	{
		NetMsgObserver observer = new NetMsgObserver();
		ChildLogic.CreateLogic(observer).RegistNetMessage();
		observer.Enable();
		NetWriteBuffer frame = new NetWriteBuffer();
		// A frame is the ushort message type followed by the body. Here the body is a child count
		// of 2 and two children.
		frame.PutUShort((ushort)GameMsgType.MSG_S2C_GetHomeInfoRes);
		frame.PutUShort(2);
		PutChild(frame, 7, "Dou", 501, 70001);
		// The second entry has id 0. The Single assert shows it is not stored.
		PutChild(frame, 0, "none", 501, 0);

		NetworkMgr.OnReceiveFrame(frame.ToArray());
		observer.Disable();

		// Assert.Single also returns the one element, so its fields can be checked.
		ChildAttr child = Assert.Single(ChildData.ChildAttrList);
		Assert.Equal("Dou", child.StrChildName);
		Assert.Equal(501u, child.ParentsID);
		Assert.Equal(70001u, child.GetItemIDByType(ChildItemType.ItemType_Suit));
		// A slot the child was not sent reads back as 0.
		Assert.Equal(0u, child.GetItemIDByType(ChildItemType.ItemType_Hair));
	}

	[Fact]
	public void AChildIsBuiltOnItsParentOverFramesAndLeavesWithIt()
	{
		// Building the child model needs the static data tables loaded.
		StaticData.LoadStaticData(StaticData.DataDir);
		BriefAttr brief = new BriefAttr();
		brief.m_nRoleID = 501;
		PlayerBase parent = PlayerManager.CreateLogic(brief);
		NetWriteBuffer body = new NetWriteBuffer();
		PutChild(body, 7, "Dou", 501, 70001);
		ChildAttr attr = new ChildAttr();
		// Decodes the same bytes the network path would, giving an attr without a server.
		attr.DoDecode(new NetReadBuffer(body.ToArray()));
		NewChild built = null;

		// The build finishes asynchronously through the callback, so ten frames pass before
		// checking.
		ChildManager.CreatChildByMsg(attr, parent, GameLayer.Player, ChildStageState.Normal, false, true, delegate(NewChild c) { built = c; });
		TestUtil.Frames(10);

		Assert.NotNull(built);
		Assert.Same(parent.transform, built.transform.parent);
		Assert.Equal("Dou", built.ChildAttrData.StrChildName);
		Assert.NotNull(built.ChildBones);
		// Destroying the parent takes the attached child with it. Unity's overloaded == reports
		// the destroyed child as null after a frame.
		UnityEngine.Object.Destroy(parent.gameObject);
		TestUtil.Frames(1);
		Assert.True(built == null);
	}

	[Fact]
	public void AdventureLogicTakesThePlayersLevelAndPointsFromTheReply()
	{
		NetMsgObserver observer = new NetMsgObserver();
		AdventureLogic.CreateLogic(observer).RegistNetMessage();
		observer.Enable();
		NetWriteBuffer frame = new NetWriteBuffer();
		frame.PutUShort((ushort)GameMsgType.MSG_S2C_Adventure_RequestPlayerInfoRes);
		// Four ints: the level (4) and bonus points (230), then a field left unchecked, then the
		// suit type (2).
		frame.PutInt(4);
		frame.PutInt(230);
		frame.PutInt(1);
		frame.PutInt(2);

		NetworkMgr.OnReceiveFrame(frame.ToArray());
		observer.Disable();

		Assert.Equal(4, AdventureData.m_PlayerInfo.Level);
		Assert.Equal(230, AdventureData.m_PlayerInfo.m_nBonusPoint);
		Assert.Equal((SuitType)2, AdventureData.m_PlayerInfo.m_nSuitType);
	}

	/// <summary>
	/// Builds a vehicle sync frame: sync type, role, owner and vehicle id. It ends with fixed
	/// trailing fields that name a dance room.
	/// </summary>
	static byte[] VehicleFrame(SyncVehicleInfoType type, uint roleId, uint ownerId, uint vehicleId)
	{
		NetWriteBuffer frame = new NetWriteBuffer();
		frame.PutUShort((ushort)GameMsgType.MSG_S2C_SYNC_HorseDataNew);
		frame.PutByte((byte)type);
		frame.PutUInt(roleId);
		frame.PutUInt(ownerId);
		frame.PutUInt(vehicleId);
		frame.PutInt(0);
		frame.PutUShort((ushort)RoomType.TYPE_DANCEROOM);
		frame.PutUInt(0);
		return frame.ToArray();
	}

	[Fact]
	public void VehicleLogicMountsARoomDancerOnItsVehicleAndTakesItOff()
	{
		NetMsgObserver observer = new NetMsgObserver();
		VehicleLogic.CreateLogic(observer).RegistNetMessage();
		observer.Enable();
		BriefAttr brief = new BriefAttr();
		brief.m_nRoleID = 601;
		PlayerBase player = PlayerManager.CreateLogic(brief);
		// The dancer is added both as room player info and as the room's player object, so the
		// logic can update the record and the PlayerBase.
		RoomPlayer dancer = new RoomPlayer();
		dancer.RoleID = 601;
		RoomData.AddPlayerInfo(dancer);
		RoomData.AddRoomPlayer(601, player);

		// Mount sets the vehicle id on the room record and the role attributes, and marks the role
		// as on a vehicle.
		NetworkMgr.OnReceiveFrame(VehicleFrame(SyncVehicleInfoType.SyncVehicleInfoType_Mount, 601, 601, 40001));
		Assert.Equal(40001u, dancer.m_nCurVehicleID);
		Assert.Equal(40001u, player.RoleAttr.VehicleID);
		Assert.True(VehicleData.CheckOnVehicle(601));

		// Unmount clears the room record's vehicle id and the on-vehicle mark.
		NetworkMgr.OnReceiveFrame(VehicleFrame(SyncVehicleInfoType.SyncVehicleInfoType_UnMount, 601, 601, 40001));
		observer.Disable();
		Assert.Equal(0u, dancer.m_nCurVehicleID);
		Assert.False(VehicleData.CheckOnVehicle(601));
		// Clears the shared room state so later tests start without this dancer.
		RoomData.DestroyRoom();
		UnityEngine.Object.Destroy(player.gameObject);
		TestUtil.Frames(1);
	}

	[Fact]
	public void TheGuideFollowsTheServerAndOnlyTheStepThePlayerIsAtIsFinished()
	{
		NetMsgObserver observer = new NetMsgObserver();
		NewGuideLogic.CreateLogic(observer).RegistNetMessage();
		observer.Enable();
		NetWriteBuffer unlock = new NetWriteBuffer();
		unlock.PutUShort((ushort)GameMsgType.MSG_S2C_AllUnlockFuncdata);
		// A count of 2, then pairs of function and flag. The asserts show GetUnlockState returns
		// the opposite of the flag sent: Puzzle sent false reads unlocked.
		unlock.PutUShort(2);
		unlock.PutUInt((uint)UnlockFuncType.Puzzle);
		unlock.PutBool(false);
		unlock.PutUInt((uint)UnlockFuncType.StarShow);
		unlock.PutBool(true);
		NetworkMgr.OnReceiveFrame(unlock.ToArray());
		NetWriteBuffer guide = new NetWriteBuffer();
		guide.PutUShort((ushort)GameMsgType.MSG_S2C_GuideStepRes);
		guide.PutBool(false);
		guide.PutByte((byte)NewGuideStep.Mishu);
		guide.PutUShort(0);
		NetworkMgr.OnReceiveFrame(guide.ToArray());
		observer.Disable();

		Assert.True(NewGuideData.GetUnlockState(UnlockFuncType.Puzzle));
		Assert.False(NewGuideData.GetUnlockState(UnlockFuncType.StarShow));
		Assert.Equal(NewGuideStep.Mishu, NewGuideData.m_NewGuideStep);
		NewGuideMgr mgr = new GameObject("guide").AddComponent<NewGuideMgr>();
		// Only the first call has an effect. It finishes step 1 of the current guide and moves
		// m_CurrentStep to 2, and the next two calls leave it there.
		mgr.FinishiGuide(NewGuideStep.Mishu, 1);
		mgr.FinishiGuide(NewGuideStep.Mishu, 1);        // done already
		mgr.FinishiGuide(NewGuideStep.TheGuideEnds, 2); // not the guide the player is in
		Assert.Equal(2, NewGuideData.m_CurrentStep);
		// Leaves the shared guide data marked complete once the test ends.
		NewGuideData.m_GuideStepComplete = true;
		UnityEngine.Object.Destroy(mgr.gameObject);
	}

	// The main player and the player logic receiving, as GameStart registers it before any window.
	static NetMsgObserver PlayerLogicReceiving()
	{
		// Resets the engine loop, UI and static data, then creates a main player. Player and
		// magic-array logic are registered on one observer, and the caller must Disable it.
		EngineLoop.Reset();
		UIMgr.DestoryAllUI();
		StaticData.LoadStaticData(StaticData.DataDir);
		CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, null, null, true);
		NetMsgObserver observer = new NetMsgObserver();
		LoveDance.Client.Logic.Role.PlayerLogic.CreateLogic(observer).RegistNetMessage();
		LoveDance.Client.Logic.MagicArray.MagicArrayLogic.CreateLogic(observer).RegistNetMessage();
		observer.Enable();
		return observer;
	}

	/// <summary>
	/// Sends a one-field refresh, as a ushort when isShort is set (the level) or a uint otherwise.
	/// Two frames pass so UI listeners can update.
	/// </summary>
	static void Refresh(GameMsgType type, uint value, bool isShort)
	{
		NetWriteBuffer frame = new NetWriteBuffer();
		frame.PutUShort((ushort)type);
		if (isShort)
		{
			frame.PutUShort((ushort)value);
		}
		else
		{
			frame.PutUInt(value);
		}
		NetworkMgr.OnReceiveFrame(frame.ToArray());
		TestUtil.Frames(2);
	}

	[Fact]
	public void TheServersMoneyRefreshesSetTheMainPlayersMoneyAndTheMagicArrayShowsTheNewMB()
	{
		NetMsgObserver observer = PlayerLogicReceiving();
		NetWriteBuffer config = new NetWriteBuffer();
		// A magic-array config whose price currency is MB. Only that currency matters to the label
		// asserts.
		config.PutUShort((ushort)GameMsgType.MSG_S2C_SyncMagicArrayConfig);
		config.PutBool(true);
		config.PutUInt(30003);
		config.PutUShort(1);
		config.PutUShort(1);
		config.PutString("Starry array");
		config.PutString("Call for a dress");
		config.PutByte((byte)Money_Type.MB);
		config.PutInt(10);
		config.PutInt(90);
		config.PutFloat(1f);
		config.PutInt(60);
		config.PutInt(3600);
		config.PutByte(1);
		config.PutInt(5);
		config.PutUShort(0);
		config.PutUShort(0);
		// Two model entries of flag, uint and ushort each, with only the first flagged true.
		for (int model = 0; model < 2; model++)
		{
			config.PutBool(model == 0);
			config.PutUInt(0);
			config.PutUShort(0);
		}
		config.PutUInt(0);
		NetworkMgr.OnReceiveFrame(config.ToArray());
		UIMgr.ShowUISync(UIFlag.ui_magicarray);
		TestUtil.Frames(3);
		// TestUtil.Get reads a private field by name, reaching the window's controls without a
		// public accessor.
		MagicArray_MainUIControl main = TestUtil.Get<MagicArray_MainUIControl>(UIMgr.GetUIWnd(UIFlag.ui_magicarray), "m_MainUICtrl");
		Assert.Equal("0", TestUtil.Get<UILabel>(main, "m_labelOwnCurrency").text);

		Refresh(GameMsgType.MSG_S2C_RefreshPt, 250, false);
		// The MB label follows the Pt refresh: it reads 0 before and 250 after.
		Assert.Equal("250", TestUtil.Get<UILabel>(main, "m_labelOwnCurrency").text);
		// The other refreshes each set their own attribute, checked on the main player's RoleAttr
		// below.
		Refresh(GameMsgType.MSG_S2C_RefreshMoney, 7000, false);
		Refresh(GameMsgType.MSG_S2C_RefreshPtBind, 30, false);
		Refresh(GameMsgType.MSG_S2C_RefreshExp, 120, false);
		observer.Disable();
		LoveDance.Client.Logic.Role.PlayerAttr attr = CommonLogicData.MainPlayer.RoleAttr;
		Assert.Equal(250u, attr.Pt);
		Assert.Equal(7000u, attr.Money);
		Assert.Equal(30u, attr.PtBind);
		Assert.Equal(120u, attr.Exp);
		UIMgr.DestoryAllUI();
	}

	[Fact]
	public void TheServersLevelOpensTheAmusementBuildingOnlyFromLevel20()
	{
		NetMsgObserver observer = PlayerLogicReceiving();
		GameObject start = new GameObject("start");
		// The object is inactive, so GameStart is attached as UnityLogic without Unity running its
		// Awake.
		start.SetActive(false);
		CommonLogicData.UnityLogic = start.AddComponent<GameStart>();
		IEnumerator itor = SceneSwitchMgr.SwitchToScence(new WorldSceneSwitch(UIFlag.ui_world, null));
		// Steps the scene switch by hand, running one engine frame per step until the world scene
		// exists.
		while (itor.MoveNext())
		{
			EngineLoop.RunFrame();
		}
		GameObject scene = CSceneBehaviour.Current.gameObject;

		// At level 19 the click opens nothing, and at level 20 the amusement hall opens.
		Refresh(GameMsgType.MSG_S2C_RefreshLevel, 19, true);
		scene.SendMessage("OnAmusementClick");
		TestUtil.Frames(5);
		Assert.False(UIMgr.IsUIShowing(UIFlag.ui_amusementhall));
		Refresh(GameMsgType.MSG_S2C_RefreshLevel, 20, true);
		scene.SendMessage("OnAmusementClick");
		TestUtil.Frames(5);
		observer.Disable();
		Assert.True(UIMgr.IsUIShowing(UIFlag.ui_amusementhall));
		UIMgr.DestoryAllUI();
		UnityEngine.Object.Destroy(scene);
		TestUtil.Frames(1);
	}

	[Fact]
	public void TheServersItemRefreshTakesTheSlotOfTheSameColumnAndIndexAndCountZeroEmptiesIt()
	{
		NetMsgObserver observer = PlayerLogicReceiving();
		NetWriteBuffer frame = new NetWriteBuffer();
		frame.PutUShort((ushort)GameMsgType.MSG_S2C_RefreshItem);
		frame.PutUShort(2);
		// Two expandable slots, index 1 with three of one item and index 2 with one of another.
		PutItem(frame, 1, 30002, 3);
		PutItem(frame, 2, 30003, 1);
		NetworkMgr.OnReceiveFrame(frame.ToArray());
		LoveDance.Client.Logic.Role.PlayerItem items = CommonLogicData.MainPlayer.RoleItem;
		Assert.Equal(3u, items.GetAllItemTotalCount(30002));
		Assert.Equal(1u, items.GetAllItemTotalCount(30003));

		frame = new NetWriteBuffer();
		frame.PutUShort((ushort)GameMsgType.MSG_S2C_RefreshItem);
		frame.PutUShort(2);
		// The same column and index replace the slot, so the total becomes 5 and not 8. A count of
		// 0 empties slot 2, leaving one item in the column.
		PutItem(frame, 1, 30002, 5);
		PutItem(frame, 2, 30003, 0);
		NetworkMgr.OnReceiveFrame(frame.ToArray());
		observer.Disable();
		Assert.Equal(5u, items.GetAllItemTotalCount(30002));
		Assert.Null(items.GetItemByType(30003));
		Assert.Single(items.GetItemList(Item_Column.ItemBagColumn_Expandable));
	}

	static void PutItem(NetWriteBuffer f, ushort index, uint itemType, ushort count)
	{
		f.PutByte((byte)Item_Column.ItemBagColumn_Expandable);
		f.PutUShort(index);
		f.PutUInt(itemType);
		f.PutUShort(count);
		f.PutInt(-1);
		f.PutBool(false);
		f.PutUInt(0);
	}
}

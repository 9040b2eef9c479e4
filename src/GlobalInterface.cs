/*
 * Interfaces that let UI panels, scene objects and minigames call back into each other through
 * these contracts. Most are small callbacks; IUnityLogic is the broad one, covering role and child
 * creation, UI show and hide, scene loading and platform calls. Members returning IEnumerator are
 * shaped to run as Unity coroutines, so callers step them, for example through StartCoroutine, and
 * an iterator body only runs as it is stepped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IChatVoiceHander
{
    /// <summary>
    /// AutoStop is read-only here, so whether playback ends by itself is decided by the
    /// implementer, not set by callers.
    /// </summary>
    bool AutoStop { get; }
    string VoiceUrl { get; }
    void StartPlayVoice();
    void StopPlayVoice();
}

public interface IChildUpData
{
    uint ChildID { get; }
    ushort ChildLevel { get; }
}

public interface IClothEffectPickItemListener
{
    uint ChooseItem { get; }
    EClothEffectPickType PickType { get; }
    LoveDance.Client.Logic.Cloth.ClothEffectFilter Filter { get; }
    void OnChooseItem(uint itemType);
    GameObject PickItemPrefab { get; }
}

public interface IClothEffectSeed
{
    /// <summary>
    /// The cloth getters narrow step by step: all cloth, then by ItemCloth_Type, then by type and
    /// name.
    /// </summary>
    List<LoveDance.Client.Network.Item.CItemBase> GetClothList();
    List<LoveDance.Client.Network.Item.CItemBase> GetClothListByType(LoveDance.Client.Common.ItemCloth_Type type);
    List<LoveDance.Client.Network.Item.CItemBase> GetClothListBySearchName(LoveDance.Client.Common.ItemCloth_Type type, string name);
    List<LoveDance.Client.Network.Item.CItemBase> GetSealList();
    bool CheckItem(LoveDance.Client.Network.Item.CItemBase itemBase);
}

public interface ICoupleClothDataAdapter
{
    /// <summary>
    /// Lookups and updates are keyed by uint player id; SetCoupleInfo takes a player, couple, small
    /// and group id together, and ClearCoupleInfo needs only the first two.
    /// </summary>
    PlayerBase GetPlayerById(uint id);
    LoveDance.Client.Common.SimpleCoupleData GetCoupleInfo(uint id);
    List<uint> GetSceneMemberIDList();
    List<LoveDance.Client.Network.Amusement.AmusementActionParam> GetActionParam();
    void SetCoupleInfo(uint playerID, uint coupleID, uint smallID, uint groupID);
    void ClearCoupleInfo(uint playerID, uint coupleID);
}

public interface IDragMoveComponentHandler
{
    bool IsMoving { get; }
    void ToNext();
    void ToPrevious();
}

public interface IFSMMsgHandle
{
    /// <summary>
    /// Messages arrive as plain strings, so sender and handler must agree on the exact text.
    /// </summary>
    void OnFSMMSG(string msg);
}

public interface IHandbookUI_LibraryHandler
{
    void OnClickItem(LoveDance.Client.Data.Handbook.CHandbookInfo handbookInfo);
    void OnDragItem();
}

public interface IItemBagFilterHandler
{
    void OnClickFilter(LoveDance.Client.Common.ItemBagFilter filter);
}

public interface IMailContentBtn
{
    string Title { get; }
    string Content { get; }
    /// <summary>
    /// Init receives both the content and its tag text, while Title and Content are only getters
    /// here.
    /// </summary>
    void Init(string content, string tagContent);
    void OnClick();
}

public interface IMailContentBtnFactory
{
    /// <summary>
    /// Tag and BtnType are read-only and describe the factory; CreateMailContentBtn hands back the
    /// IMailContentBtn contract above.
    /// </summary>
    string Tag { get; }
    MailContentBtnType BtnType { get; }
    IMailContentBtn CreateMailContentBtn();
}

public interface IMarryInteractHandler
{
    bool IsBusy();
    /// <summary>
    /// AddPlayer takes a role id together with an action id.
    /// </summary>
    void AddPlayer(uint roleID, uint actionID);
}

public interface IOnMallUICategoryHandle
{
    void OnMallUICategoryChange(LoveDance.Client.Common.MallUICategory type);
}

public interface IOnSortHandle<T>
{
    /// <summary>
    /// The type parameter lets each implementer choose what OnSort receives.
    /// </summary>
    void OnSort(T t);
}

public interface IPreviewControl
{
    void OnClickPreview(LoveDance.Client.Data.Item.CItemInfo info);
    Transform RadioButtonRoot();
}

public interface IPushFunctionInfo
{
    string StrName { get; }
    string StrSynopsis { get; }
    LoveDance.Client.Data.MiShu.JumpType JumpTargetType { get; }
    string StrIconName { get; }
    byte IconType { get; }
    bool IsRecommend { get; }
    /// <summary>
    /// Everything but the reward is a read-only property; GetCompleteReward takes the player's sex
    /// type, so the reward may differ by sex.
    /// </summary>
    LoveDance.Client.Common.IRewardBase GetCompleteReward(LoveDance.Client.Common.Sex_Type sexType);
}

public interface ISceneEventHandle
{
    void OnHandleEvent(LoveDance.Client.Network.Amusement.AmusementEventParam param);
}

/// <summary>
/// ISceneEventInit and ISceneTransport both extend ISceneEventHandle, so any implementer must also
/// supply OnHandleEvent.
/// </summary>
public interface ISceneEventInit : ISceneEventHandle
{
    void Init(LoveDance.Client.Common.AmusementEvent eventType);
}

public interface ISceneItemOperation
{
    void DoOperation(LoveDance.Client.Logic.Amusement.SceneBehaviourParam param);
    /// <summary>
    /// DoOperation and OnStopOperation take the same SceneBehaviourParam type, one to start an
    /// operation and one when it stops.
    /// </summary>
    void OnStopOperation(LoveDance.Client.Logic.Amusement.SceneBehaviourParam param);
}

public interface ISceneTransport : ISceneEventHandle
{
    Transform GetCurrentDockTran();
}

public interface IShareContent
{
    string GetContent();
    bool CanShare();
}

public interface IShowRewardControl
{
    void SetCurParam(LoveDance.Client.Logic.Reward.RewardWithVipWndParam param);
}

public interface ISingleActionHandler
{
    void OnPoseSingleAction(LoveDance.Client.Data.Pose.PoseInfo info);
}

public interface IStarShowGreetHandle
{
    /// <summary>
    /// OnGreet takes the text with a screen-space Vector3; OnHideGreet takes nothing.
    /// </summary>
    void OnGreet(string str, Vector3 screenPos);
    void OnHideGreet();
}

public interface ITabCtrlBase
{
    void OnSelectItem(int id);
}

public interface ITaiguBeatResult
{
    /// <summary>
    /// OnBeatResult pairs a BeatResultRank with the TaiguBallType it applies to.
    /// </summary>
    void OnBeatResult(LoveDance.Client.Common.BeatResultRank rank, TaiguBallType ballType);
}

public interface IUIItemRefresh
{
    void RefreshItem();
}

public interface IUISearchHandler
{
    LoveDance.Client.Common.ESerchUIUseAddress SerchUIUseAddress { get; }
    void OnSearchName(string itemName);
    /// <summary>
    /// OnSearchAttribute pairs a filter with a byte attribute, and GetFilterList supplies the
    /// filters on offer.
    /// </summary>
    void OnSearchAttribute(LoveDance.Client.Common.EItemSearchFilter filter, byte nAttr);
    List<LoveDance.Client.Common.EItemSearchFilter> GetFilterList();
}

public interface IUnityLogic
{
    /// <summary>
    /// The three CreateRoleLogic overloads add dontDestroyOnLoad and then a target GameObject to
    /// the same brief attributes and item and gene buffers.
    /// </summary>
    PlayerBase CreateRoleLogic(LoveDance.Client.Common.BriefAttr briefAttr, bool bVisible, LoveDance.Client.Network.NetReadBuffer itemBuf, LoveDance.Client.Network.NetReadBuffer geneBuf);
    PlayerBase CreateRoleLogic(LoveDance.Client.Common.BriefAttr briefAttr, bool bVisible, LoveDance.Client.Network.NetReadBuffer itemBuf, LoveDance.Client.Network.NetReadBuffer geneBuf, bool dontDestroyOnLoad);
    PlayerBase CreateRoleLogic(GameObject targetObject, LoveDance.Client.Common.BriefAttr briefAttr, bool bVisible, LoveDance.Client.Network.NetReadBuffer itemBuf, LoveDance.Client.Network.NetReadBuffer geneBuf, bool dontDestroyOnLoad);
    PlayerBase CopyLogic(PlayerBase srcPlayer, GameObject targetGO);
    List<LoveDance.Client.Common.UIFlag> GetShowUIIDList();
    void CreatNewChild(PlayerBase newPlayer);
    void CreatChildByMsg(LoveDance.Client.Network.Child.ChildAttr getChildInfo, PlayerBase curPlayer, LoveDance.Client.Common.GameLayer layerType, LoveDance.Client.Common.ChildStageState state, bool creatTitle, bool isLeft);
    /// <summary>
    /// This overload adds an onCreateFinish callback that receives a NewChild.
    /// </summary>
    void CreatChildByMsg(LoveDance.Client.Network.Child.ChildAttr getChildInfo, PlayerBase curPlayer, LoveDance.Client.Common.GameLayer layerType, LoveDance.Client.Common.ChildStageState state, bool creatTitle, bool isLeft, LoveDance.Client.Common.Callback<NewChild> onCreateFinish);
    void RemoveChild(PlayerBase curPlayer);
    void DisableChild(NewPlayer curPlayer, bool isShow);
    List<NewPlayer> GetNewPlayByID(uint roleID);
    void ChangeOutChild(LoveDance.Client.Network.Child.ChildAttr refreshAttr);
    void RefreshChildCloth(LoveDance.Client.Network.Child.ChildAttr refreshAttr);
    void ChangeChildStyleType(PlayerBase curPlayer, LoveDance.Client.Common.ChildStateType styleType);
    void RemoveChildByDivorced(uint roleID);
    /// <summary>
    /// Several UI calls come in both forms: ShowUISync with ShowUIAsync, and DestoryAllUI with
    /// DestoryAllUIAsync, the latter returning IEnumerator.
    /// </summary>
    IEnumerator BackToWorld(LoveDance.Client.Common.UIFlag flag, LoveDance.Client.Common.BackToWorldData data);
    bool JudgeInStage();
    void ShowUISync(LoveDance.Client.Common.UIFlag showID, object exData);
    /// <summary>
    /// The ShowUISync overloads add a UI to hide, then a previous UI flag placed before exData.
    /// </summary>
    void ShowUISync(LoveDance.Client.Common.UIFlag showID, object exData, LoveDance.Client.Common.UIFlag hideID);
    void ShowUISync(LoveDance.Client.Common.UIFlag showID, LoveDance.Client.Common.UIFlag preID, object exData, LoveDance.Client.Common.UIFlag hideID);
    IEnumerator ShowUIAsync(LoveDance.Client.Common.UIFlag showID, object exData);
    void HideUI(LoveDance.Client.Common.UIFlag hideID);
    IEnumerator DestoryAllUIAsync();
    IEnumerator LoadMatch(byte[] stageInfo);
    void DestoryAllUI();
    bool IsInShowUI(LoveDance.Client.Common.UIFlag uiFlag);
    void ShowToast(string toast);
    void OnSwitchLineCallback();
    void IOSSavePhotos(string path, string filename);
    void MobclickAgentEvent(string eventName);
    void AddAnimationEvent(string clipName, Animation ani, GameObject bindGo, GameObject target, string funcName);
    void AddUICamera(GameObject go);
    IEnumerator ShowSwitching(bool isShowProgress, int nPercentCount);
    void HideSwitching();
    LoveDance.Client.Logic.IScenceType AddCompent(LoveDance.Client.Logic.ScenceType type);
    void SetMainUI(LoveDance.Client.Common.UIFlag flag);
    bool IsUIShowing(LoveDance.Client.Common.UIFlag flag);
    Vector2 GetLastTouchPosition();
    bool IsUICaching(LoveDance.Client.Common.UIFlag flag);
    IEnumerator DownLoadMatch();
    IEnumerator PrepareUIAsync(LoveDance.Client.Common.UIFlag showID);
    IEnumerator SwitchUIAsync(LoveDance.Client.Common.UIFlag showID, object exData);
    IEnumerator RevertMainPlayer(LoveDance.Client.Common.UIFlag uiFlag);
}

public interface IUpdatePageHandler
{
    /// <summary>
    /// OnUpdatePage gets the current page and total page count as ints.
    /// </summary>
    void OnUpdatePage(int curPage, int totalPage);
}

public interface IWelfare
{
    void OnClickBtn();
    bool IsOpening();
    string GetSpritName();
    bool GetState();
}

public interface MusicRewardHandle
{
    void OnSelectOption(LoveDance.Client.Common.SongMode mode);
    void SendOptionEvent();
    Transform Transform { get; }
    LoveDance.Client.Common.SongMode CurSongMode { get; }
}

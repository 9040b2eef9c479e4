/*
 * Tracks every live player object and the companion child model attached to it, all through static
 * state shared by the whole client. Player objects register on creation and unregister on
 * destruction. A request either asks the server for child data with GetChildByParentID, or, when
 * the data is already at hand, starts a coroutine on the shared main coroutine host. That
 * coroutine builds the child, parents it under the player and sets its layer, style and position.
 * Each player has at most one entry in the child dictionary and at most one stored creation
 * coroutine. Later updates such as swapping, clothing, divorce and titles find players by role ID
 * and act on their children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Network.SystemSetting;

public class ChildManager
{
    #region Para
    /// <summary>
    /// 伴侶系統創建伴侶的字典
    /// </summary>
    private static Dictionary<PlayerBase, NewChild> m_ChildDic = new Dictionary<PlayerBase, NewChild>();

    /// <summary>
    /// 全局角色列表
    /// </summary>
    private static List<NewPlayer> m_PlayerList = new List<NewPlayer>();

    /// <summary>
    /// 角色創建伴侶的協程
    /// </summary>
    private static Dictionary<NewPlayer, IEnumerator> m_CoroutineDic = new Dictionary<NewPlayer, IEnumerator>();
    #endregion

    /// <summary>
    /// 通過玩家ID獲得玩家列表
    /// </summary>
    /// <param name="playID"></param>
    /// <returns></returns>
    public static List<NewPlayer> GetNewPlayByID(uint playID)
    {
        // Several registered objects may carry the same role ID. With two entries both holding
        // RoleID 5, a call with 5 returns both. Players without RoleAttr are skipped, and no match
        // gives an empty list, never null.
        List<NewPlayer> list = new List<NewPlayer>();
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            if (m_PlayerList[i].RoleAttr != null && playID == m_PlayerList[i].RoleAttr.RoleID)
            {
                list.Add(m_PlayerList[i]);
            }
        }
        return list;
    }
    /// <summary>
    /// 通過父親獲得NewChild
    /// </summary>
    /// <param name="newPlayer"></param>
    /// <returns></returns>
    public static NewChild GetChildByParent(PlayerBase newPlayer)
    {
        // Returns null both when the player has no entry and when the entry stores null.
        NewChild returnChild = null;
        if (m_ChildDic.ContainsKey(newPlayer))
        {
            returnChild = m_ChildDic[newPlayer];
        }
        return returnChild;
    }
    /// <summary>
    /// 通過孩子數據創建孩子資源
    /// </summary>
    /// <param name="getChildInfo"></param>
    /// <param name="curPlayer"></param>
    /// <param name="layerType"></param>
    /// <param name="state"></param>
    /// <param name="creatTitle"></param>
    /// <param name="isLeft"></param>
    public static void CreatChildByMsg(ChildAttr getChildInfo, PlayerBase curPlayer, GameLayer layerType
        , ChildStageState state,bool creatTitle, bool isLeft)
    {
        // Forwards with no completion callback.
        CreatChildByMsg(getChildInfo, curPlayer, layerType, state, creatTitle, isLeft, null);
    }
    public static void CreatChildByMsg(ChildAttr getChildInfo, PlayerBase curPlayer, GameLayer layerType
        , ChildStageState state,bool creatTitle, bool isLeft, Callback<NewChild> onCreateFinish)
    {
        //默認所有全局角色字典中都會存在該玩家  防止播放動畫過程中角色被刪除   這裡沒有任何邏輯處理 只取消本次創建任務
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            // Matches by reference against the registered list. An unregistered player falls
            // through and nothing is created.
            if (curPlayer == m_PlayerList[i])
            {
                // A player that already has a child mapped is left alone, so repeated calls do not
                // stack children.
                if (!m_ChildDic.ContainsKey(m_PlayerList[i]))
                {
                    // The iterator is lazy: none of CreatNewChildModel's body runs until
                    // StartCoroutine drives it below.
                    IEnumerator itor = CreatNewChildModel(getChildInfo, m_PlayerList[i], layerType, state,creatTitle, isLeft, onCreateFinish);
                    // This stored iterator is the one StopChildCreat cancels. An earlier entry for
                    // the same player is replaced, not stopped, here.
                    if (!m_CoroutineDic.ContainsKey(m_PlayerList[i]))
                    {
                        m_CoroutineDic.Add(m_PlayerList[i], itor);
                    }
                    else
                    {
                        m_CoroutineDic[m_PlayerList[i]] = itor;
                    }
                    MainCoroutine.mainCoroutine.StartCoroutine(itor);
                }
                break;
            }
        }
    }
    /// <summary>
    /// 在NewPlayer腳本Awake时將對象添加到List
    /// </summary>
    /// <param name="newPlayer"></param>
    public static void AddPlayerToManager(NewPlayer newPlayer)
    {
        if (newPlayer == null)
        {
            return;
        }
        // There is no duplicate check, so adding the same player twice leaves two entries, and
        // List.Remove takes out only the first.
        m_PlayerList.Add(newPlayer);
    }
    /// <summary>
    /// 在NewPlayer腳本Ondestroy時將對象從List中刪除
    /// </summary>
    /// <param name="newPlayer"></param>
    public static void RemovePlayerFromManager(NewPlayer newPlayer)
    {
        if (newPlayer == null)
        {
            return;
        }
        // Cancels the pending build first, so the coroutine cannot go on to bind a new child to a
        // player being torn down.
        StopChildCreat(newPlayer);
        m_PlayerList.Remove(newPlayer);
        if (m_ChildDic.ContainsKey(newPlayer))
        {
            NewChild curChild = m_ChildDic[newPlayer];
            // The entry is removed before DestroyChildObj runs, so the child is no longer mapped
            // during its teardown.
            m_ChildDic.Remove(newPlayer);
            if (curChild != null)
            {
                curChild.DestroyChildObj();
            }
        }
    }
    /// <summary>
    /// 新加孩子時把孩子綁定到對應父親上
    /// </summary>
    /// <param name="newChild"></param>
    /// <param name="curPlayer"></param>
    public static void AddChildToManager(NewChild newChild, NewPlayer curPlayer)
    {
        // A null player is ignored, so the child is neither mapped nor bound.
        if (curPlayer != null)
        {
            // Overwrites an existing mapping instead of calling Add, which would throw on a
            // duplicate key.
            if (m_ChildDic.ContainsKey(curPlayer))
            {
                m_ChildDic[curPlayer] = newChild;
            }
            else
            {
                m_ChildDic.Add(curPlayer, newChild);
            }
            // BringChild is expected to be empty here. An occupied slot is only logged and then
            // overwritten.
            if (curPlayer.BringChild != null)
            {
                Debug.LogError("ChildManager.AddChildToManager newChild already contain child:" + curPlayer.BringChild, curPlayer.BringChild);
            }
            curPlayer.BringChild = newChild;
        }
    }
    /// <summary>
    /// 移除孩子時把玩家綁定的孩子去除
    /// </summary>
    /// <param name="newChild"></param>
    public static void RemoveChildFromManager(NewChild newChild)
    {
        NewPlayer newPlayer = null;
        // Reverse lookup by value in a linear scan. Only the first key holding this child is
        // cleared.
        foreach (NewPlayer player in m_ChildDic.Keys)
        {
            if (newChild == m_ChildDic[player])
            {
                newPlayer = player;
                break;
            }
        }
        if (newPlayer != null)
        {
            newPlayer.BringChild = null;
            if (m_ChildDic.ContainsKey(newPlayer))
            {
                m_ChildDic.Remove(newPlayer);
            }
        }
    }
    /// <summary>
    /// 請求服務器數據創建伴侶
    /// </summary>
    /// <param name="newPlayer"></param>
    public static void CreatNewChild(PlayerBase newPlayer)
    {
        // Does nothing while the child feature switch is off.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Child) == false)
        {
            return;
        }
        if (newPlayer != null && newPlayer.RoleAttr != null)
        {
            // Only sends the request with the player's role ID. No child is built in this method.
            MsgSender.SendMsg<GameMsg_C2S_GetChildByParentID>((msg) =>
            {
                if (msg != null)
                {
                    msg.m_PlayerID = newPlayer.RoleAttr.RoleID;
                }
            });
        }
    }
    /// <summary>
    /// 創建角色攜帶的伴侶
    /// </summary>
    /// <param name="curPlayer"></param>
    public static void CreatMainPlayChild(PlayerBase curPlayer, GameLayer layerType)
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Child) == false)
        {
            return;
        }
        if (curPlayer != null && curPlayer.RoleAttr != null)
        {
            uint curPlayID = curPlayer.RoleAttr.RoleID;
            // With cached data for the role ID, the child is built at once at stage A, with no
            // title and with the right-side position event (isLeft false).
            ChildAttr getChildAttr = ChildData.GetAttrByBringOutID(curPlayID);
            //返回孩子數據創建NewChild   防止更換髪型時重新拉取數據
            if (getChildAttr != null)
            {
                CreatChildByMsg(getChildAttr, curPlayer, layerType, ChildStageState.A, false, false);
            }
            else
            {
                // Same request as CreatNewChild. The role ID is read into a local before the
                // lambda runs.
                MsgSender.SendMsg<GameMsg_C2S_GetChildByParentID>((msg) =>
                {
                    if (msg != null)
                    {
                        msg.m_PlayerID = curPlayID;
                    }
                });
            }
        }
    }
    /// <summary>
    /// 創建NewChild資源
    /// </summary>
    /// <param name="currentAttr"></param>
    /// <param name="curPlayer"></param>
    /// <param name="layerType"></param>
    /// <param name="state"></param>
    private static IEnumerator CreatNewChildModel(ChildAttr currentAttr, NewPlayer curPlayer, GameLayer layerType
        , ChildStageState state, bool creatTitle, bool isLeft, Callback<NewChild> onFinish)
    {
        // The GameObject is created and mapped to the player before physics setup, so
        // GetChildByParent already returns the child while it is still being built.
        NewChild operateNewChild = CreatChildLogic(currentAttr);
        if (operateNewChild != null && curPlayer != null)
        {
            operateNewChild.IsParentShow = curPlayer.IsToShow;
        }
        AddChildToManager(operateNewChild, curPlayer);
        if (curPlayer != null && operateNewChild != null)
        {
            // Parenting and then zeroing local position and rotation places the child on the
            // player's origin with the player's facing.
            operateNewChild.transform.parent = curPlayer.transform;
            operateNewChild.cachedTransform.localPosition = Vector3.zero;
            operateNewChild.cachedTransform.localRotation = Quaternion.identity;
        }
        else
        {
            Debug.LogError("ChildManager.CreatNewChildModel child move to parent fail");
        }
        IEnumerator itor = null;
        // Drains the inner iterator by hand, one frame per step through yield return null. Any
        // value the inner iterator yields is discarded rather than passed to Unity.
        itor = operateNewChild.CreateChildPhysics(creatTitle);
        while (itor.MoveNext())
        {
            yield return null;
        }

        operateNewChild.name = "NewChild";

        // Layer, style and the left or right FSM event are applied only after physics setup has
        // finished.
        operateNewChild.ChangeCurrentLayer(layerType, operateNewChild.m_CurrentChildLayer);

        operateNewChild.SetChildStyleState(state, ChildStateType.Stand);

        ShowPlayMakerFun(operateNewChild, isLeft);

        var player = curPlayer;
        if (player != null && m_CoroutineDic != null)
        {
            // Clears its own entry so StopChildCreat has nothing left to cancel. The callback runs
            // last, once the child is fully set up.
            m_CoroutineDic.Remove(player);
        }
        if (onFinish != null)
        {
            onFinish(operateNewChild);
        }
    }
    /// <summary>
    /// 更換孩子   BringOutID爲0時刪除孩子  否則重新請求創建
    /// </summary>
    /// <param name="refreshAttr"></param>
    public static void ChangeOutChild(ChildAttr refreshAttr)
    {
        if (refreshAttr == null)
        {
            return;
        }
        // A BringOutID of 0 means the child is no longer carried, so every mapped player whose
        // child has this ChildID loses it.
        if (refreshAttr.BringOutID == 0)
        {
            foreach (NewPlayer player in m_ChildDic.Keys)
            {
                if (m_ChildDic[player].ChildAttrData.ChildID == refreshAttr.ChildID)
                {
                    StopChildCreat(player);
                    m_ChildDic[player].DestroyChildObj();
                }
            }
        }
        else
        {
            // Otherwise BringOutID is a role ID, and each registered player holding it asks the
            // server again. For example, BringOutID 7 with two matching objects sends two
            // requests.
            List<NewPlayer> playList = GetNewPlayByID(refreshAttr.BringOutID);
            if (playList != null)
            {
                for (int i = 0; i < playList.Count; i++)
                {
                    CreatNewChild(playList[i]);
                }
            }
        }
    }
    /// <summary>
    /// 刷新孩子衣服穿戴
    /// </summary>
    /// <param name="refreshAttr"></param>
    public static void RefreshChildCloth(ChildAttr refreshAttr)
    {
        if (refreshAttr == null)
        {
            return;
        }
        // Players are found by BringOutID, so only children currently carried by those players are
        // re-dressed.
        List<NewPlayer> playList = GetNewPlayByID(refreshAttr.BringOutID);
        NewPlayer newPlayer = null;
        NewChild newChild = null;
        for (int i = 0; i < playList.Count; i++)
        {
            newPlayer = playList[i];
            if (m_ChildDic.ContainsKey(newPlayer))
            {
                newChild = m_ChildDic[newPlayer];
                if (newChild != null && newChild.ChildAttrData != null)
                {
                    Dictionary<ChildItemType, uint> newChildCloth = newChild.ChildAttrData.CurBodyClothDic;
                    Dictionary<ChildItemType, uint> msgChildCloth = refreshAttr.CurBodyClothDic;
                    // Compares slot by slot and re-dresses only slots whose item ID changed. Keys
                    // come from the old data, so a slot present only in the message is not
                    // applied.
                    foreach (ChildItemType curType in newChildCloth.Keys)
                    {
                        if (newChildCloth[curType] != msgChildCloth[curType])
                        {
                            LoveDance.Client.Data.Item.CItemInfo itemInfo = LoveDance.Client.Data.StaticData.ItemDataMgr.GetByID(msgChildCloth[curType]);
                            TryOnCloth(newChild, itemInfo);
                        }
                    }
                    // The stored data is swapped after the comparison, so the next refresh
                    // compares against this message.
                    newChild.ChildAttrData = refreshAttr;
                }
            }
        }
    }
    /// <summary>
    /// 伴侶試戴衣服
    /// </summary>
    /// <param name="itemInfo"></param>
    public static void TryOnCloth(NewChild newChild, LoveDance.Client.Data.Item.CItemInfo itemInfo)
    {
        // A null child or item makes this a no-op.
        if (newChild != null && itemInfo != null)
        {
            // The resource name is the item's atlas plus ".clh", and the child slot comes from the
            // item's GetChildType.
            newChild.ReplaceBodyPartSync(itemInfo.m_nType, (ChildItemType)itemInfo.GetChildType(), itemInfo.m_strAtlas + ".clh", true);
        }
    }
    /// <summary>
    /// 刪除人物身上孩子
    /// </summary>
    /// <param name="newPlayer"></param>
    public static void RemoveChild(PlayerBase newPlayer)
    {
        // The as-cast yields null for a PlayerBase that is not a NewPlayer.
        NewPlayer curNewplayer = newPlayer as NewPlayer;
        if (m_ChildDic.ContainsKey(curNewplayer))
        {
            // Stops any pending build before destroying the existing child.
            StopChildCreat(curNewplayer);
            m_ChildDic[curNewplayer].DestroyChildObj();
        }
    }
    /// <summary>
    /// 處理Child創建邏輯
    /// </summary>
    /// <param name="currentAttr"></param>
    /// <returns></returns>
    public static NewChild CreatChildLogic(ChildAttr currentAttr)
    {
        NewChild childObj = null;
        // A new empty GameObject. ChildBones is looked up right after AddComponent, before any
        // model is loaded onto it.
        GameObject createChild = new GameObject();
        childObj = createChild.AddComponent<NewChild>();
        childObj.ChildAttrData = currentAttr;
        childObj.ChildBones = childObj.gameObject.GetComponentInChildren<ChildBone>();
        // Both visibility flags start true. CreatNewChildModel then copies the parent's IsToShow
        // into IsParentShow.
        childObj.IsToShow = true;
        childObj.IsParentShow = true;
        return childObj;
    }
    /// <summary>
    /// 停止角色對應的創建孩子任務
    /// </summary>
    /// <param name="curPlayer"></param>
    public static void StopChildCreat(PlayerBase curPlayer)
    {
        if (curPlayer == null)
        {
            return;
        }
        NewPlayer curNewplayer = null;
        // Only a registered player can have its coroutine stopped. StopCoroutine receives the same
        // iterator that StartCoroutine was given.
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            curNewplayer = m_PlayerList[i];
            if (curPlayer == curNewplayer)
            {
                if (m_CoroutineDic.ContainsKey(curNewplayer))
                {
                    IEnumerator itor = m_CoroutineDic[curNewplayer];
                    MainCoroutine.mainCoroutine.StopCoroutine(itor);
                    m_CoroutineDic.Remove(curNewplayer);
                }
                break;
            }
        }
    }
    /// <summary>
    /// 孩子位置Fsm
    /// </summary>
    /// <param name="curChild"></param>
    /// <param name="isLeft">是否在左側</param>
    public static void ShowPlayMakerFun(NewChild curChild, bool isLeft)
    {
        // Sends ResetLeftPos when isLeft is true and ResetRightPos otherwise, on the event group
        // named ChildPostion.
        GlobalFunc.DoPlayerMakerEvent(
            curChild,
            "ChildPostion",
            isLeft ? "ResetLeftPos" : "ResetRightPos");
    }
    /// <summary>
    /// 取消孩子位置修改Fsm为主角修改Transform做准备
    /// </summary>
    /// <param name="curChild"></param>
    public static void ShowPlayMakerNotFun(NewChild curChild)
    {
        // Collects the child's PlayMaker FSMs filtered by ChildPostion through
        // GlobalFunc.CollectPlayMaker and sends each one NotResetPos, the counterpart of the reset
        // events in ShowPlayMakerFun.
        PlayMakerFSM[] childPlayMaker = curChild.GetComponentsInChildren<PlayMakerFSM>();
        List<PlayMakerFSM> effects = new List<PlayMakerFSM>();
        GlobalFunc.CollectPlayMaker(childPlayMaker, effects, "ChildPostion");
        for (int i = 0; i < effects.Count; i++)
        {
            effects[i].SendEvent("NotResetPos");
        }
    }
    /// <summary>
    /// 改變孩子表情
    /// </summary>
    /// <param name="curPlayer"></param>
    /// <param name="state"></param>
    public static void SetChildStyle(PlayerBase curPlayer, ChildStageState state)
    {
        NewPlayer newPlayer = null;
        // The scan does not break, so with duplicate list entries the last match wins, which is
        // the same object.
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            if (curPlayer == m_PlayerList[i])
            {
                newPlayer = m_PlayerList[i];
            }
        }
        // The new state is applied with the Stand state type.
        if (m_ChildDic.ContainsKey(newPlayer))
        {
            NewChild curChild = m_ChildDic[newPlayer];
            curChild.SetChildStyleState(state, ChildStateType.Stand);
        }
    }
    /// <summary>
    /// 改變孩子狀態類型
    /// </summary>
    /// <param name="curPlayer"></param>
    /// <param name="styleType"></param>
    public static void ChangeChildStyleType(PlayerBase curPlayer, ChildStateType styleType)
    {
        // Same registered-player lookup as SetChildStyle, but only the state type changes and the
        // stage state is kept.
        NewPlayer newPlayer = null;
        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            if (curPlayer == m_PlayerList[i])
            {
                newPlayer = m_PlayerList[i];
            }
        }
        if (m_ChildDic.ContainsKey(newPlayer))
        {
            NewChild curChild = m_ChildDic[newPlayer];
            curChild.ChangeChildStyleType(styleType);
        }
    }
    /// <summary>
    /// 舞蹈時Parent是否顯示Child
    /// </summary>
    /// <param name="isShow"></param>
    public static void DanceShowChild(NewPlayer curPlayer, bool isShow)
    {
        // Only sets the child's own visibility flag. Players without a child are ignored.
        if (m_ChildDic.ContainsKey(curPlayer))
        {
            NewChild newChild = m_ChildDic[curPlayer];
            newChild.IsToShow = isShow;
        }
    }
    /// <summary>
    /// 離婚情況下摧毀孩子
    /// </summary>
    /// <param name="roleID"></param>
    public static void RemoveChildByDivorced(uint roleID)
    {
        // Every registered object with this role ID loses its child through RemoveChild.
        List<NewPlayer> playList = GetNewPlayByID(roleID);
        if (playList != null)
        {
            for (int i = 0; i < playList.Count; i++)
            {
                RemoveChild(playList[i]);
            }
        }
    }
    /// <summary>
    /// 刷新孩子頭銜顯示
    /// </summary>
    public static void RefreshChildTitleShow()
    {
        // Entries holding null are skipped.
        foreach (NewPlayer newPlayer in m_ChildDic.Keys)
        {
            if (m_ChildDic[newPlayer] != null)
            {
                m_ChildDic[newPlayer].RefreshShowTitle();
            }
        }
    }
}

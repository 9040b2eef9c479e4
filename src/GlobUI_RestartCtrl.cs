/*
 * Draws an on-screen Restart button that replays the current room. It tells the server the round
 * has ended. Unless the room has been quit, it then tears down and reloads the room scene and UI
 * and asks the server to start again. The reload runs as a coroutine whose steps must stay in
 * order, since each stage depends on the previous one having finished.
 */
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Room;
using System.Collections;
using UnityEngine;


/// <summary>
/// 绘制一个重新开始游戏的按钮，重新开始本局游戏
/// </summary>
public class GlobUI_RestartCtrl : MonoBehaviour
{
    private void OnGUI()
    {
        // Immediate-mode GUI, so the button is drawn and tested every frame at a fixed screen
        // rectangle.
        if (GUI.Button(new Rect(550, 40, 60, 60), "Restart"))
        {
            RestartClickEvent();
        }
    }

    /// <summary>
    /// 按下重新开始，重新创建房间，删除原有房间数据
    /// </summary>
    private void RestartClickEvent()
    {
        bool sendQuitMsg = false;
        // Only a dancer in the room sends the end-room message; other roles skip it.
        if (RoomData.Me != null && RoomData.Me.RoleType == RoleRoomType.Dancer)
        {
            sendQuitMsg = true;
        }
        if (sendQuitMsg)
        {
            GameMsg_C2S_EndRoom msg = new GameMsg_C2S_EndRoom()
            {
                m_nRoomType = (byte)RoomData.RoomType
            };
            NetworkMgr.SendMsg(msg);
        }
        // If the room was already quit, the client heads back to the lobby instead of restarting.
        if (RoomData.HasQuit)
        {
            BackToWorldData data = new BackToWorldData();
            data.m_strTips = RoomData.QuitTips();
            RoomData.DestroyRoom();
            SceneSwitchMgr.TrySwitch(new WorldSceneSwitch(UIFlag.ui_lobby, data));
            return;
        }
        else
        {
            // While still in the room, a quit-mark-award message is sent before the reload starts.
            GameMsg_C2S_QuitMarkAward quitMsg = new GameMsg_C2S_QuitMarkAward()
            {
                m_nRoomType = (byte)RoomData.RoomType
            };
            NetworkMgr.SendMsg(quitMsg);
        }
        // Runs on the shared MainCoroutine host rather than on this component.
        MainCoroutine.mainCoroutine.StartCoroutine(SwitchToRoomAndRestart());
    }

    private IEnumerator SwitchToRoomAndRestart()
    {
        RoomData.ResetRoom();
        RoomData.IsCreatingRoom = true;
        IEnumerator itor = SwitchingControl.ShowSwitching(true, 100);
        // Nested iterators are stepped by hand, one MoveNext per frame. The values they yield are
        // ignored, so each inner step waits exactly one frame.
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext())
        {
            yield return null;
        }

        AnimationLoader.ClearStageSceneAnimation();
        itor = AnimationLoader.LoadRoomSceneAnimation();
        while (itor.MoveNext())
        {
            yield return null;
        }

        itor = SceneLoader.LoadStageScene(RoomData.RoomSceneName());
        while (itor.MoveNext())
        {
            yield return null;
        }
        // The new scene gets a RoomScene behaviour only if a current scene object exists.
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.CurScene = CSceneBehaviour.Current.gameObject.AddComponent<RoomScene>();
        }

        itor = UIMgr.PrepareUIAsync(UIFlag.ui_room);
        while (itor.MoveNext())
        {
            yield return null;
        }
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.gameObject.SendMessage("PlayerEnterScene", true);
        }
        // Cleared only after the room UI is prepared and the player has entered the scene.
        RoomData.IsCreatingRoom = false;
        // During a match the UI switch is skipped, but the switching screen is still hidden and
        // the start message is still sent.
        if (!RoomData.HasInMatch)
        {
            itor = UIMgr.SwitchUIAsync(UIFlag.ui_room, null);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        SwitchingControl.HideSwitching();
        StartGame();
    }

    private void StartGame()
    {
        GameMsg_C2S_StartRoom msg = new GameMsg_C2S_StartRoom();
        msg.m_nRoomType = (byte)RoomData.RoomType;
        NetworkMgr.SendMsg(msg);
    }
}

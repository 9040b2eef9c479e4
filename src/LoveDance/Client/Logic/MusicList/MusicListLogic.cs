/*
 * Registers three server handlers for the music list event. The config reply is handed to
 * MusicListData.ProcessConfig, the open-state reply overwrites MusicListData.IsOpen, and a score
 * update shows a toast.
 */
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Logic.MusicList
{
    public class MusicListLogic : BaseLogic
    {
        public MusicListLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MusicListLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MusicListLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_Config, OnGetMusicListConfig);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_QueryOpen,OnGetMusiclistOpenState);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_UpdateScore, OnMusicUpdateScore);
        }

        private void OnGetMusicListConfig(GameMsgBase msg)
        {
            GameMsg_S2C_MusicList_Config FinalMsg = msg as GameMsg_S2C_MusicList_Config;
            // A message of another type arrives here as null, which ProcessConfig ignores.
            MusicListData.ProcessConfig(FinalMsg);
        }

        private void OnGetMusiclistOpenState(GameMsgBase msg)
        {
            GameMsg_S2C_MusicList_QueryOpen state = msg as GameMsg_S2C_MusicList_QueryOpen;
            // Replaces whatever IsOpen value the last config set.
            MusicListData.IsOpen = state.IsOpen;

        }

        private void OnMusicUpdateScore(GameMsgBase Msg)
        {
            string tips = SystemTips.GetTipsContent("MusicList_ScoreUpdate");

            // The message content is not read; the toast always shows the MusicList_ScoreUpdate
            // tip text.
            DynamicPrefabMgr.Instance.ToastTips.ShowToastMulti(tips);
        }
    }
}

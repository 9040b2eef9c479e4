/*
 * A row in the mode drop-down: it shows the localized name of a song mode, and its checkbox joins
 * the radio group under parent. Clicking it passes the mode to the callback supplied to InitData.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Network.Music;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;


    public class MusicListModeItem : DragpanelItem
    {
        [SerializeField]
        private UILabel m_ModeName;
        [SerializeField]
        private UICheckboxExtern m_Checkbox;

        SongMode m_RankingMode;
        Callback<SongMode> m_ClickAct;
        public void InitData(Callback<SongMode> clickAct, SongMode mode, bool isChecked, Transform parent)
        {
            m_RankingMode = mode;
            m_ClickAct = clickAct;

            UIUtils.LabelShow(m_ModeName, SystemTips.GetTipsContent(CommonFunc.GetModeTips(mode)));
            if (m_Checkbox != null)
            {
                m_Checkbox.CheckedInstantly = isChecked;
                m_Checkbox.radioButtonRoot = parent;
            }
        }

        public void OnClickButton()
        {
            // Clicking a row before InitData has been called does nothing.
            if (m_ClickAct != null)
            {
                m_ClickAct(m_RankingMode);
            }
        }
    }

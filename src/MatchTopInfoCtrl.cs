/*
 * Top bar of a match screen. It shows the song name, BPM and time as text, and holds four toggles
 * backed by PlayerSetting: fixed camera, empty scene, hidden cloth effect and guide. Init copies
 * the stored settings into the toggles and applies the effect settings to the room. It also points
 * every child UIAnchor at the camera on the parent. Each click flips the stored setting first and
 * then applies it to the current scene, the room players or the match.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Network.SystemSetting;
using UnityEngine;

public class MatchTopInfoCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelSong;

    [SerializeField]
    private UILabel m_LabelBPM;

    [SerializeField]
    private UILabel m_LabelMin;

    [SerializeField]
    private UILabel m_LabelSec;

    [SerializeField]
    private UICheckboxExtern m_FixCameraRadio;

    [SerializeField]
    private UICheckboxExtern m_EmptySceneRadio;

    [SerializeField]
    private UICheckboxExtern m_EffectRadio;

    [SerializeField]
    private UICheckboxExtern m_GuideRadio;

    /// <summary>
    /// May be null; the handlers then skip the match checks or notifications.
    /// </summary>
    private CMatchBase mMatchBase;

    public void Init(bool showGuide, CMatchBase matchBase)
    {
        this.mMatchBase = matchBase;
        this.m_GuideRadio.gameObject.SetActive(showGuide);
        this.m_FixCameraRadio.CheckedInstantly = LoveDance.Client.Data.Setting.PlayerSetting.FixedCamera;
        this.m_EmptySceneRadio.CheckedInstantly = LoveDance.Client.Data.Setting.PlayerSetting.EmptyScene;
        this.m_GuideRadio.CheckedInstantly = LoveDance.Client.Data.Setting.PlayerSetting.GuideRadio;

        // When the cloth effect feature is switched off, the toggle is hidden and cloth effects
        // are always shown, whatever HideEffect holds.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ClothEffect))
        {
            this.m_EffectRadio.gameObject.SetActive(true);
            this.m_EffectRadio.CheckedInstantly = LoveDance.Client.Data.Setting.PlayerSetting.HideEffect;
            RoomData.ShowClothEffect(!LoveDance.Client.Data.Setting.PlayerSetting.HideEffect);
        }
        else
        {
            this.m_EffectRadio.gameObject.SetActive(false);
            RoomData.ShowClothEffect(true);
        }
        
        PlayerManager.ShowClothEffect(LoveDance.Client.Data.Setting.PlayerSetting.ShowLightEffect);
        UIAnchor[] arr = base.gameObject.GetComponentsInChildren<UIAnchor>();
        // If the parent has no Camera, the anchors keep whatever camera they had.
        Camera camera = base.transform.parent.GetComponent<Camera>();
        if (camera != null)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i].uiCamera = camera;
            }
        }
    }

    public void ShowSecond(string sec)
    {
        this.m_LabelSec.text = sec;
    }

    public void ShowMin(string min)
    {
        this.m_LabelMin.text = min;
    }

    public void ShowSongName(string songName)
    {
        this.m_LabelSong.text = songName;
    }

    public void ShowSongBPM(string bpm)
    {
        this.m_LabelBPM.text = bpm;
    }

    /// <summary>
    /// The toggle and the setting are both set to guide.
    /// </summary>
    public void SetGuide(bool guide)
    {
        // When there is no guide toggle, the setting is not written either.
        if (m_GuideRadio != null)
        {
            m_GuideRadio.CheckedInstantly = guide;
            LoveDance.Client.Data.Setting.PlayerSetting.GuideRadio = guide;
        }
    }

    private void OnFixCamera() 
    {
        // The new value is taken from the stored setting, not from the toggle, so the two must
        // stay in sync (Init and SetGuide keep them so).
        SetFixCamera(!LoveDance.Client.Data.Setting.PlayerSetting.FixedCamera);
    }

    private void OnEmptyScene() 
    {
        SetEmptyScene(!LoveDance.Client.Data.Setting.PlayerSetting.EmptyScene);
    }

    private void OnGuideRadio() 
    {
        LoveDance.Client.Data.Setting.PlayerSetting.GuideRadio = !LoveDance.Client.Data.Setting.PlayerSetting.GuideRadio;
        if (mMatchBase != null)
        {
            // The match gets the value after the toggle.
            mMatchBase.OnShutDownGuide(LoveDance.Client.Data.Setting.PlayerSetting.GuideRadio);
        }
    }

    private void OnCloseEffect()
    {
        // Clicks do nothing while the cloth effect feature is off, which matches Init hiding the
        // toggle then.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ClothEffect))
        {
            LoveDance.Client.Data.Setting.PlayerSetting.HideEffect = !LoveDance.Client.Data.Setting.PlayerSetting.HideEffect;
            RoomData.ShowClothEffect(!LoveDance.Client.Data.Setting.PlayerSetting.HideEffect);
            RefreshTrailEffect();
        }
    }

    private void SetFixCamera(bool fixCamera)
    {
        // The setting is stored even when the camera can't change now.
        LoveDance.Client.Data.Setting.PlayerSetting.FixedCamera = fixCamera;

        if (null != CSceneBehaviour.Current)
        {
            bool ableToFixCamera = true;
            if (null != mMatchBase)
            {
                // The camera is only fixed or freed while the match reports free time; with no
                // match it is always applied.
                ableToFixCamera = mMatchBase.InFreeTime();
            }
            if (ableToFixCamera)
            {
                CSceneBehaviour.Current.CameraFixed(fixCamera);
            }
        }
    }

    private void SetEmptyScene(bool emptyScene)
    {
        LoveDance.Client.Data.Setting.PlayerSetting.EmptyScene = emptyScene;

        if (null != CSceneBehaviour.Current)
        {
            CSceneBehaviour.Current.EmptyScene(emptyScene);
        }
    }

    private void RefreshTrailEffect()
    {
        // Goes through room positions 0 to 3; empty positions and players with no role style are
        // skipped.
        for (int i = 0; i < 4; ++i)
        {
            PlayerBase p = RoomData.GetRoomPlayerByPos(i);
            if (null != p)
            {
                PlayerStageStyle roleStyle = (PlayerStageStyle)(p.RoleStyle);
                if (null != roleStyle)
                {
                    roleStyle.RefreshTrailEffect(LoveDance.Client.Data.Setting.PlayerSetting.HideEffect);
                }
            }
        }
    }
}

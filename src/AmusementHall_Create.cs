/*
 * Manages the create-room panel. InitCreate resets the name to a default tip text, clears the
 * password, sets scene 0 and title 1, and rebuilds the type list. Picking a room type stores its
 * scene id and enables the confirm button only if the player meets that scene's requirement: theme
 * scenes need an owned effect power, and VIP scenes need a valid VIP level. Confirm passes the
 * fields to the control, which checks the password and sends the request.
 */
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Data.Amusement;

using LoveDance.Client.Logic.ThemeCheck;
using LoveDance.Client.Logic.VIP;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Transform;

using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;

/*
 * 通过属性来检查房间表主题房的进入，并对进入条件的展示作出处理
 * 
*/

/// <summary>
/// 娱乐场创建房间
/// </summary>
public class AmusementHall_Create : MonoBehaviour
{
    /// <summary>
    /// 控制
    /// </summary>
    [SerializeField]
    private AmusementHall_Control m_Control;

    /// <summary>
    /// 房间类型
    /// </summary>
    [SerializeField]
    private AmusementHall_TypeList m_TypeList;

    /// <summary>
    /// 名字
    /// </summary>
    [SerializeField]
    private UIInput m_RoomName;

    /// <summary>
    /// 密码
    /// </summary>
    [SerializeField]
    private UIInput m_InputPwd;

    [SerializeField]
    UIGridElemDock m_Dock;

    [SerializeField]
    UIImageButton m_goSureBtn;

    /// <summary>
    /// 场景类型
    /// </summary>
    private int m_SceneID;

    /// <summary>
    /// 头衔
    /// </summary>
    private byte m_TitleID;

    /// <summary>
    /// 是否拥有效果 主题房功能
    /// </summary>
    private AmusementThemeCheck m_themeCheck = new AmusementThemeCheck();

    /// <summary>
    /// 初始化创建房间
    /// </summary>
    public void InitCreate()
    {
        m_RoomName.text = SystemTips.GetTipsContent("CreateRoom_DefaultName");
        m_InputPwd.text = string.Empty;
        m_SceneID = 0;
        // The title id is set to 1 and nothing in this panel changes it afterwards.
        m_TitleID = 1;
        m_TypeList.InitTypeList();
        m_Dock.Refresh();
    }

    /// <summary>
    /// 选择房间类型
    /// </summary>
    private void OnClickRoomType(GameObject go)
    {
        if (go != null)
        {
            AmusementHall_TypeItem item = go.GetComponent<AmusementHall_TypeItem>();
            if (item != null)
            {
                // The scene id is stored even when the confirm button is then disabled for it.
                m_SceneID = item.m_SceneID;
                
                if(m_goSureBtn != null)
                {
                    // Without a confirm button reference, no requirement gating happens at all.
                    m_goSureBtn.isEnabled = CanCreateRoom(item.m_SceneInfo);
                }
            }
        }
    }

    /// <summary>
    /// A theme scene is mapped through GetTransfromID to ids 1 to 4, and each needs at least one
    /// owned item with the matching effect power. A non-theme scene with a VIP rank needs a valid
    /// VIP whose level is at least that rank, so rank 3 accepts level 3 or higher. Any other scene
    /// is allowed.
    /// </summary>
    private bool CanCreateRoom(AmusementSceneData data)
    {
        bool bResult = true;

        if (m_themeCheck.IsThemeScene(data.m_SceneID))
        {
            uint transformID = GetTransfromID(data.m_SceneID);
            // An id of 0 (no match) or above 4 leaves the result true.
            if (transformID == 1)
            {
                bResult = m_themeCheck.GetHasPowerCount(EClothEffectPower.AmusmentRoom) > 0;
            }
            else if (transformID == 2)
            {
                bResult = m_themeCheck.GetHasPowerCount(EClothEffectPower.FireAmusmentRoom) > 0;
            }
            else if (transformID == 3)
            {
                bResult = m_themeCheck.GetHasPowerCount(EClothEffectPower.YunJingAmusmentRoom) > 0;
            }
            else if (transformID == 4)
            {
                bResult = m_themeCheck.GetHasPowerCount(EClothEffectPower.XiangSuAmusmentRoom) > 0;
            }

        }
        else if(data.m_vipRank > 0)
        {
            bResult = VIPData.Instance.VIPInfo.m_bValid && VIPData.Instance.VIPInfo.m_nLevel >= data.m_vipRank;
        }

        return bResult;
    }

    /// <summary>
    /// 确定创建房间
    /// </summary>
    private void OnClickConfirmBtn()
    {
        m_Control.RequestCreateRoom(m_SceneID, m_TitleID, m_RoomName.text, m_InputPwd.text);
    }

    /// <summary>
    /// 取消创建
    /// </summary>
    private void OnClickCancelBtn()
    {
        // The type list is cleared on cancel; InitCreate rebuilds it on the next open.
        m_TypeList.ClearTypeList();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Scans every transform entry for one whose AmusementID equals the scene id. The loop does not
    /// stop at the first match, so the last matching entry visited wins; the result is 0 when
    /// nothing matches.
    /// </summary>
    public uint GetTransfromID(int sceneID)
    {
        uint uTransID = 0;

        Dictionary<uint, CClothEffectTransformInfo> dicTransInfo = StaticData.TransfomrInfoMgr.DicEffectTransfromInfo;
        CClothEffectTransformInfo transformInfo = null;
        foreach (var each in dicTransInfo.Keys)
        {
            transformInfo = dicTransInfo[each];
            if (transformInfo != null)
            {
                if (transformInfo.AmusementID == sceneID)
                {
                    uTransID = transformInfo.ID;
                }
            }
        }

        return uTransID;
    }
}

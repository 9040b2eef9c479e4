/*
 * Shows a toast with the experience gained when an extra experience event names the main player.
 * Events for other roles, or a missing UnityLogic, show nothing.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Amusement;

/// <summary>
/// 游乐园的额外经验：主角得到时提示得了多少经验
/// </summary>
public class SecenEvent_ExtraExp : MonoBehaviour, ISceneEventHandle
{
    public void OnHandleEvent(AmusementEventParam param)
    {
        AmusementEventParam_ExtraExp exp = param as AmusementEventParam_ExtraExp;
        if (exp != null && CommonLogicData.IsMainPlayer(exp.m_RoleID) && CommonLogicData.UnityLogic != null)
        {
            // The gained amount is passed with the "Amusement_ExtraExp" tip key to build the
            // toast's text.
            CommonLogicData.UnityLogic.ShowToast(SystemTips.GetTipsContent("Amusement_ExtraExp", exp.m_Exp));
        }
    }
}

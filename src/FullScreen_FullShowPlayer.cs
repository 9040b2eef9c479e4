using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

/// <summary>
/// The full-screen show of a model: ShowPlayer opens it on the model in the given style, with the
/// model's show-time PlayMaker FSMs from InitShowTimeArea; the back button closes it and calls the
/// caller's back handler. Init keeps it closed until a show.
/// </summary>
public class FullScreen_FullShowPlayer : MonoBehaviour
{
    public delegate void OnBack();

    private OnBack m_OnBack = null;
    private List<PlayMakerFSM> m_ShowTimeFsms = new List<PlayMakerFSM>();

    public void Init()
    {
        m_OnBack = null;
        m_ShowTimeFsms.Clear();
        gameObject.SetActive(false);
    }

    public void InitShowTimeArea(List<PlayMakerFSM> showTimeFsms)
    {
        m_ShowTimeFsms.Clear();
        if (showTimeFsms != null)
        {
            m_ShowTimeFsms.AddRange(showTimeFsms);
        }
    }

    public void ShowPlayer(AllPlayBase target, OnBack onBack, PlayerStyleType style, byte actionSet)
    {
        m_OnBack = onBack;
        if (target != null && target.PlayerBase != null)
        {
            target.PlayerBase.CurrentStyle = style;
        }
        gameObject.SetActive(true);
    }

    private void OnClickBack()
    {
        OnBack onBack = m_OnBack;
        m_OnBack = null;
        gameObject.SetActive(false);
        if (onBack != null)
        {
            onBack();
        }
    }
}

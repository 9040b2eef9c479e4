using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

/// <summary>
/// The full-screen show of a model: ShowPlayer opens it on the model in the given style; the back
/// button closes it and calls the caller's back handler. Init keeps it closed until a show.
/// </summary>
public class FullScreen_FullShowPlayer : MonoBehaviour
{
    public delegate void OnBack();

    private OnBack m_OnBack = null;

    public void Init()
    {
        m_OnBack = null;
        gameObject.SetActive(false);
    }

    public void InitShowTimeArea(List<PlayMakerFSM> showTimeFsms)
    {
        // No caller, message or table says what the show-time area does with the FSMs, so it keeps none.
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

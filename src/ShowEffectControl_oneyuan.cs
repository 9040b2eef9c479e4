using LoveDance.Client.Logic.OneYuan;

/// <summary>
/// The one-yuan purchase button: shown while an offer is on, with its red point until the offer
/// is looked at.
/// </summary>
public class ShowEffectControl_oneyuan : ShowEffectControl
{
    public void RefreshUI()
    {
        gameObject.SetActive(OneYuanData.IsShowIcon());
        ShowRedPoint(OneYuanData.IsShowIcon() && !OneYuanData.HasRead());
    }
}

using LoveDance.Client.Common;

/// <summary>
/// A price laid into a prompt's text: the amount and the currency its sprite shows.
/// </summary>
public class PayTypeParams
{
    public Pay_Type PayType;
    public uint Num;
}

using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// What the bubble tip shows and where: sent with "BUBBLETIPS_SHOW" to BubbleTipsControl.
/// </summary>
public class Info_Bubble
{
    public Transform mParentNode;
    public Vector3 mBubbleLocal;
    public BubblePos mBubblePos;
    public string mStrTips;
}

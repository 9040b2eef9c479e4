/*
 * Holds the inspector settings for one guide point and, on ShowGuide, passes them to the shared
 * FunctionGuide prefab, choosing the show method by m_GuideDockType. The plain and arrow dialogs
 * take the stored offsets directly. The finger, long-press and arrow-in-blocking kinds also get a
 * rectangle made from two transforms projected to screen points through m_Camera.
 */
using UnityEngine;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Common;

public class FunctionGuideDock : MonoBehaviour
{
	public Transform			m_TransGuideArrow;
	public GuideArrowDir		m_ArrowDir					= GuideArrowDir.None;
    public GameLayer			m_ArrowLayer				= GameLayer.NONE;
	/// <summary>
	/// m_ShowBloking and m_GuideArrowOffset are passed on only for DialogWithArrow.
	/// </summary>
	public bool					m_ShowBloking				= true;

	public Vector3				m_Offset					= Vector3.zero;
	public Vector3				m_GuideArrowOffset			= Vector3.zero;
	public Transform 			m_TransTL;
	public Transform 			m_TransBR;
	public Camera 				m_Camera;
	public FunctionGuideShowType m_GuideDockType;
	public bool					m_UseOwnOffset;

    public void ShowGuide(string tips, bool canStop, IFunctionHandler handler, string addTxt)
    {
        if (m_GuideDockType == FunctionGuideShowType.Dialog)
        {
            DynamicPrefabMgr.Instance.FunctionGuide.ShowGuide(
                tips, canStop, handler, addTxt, m_UseOwnOffset, m_Offset);
        }
        else if (m_GuideDockType == FunctionGuideShowType.DialogWithArrow)
        {
            DynamicPrefabMgr.Instance.FunctionGuide.ShowGuideWithArrow(
                tips, canStop, handler, m_TransGuideArrow, m_ArrowDir, m_ArrowLayer, addTxt,
                m_UseOwnOffset, m_Offset, m_ShowBloking, m_GuideArrowOffset);
        }
        else
        {
            // Each corner stays at the zero vector when the camera or its transform is unset, e.g.
            // with no m_TransBR the rectangle runs from the projected top-left to (0, 0, 0).
            Vector3 tl = Vector3.zero;
            Vector3 br = Vector3.zero;
            if (m_Camera != null)
            {
                if (m_TransTL != null)
                {
                    tl = m_Camera.WorldToScreenPoint(m_TransTL.position);
                }
                if (m_TransBR != null)
                {
                    br = m_Camera.WorldToScreenPoint(m_TransBR.position);
                }
            }
            // addTxt is not passed on for these kinds, and any other kind projects the points but
            // shows nothing.
            if (m_GuideDockType == FunctionGuideShowType.DialogWithFinger)
            {
                DynamicPrefabMgr.Instance.FunctionGuide.ShowGuideWithFinger(
                    tips, canStop, handler, m_TransGuideArrow, tl, br, m_ArrowDir, m_ArrowLayer,
                    m_UseOwnOffset, m_Offset);
            }
			else if (m_GuideDockType == FunctionGuideShowType.DialogWithLongPress)
			{
				DynamicPrefabMgr.Instance.FunctionGuide.ShowGuideWithLongPress(
                    tips, canStop, handler, m_TransGuideArrow, tl, br, m_ArrowDir, m_ArrowLayer,
					m_UseOwnOffset, m_Offset);
			}
            else if (m_GuideDockType == FunctionGuideShowType.DialogWithArrowInBlocking)
            {
                DynamicPrefabMgr.Instance.FunctionGuide.ShowGuideWithArrowInBlocking(
                     tips, canStop, handler, m_TransGuideArrow, tl, br, m_ArrowDir, m_ArrowLayer,
                    m_UseOwnOffset, m_Offset);
            }
        }
    }
}

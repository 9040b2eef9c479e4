/*
 * Plays a queue of function-unlock presentations. Awake subscribes ShowUnlockTips to the
 * UNLOCK_FUNCTION_SHOW message. That handler turns on the blocking object and builds one
 * UnlockShowInfo per pair of function id and description. IniteUnlockUI then shows one entry at a
 * time: description text, icon, an alpha fade with an effect, and an iTween flight of the icon
 * panel from m_StartPos to the on-screen spot of the function's target transform. iTween's
 * oncomplete calls FinishCallback, which broadcasts the finish message and advances to the next
 * entry. Once the entries run out, ClearData hides the blocking object and clears
 * NewGuideData.UnlockInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.NewGuide;

public class UnlockFunctionCtrl : MonoBehaviour
{
    [SerializeField]
    private Camera m_UnlockCamera;

    [SerializeField]
    private UILabel m_LabelText;

    [SerializeField]
    private UISprite m_FunctionIcon;

    [SerializeField]
    private GameObject m_IconPanel;

    [SerializeField]
    private TweenAlpha m_TweenAlpha;

    [SerializeField]
    private GameObject m_Blocking;

    [SerializeField]
    private Animation m_IconAni;

    /// <summary>
    /// Duration in seconds of each icon flight, passed to iTween as "time".
    /// </summary>
    [SerializeField]
    private float m_Time;

    /// <summary>
    /// Seconds iTween waits before the icon starts moving.
    /// </summary>
    [SerializeField]
    private float m_DelayTime;

    [SerializeField]
    private iTween.EaseType m_EaseType = iTween.EaseType.linear;

    /// <summary>
    /// Local position the icon panel jumps back to before each flight.
    /// </summary>
    [SerializeField]
    private Vector3 m_StartPos = Vector3.zero;

    [SerializeField]
    private ParticleSystem m_KaungEffect;

    /// <summary>
    /// Rebuilt on each ShowUnlockTips call and consumed in order by IniteUnlockUI.
    /// </summary>
    private List<UnlockShowInfo> m_FunctionInfo = new List<UnlockShowInfo>();

    /// <summary>
    /// Index of the next entry to show. ClearData sets it back to 0.
    /// </summary>
    private int m_Count;

    /// <summary>
    /// Clip on m_IconAni that is rewound and replayed for each entry.
    /// </summary>
    private string m_AniName = "icon_xinshou3";

    /// <summary>
    /// Function type of the entry on screen. It is sent with the start and finish broadcasts and is
    /// 0 after ClearData.
    /// </summary>
    private uint m_CurFuncType = 0;

    #region Func
    public void ShowUnlockTips(object obj)
    {
        //开启block
        m_Blocking.SetActive(true);

        // A payload that is not a LevelUnlockInfo becomes null and yields an empty list. With
        // m_Count at 0, IniteUnlockUI then calls ClearData at once and the blocking object is
        // hidden again.
        LevelUnlockInfo tempInfo = obj as LevelUnlockInfo;

        InitUnlockInfo(tempInfo);
    }

    /// <summary>
    /// 初始解锁信息
    /// </summary>
    /// <param name="tempInfo"></param>
    private void InitUnlockInfo(LevelUnlockInfo tempInfo)
    {
        m_FunctionInfo.Clear();

        if (tempInfo != null 
            && tempInfo.m_FunctionID.Count > 0 
            && tempInfo.m_Describe.Count > 0)
        {
            List<uint> idList = tempInfo.m_FunctionID;
            List<string> desList = tempInfo.m_Describe;

            if (idList.Count > 0 && desList.Count > 0)
            {
                // Uses the shorter list's length. For example, 3 ids and 2 descriptions give 2
                // entries, and the third id is dropped.
                int conut = idList.Count;

                if (conut > desList.Count)
                {
                    conut = desList.Count;
                }

                UnlockShowInfo tempshow = null;

                uint functionID = 0;
                Vector3 worldPos = Vector3.zero;
                for (int i = 0; i < conut; i++)
                {
                    functionID = idList[i];

                    tempshow = new UnlockShowInfo();
                    tempshow.m_FunctionType = functionID;
                    // GetFuncName returns null for unmapped types, and that null later becomes the
                    // icon's spriteName.
                    tempshow.m_IconNmae = GetFuncName(functionID);
                    tempshow.m_Description = desList[i];

                    m_FunctionInfo.Add(tempshow);
                }
            }
        }

        IniteUnlockUI();
    }

    private Vector3 SerializeTargetPos(Transform targetTransform)
    {
        Vector3 tempPos = Vector3.zero;

        if (m_UnlockCamera != null)
        {
            // Projects the target to screen space with the guide's world UI camera, then back into
            // the unlock camera's world space. Without m_UnlockCamera, the result stays
            // Vector3.zero.
            Vector3 posTemp = NewGuideData.m_WorldUICarema.WorldToScreenPoint(targetTransform.position);

            tempPos = m_UnlockCamera.ScreenToWorldPoint(posTemp);
        }

        return tempPos;
    }

    /// <summary>
    /// Maps an unlock function type to its icon sprite name. Unlisted types return null.
    /// TotalRechange and TotalConsume share one name.
    /// </summary>
    public static string GetFuncName(uint functionID)
    {
        string strName = null;

        switch((UnlockFuncType)functionID)
        {
            case UnlockFuncType.FresherReward:
                {
                    strName = "7tianle";
                }break;
            case UnlockFuncType.FresherQuest:
                {
                    strName = "7rimubiao";
                }break;
            case UnlockFuncType.Puzzle:
                {
                    strName = "t_pintu";
                }break;
            case UnlockFuncType.MagicArray:
                {
                    strName = "t_xingyunmofa";
                }break;
            case UnlockFuncType.CatTreasure:
                {
                    strName = "t_modebaozhang";
                }break;
            case UnlockFuncType.FirstRechange:
                {
                    strName = "t_shouchong";
                }break;
            case UnlockFuncType.TotalRechange:
                {
                    strName = "t_leijichongzhi";
                }break;
            case UnlockFuncType.DailyConsume:
                {
                    strName = "t_meirixiaofei";
                }break;
            case UnlockFuncType.Exchange:
                {
                    strName = "t_duihuan";
                }break;
            case UnlockFuncType.OnlineTime:
                {
                    strName = "t_leijizaixian";
                }break;
            case UnlockFuncType.StarShow:
                {
                    strName = "t_minxingxiuchang";
                }break;
            case UnlockFuncType.Activity:
                {
                    strName = "t_huodong";
                }break;
            case UnlockFuncType.Welfare:
                {
                    strName = "t_fuli";
                }break;
            case UnlockFuncType.TotalConsume:
                {
                    strName = "t_leijichongzhi";
                }break;
            case UnlockFuncType.OneYuan:
                {
                    strName = "t_1yuangou";
                }break;
            case UnlockFuncType.LoveFund:
                {
                    strName = "t_lianaijijin";
                }break;
            case UnlockFuncType.MonthCard:
                {
                    strName = "t_yueka";
                }break;
            case UnlockFuncType.LWStar:
                {
                    strName = "t_lianwuzhixin";
                }break;
            case UnlockFuncType.MusicList:
                {
                    strName = "t_yingyuebang";
                }break;
            case UnlockFuncType.ClothDyeing:
                {
                    strName = "t_mohuanranfang";
                }break;
            case UnlockFuncType.StarLevel:
                {
                    strName = "t_fushishengxing";
                }break;
            case UnlockFuncType.DiamondLeague:
                {
                    strName = "t_zuanshiliansai";
                }break;
            case UnlockFuncType.SelectionGame:
                {
                    strName = "t_pingxuansai";
                }break;
            case UnlockFuncType.Adventure:
                {
                    strName = "t_xiaoliandmx";
                }break;
            case UnlockFuncType.ThemeActivity:
                {
                    strName = "t_zhutihuodong"; 
                }break;
            case UnlockFuncType.SpecialDiscount:
                {
                    strName = "t_chaozhitehui"; 
                }break;
        }

        return strName;
    }

    private void IniteUnlockUI()
    {
        if (m_FunctionInfo != null)
        {
            // The sequence ends when m_Count reaches the number of entries.
            if (m_Count < m_FunctionInfo.Count)
            {
                UnlockShowInfo showInfo = m_FunctionInfo[m_Count];

                if (showInfo != null)
                {
                    // 目标位置
                    Transform targetTransform = NewGuideData.GetFuncTragetFunc((int)showInfo.m_FunctionType);

                    // 转换世界坐标
                    Vector3 tempvec = SerializeTargetPos(targetTransform);

                    // The target keeps the panel's own z, so the icon moves within the panel's
                    // plane.
                    showInfo.m_TergetPos = new Vector3(tempvec.x, tempvec.y, m_IconPanel.transform.position.z);

                    m_CurFuncType = showInfo.m_FunctionType;

                    if (m_LabelText != null)
                    {
                        m_LabelText.text = showInfo.m_Description;
                    }

                    if (m_FunctionIcon != null)
                    {
                        m_FunctionIcon.spriteName = showInfo.m_IconNmae;
                    }

                    PlayAlpha();
                    StartTween(showInfo);
                }

                // Advanced after the flight starts, so the next FinishCallback shows the following
                // entry.
                m_Count++;
            }
            else
            {
                ClearData();
            }
        }
    }

    private void StartTween(UnlockShowInfo showinfo)
    {
        if (m_FunctionIcon != null && showinfo != null)
        {
            // Rewinding the clip, stopping iTween on the panel and resetting its position keep an
            // interrupted step from carrying on into this one.
            AnimationState aniInfo = m_IconAni[m_AniName];
            aniInfo.normalizedTime = 0.0f;

            m_IconAni.Stop();
            iTween.Stop(m_IconPanel);

            m_IconPanel.transform.localPosition = m_StartPos;

            // DONT_REQUIRE_LISTENER lets the broadcast go out even when nothing subscribes.
            Messenger<uint>.Broadcast("UNLOCK_FUNCTION_STARTSHOW", m_CurFuncType, MessengerMode.DONT_REQUIRE_LISTENER);

            // iTween sends "FinishCallback" by name to this gameObject when the move ends.
            // Renaming that method breaks the chain to the next entry.
            iTween.MoveTo(m_IconPanel.gameObject, iTween.Hash(new object[] 
                                    {
                                        "time", m_Time, 
                                        "delay", m_DelayTime,
                                        "easetype",m_EaseType,
                                        "position",showinfo.m_TergetPos,
                                        "oncomplete", "FinishCallback", 
                                        "oncompletetarget", gameObject
                                    }));

            m_IconAni.Play(m_AniName);
        }
    }

    private void PlayAlpha()
    {
        m_TweenAlpha.Reset();
        m_KaungEffect.gameObject.SetActive(true);
        m_TweenAlpha.Play(true);
        // Assigning onFinished replaces any earlier handler. The effect stays visible until the
        // fade ends.
        m_TweenAlpha.onFinished = CloseEffect;
    }

    private void CloseEffect(UITweener tween)
    {
        m_KaungEffect.gameObject.SetActive(false);
    }

    private void FinishCallback()
    {
        // Broadcast before advancing, so listeners still receive the type that just finished.
        Messenger<uint>.Broadcast("UNLOCK_FUNCTION_FINISHSHOW", m_CurFuncType, MessengerMode.DONT_REQUIRE_LISTENER);

        IniteUnlockUI();
    }

    private void Awake()
    {
        GlobalFunc.SetFont(gameObject);

        // Paired with RemoveListener in OnDestroy, so the handler does not outlive this object.
        Messenger<object>.AddListener("UNLOCK_FUNCTION_SHOW", ShowUnlockTips);

        if (m_TweenAlpha != null)
        {
            // Disabled at start so the fade only plays when PlayAlpha starts it.
            m_TweenAlpha.enabled = false;
        }
    }

    private void ClearData()
    {
        m_CurFuncType = 0;
        m_Count = 0;

        // Hiding the blocking object ends the input block that ShowUnlockTips turned on.
        m_Blocking.SetActive(false);

        NewGuideData.UnlockInfo = null;
    }

    private void OnDestroy()
    {
        Messenger<object>.RemoveListener("UNLOCK_FUNCTION_SHOW", ShowUnlockTips);
    }
    #endregion
}

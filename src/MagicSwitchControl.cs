/*
 * Drives a row of magic-array type buttons, keeping their checked states and free markers in step
 * with the window's current array and turning a button click into a switch of that window. Awake
 * indexes the serialized buttons by GameObject and by type, so clicks and free updates can find
 * their button. InitSwitch reads the free status of each type and the window's LastArrayIndex,
 * while SetFreeStatus later updates a single type. A real switch reloads the window, sends the
 * menu FSM its click event and runs the registered cancel-tips callback once.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Common;

using Object = UnityEngine.Object;

public class MagicSwitchControl : MonoBehaviour
{
    [SerializeField]
    UILabel m_TypeName;

    [SerializeField]
    PlayMakerFSM m_BtnMenuFSM;

    [SerializeField]
    string m_ClickMenuEvents = "OnClickBtn";

    [SerializeField]
    GameObject m_Blocking;

    [SerializeField]
    TypeBtn[] m_ChkArray;

    [SerializeField]
    MagicType m_DefaultType;

    [SerializeField]
    GameObject m_FreeSprite;

    [SerializeField]
    MagicArray_ControlWnd m_Wnd;

    /// <summary>
    /// One-shot callback set by Register; CancelTips runs it and then clears it, so it fires at
    /// most once per registration.
    /// </summary>
    Callback m_CancelTips;

    Dictionary<GameObject, MagicType> m_MagicTypeGameObjectDic;
    Dictionary<MagicType, TypeBtn> m_MagicButton;

    [Serializable]
    public class TypeBtn
    {
        [SerializeField]
        UICheckboxExtern m_Chk;

        [SerializeField]
        MagicType m_type;

        [SerializeField]
        GameObject m_Free;
        public MagicType ButtonType { get { return m_type; } }
        public GameObject GO { get { return m_Chk.gameObject; } }
        /// <summary>
        /// Reads as false when no free marker object is assigned, so such buttons never count
        /// toward the shared free sprite.
        /// </summary>
        public bool IsFree
        {
            get
            {
                return null != m_Free && m_Free.activeSelf;
            }
            set
            {
                UIUtils.SetActive(m_Free, value);
            }
        }

        public void SetChkState(bool state)
        {
            if (null != m_Chk)
            {
                m_Chk.CheckedGradually = state;
            }
        }
        public void ShowFree(bool show)
        {
            UIUtils.SetActive(m_Free, show);
        }
    }

    private void Awake()
    {
        // Maps a button's checkbox GameObject to its type, so OnClickButton can turn a click back
        // into a type.
        m_MagicTypeGameObjectDic = CommonFunc.BuildDictory<GameObject, MagicType, TypeBtn>(m_ChkArray,
            (btn) =>
            {
                return btn.GO;
            },
            (btn) =>
            {
                return btn.ButtonType;
            });

        m_MagicButton = CommonFunc.BuildDictory<MagicType, TypeBtn, TypeBtn>(m_ChkArray,
            (btn) =>
            {
                return btn.ButtonType;
            },
            (btn) =>
            {
                return btn;
            });
    }

    public void InitSwitch()
    {
        TypeBtn tempBtn = null;
        bool hasFree = false;
        bool freeTemp = false;
        for (int i = 0; i < m_ChkArray.Length; i++)
        {
            tempBtn = m_ChkArray[i];
            if (null != tempBtn)
            {
                // Compares as bytes because the window keeps its current array as a byte index; a
                // button is checked when its type value equals LastArrayIndex.
                tempBtn.SetChkState((byte)tempBtn.ButtonType == (byte)m_Wnd.LastArrayIndex);

                freeTemp = LoveDance.Client.Logic.MagicArray.MagicArrayData.HasFreeCallByIndex((byte)tempBtn.ButtonType);
                if (freeTemp)
                {
                    hasFree = true;
                }

                tempBtn.IsFree = freeTemp;
            }
        }

        // The shared free sprite shows when at least one button's type has a free call.
        ShowFreeSprite(hasFree);
    }

    public void LoadingAni(bool isLoading)
    {
        m_Blocking.SetActive(isLoading);
    }

    public void Register(Callback cancelTip)
    {
        m_CancelTips = cancelTip;
    }

    public void SetName(MagicType type)
    {
        m_TypeName.text = GetName(type);
    }

    public void SetCheck(MagicType type)
    {
        TypeBtn tempBtn = null;

        for (int i = 0; i < m_ChkArray.Length; i++)
        {
            tempBtn = null;
            tempBtn = m_ChkArray[i];
            if (null != tempBtn)
            {
                tempBtn.SetChkState(tempBtn.ButtonType == type);
            }
        }
    }

    public void OnClickMenuBtn()
    {
        m_BtnMenuFSM.SendEvent(m_ClickMenuEvents);
        CancelTips();
    }

    public void ShowFreeSprite(bool show)
    {
        UIUtils.SetActive(m_FreeSprite, show);
    }
    public void SetFreeStatus(MagicType type, bool isFree)
    {
        // A type with no configured button is ignored, leaving the shared sprite unchanged.
        TypeBtn tempBtn = null != m_MagicButton && m_MagicButton.ContainsKey(type) ?m_MagicButton[type] : null;
        if (null != tempBtn)
        {
            tempBtn.IsFree = isFree;

            // Recomputes the aggregate over all buttons rather than only the changed one, so
            // turning one type off still leaves the sprite on while another type is free.
            bool hasFree = false;
            for (int i = 0, imax = null != m_ChkArray ? m_ChkArray.Length : 0; i < imax; i++)
            {
                tempBtn = m_ChkArray[i];
                if (tempBtn.IsFree)
                {
                    hasFree = true;
                }
            }

            ShowFreeSprite(hasFree);
        }
    }

    void OnClickButton(GameObject go)
    {
        // go must be a configured button's GameObject, since the Dictionary indexer throws for an
        // unknown key; a None type causes no switch.
        MagicType typeTemp = null != m_MagicTypeGameObjectDic ? m_MagicTypeGameObjectDic[go] : MagicType.None;
        if (typeTemp != MagicType.None)
        {
            SwitchMagicArray(typeTemp);
        }
    }

    void SwitchMagicArray(MagicType type)
    {
        // Clicking the array already shown does nothing: no reload, no FSM event, and the
        // cancel-tips callback stays pending.
        if (m_Wnd.LastArrayIndex == (byte)type)
        {
            return;
        }

        m_Wnd.InitMagicArrayInfo((byte)type);
        OnClickMenuBtn();
    }

    void CancelTips()
    {
        if (null != m_CancelTips)
        {
            m_CancelTips();
            m_CancelTips = null;
        }
    }
    string GetName(MagicType type)
    {
        // The tip key is the enum name with a prefix, e.g. MagicType.None gives
        // "SwitchMagicArray_None".
        return LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("SwitchMagicArray_" + type.ToString());
    }
}

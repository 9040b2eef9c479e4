/*
 * Shows a single modal tips dialog in either an OK mode or a Yes/No mode, and queues requests on a
 * stack so the newest request is the one displayed. Callers reach it through static Show methods
 * or through Messenger events registered in Awake. Both routes go to the one live instance, wrap
 * the text and callbacks in a TipsBoxElem, push it and call HandleTips. A button click pops the
 * top entry, runs its matching callback, then lets HandleTips show the next entry or hide the
 * dialog when the stack is empty. Yes/No boxes with pay-type arguments also lay out currency icons
 * inline with the text.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network.Mall;
using Object = UnityEngine.Object; 

public class TipsBoxControlTemp : MonoBehaviour {
	
	[SerializeField]
	private UILabel        m_TipsLabel;
	[SerializeField]
	private UILabel		   m_OKLabel;
	[SerializeField]
	private UILabel		   m_YesLabel;
	[SerializeField]
	private UIButtonMessage m_OkButton;
	[SerializeField]
	private UIButtonMessage m_YesButton;
	[SerializeField]
	private UIButtonMessage m_NoButton;
	[SerializeField]
	private UIDraggablePanel m_TipsPanel;
	[SerializeField]
	private float			m_AdjustSize;
	[SerializeField]
	private PayTypeSprite[] m_PayTypeSprites;

	/// <summary>
	/// Pool of icon sprites shared by every box; ShowYesNoBox reuses entries by index and appends
	/// new ones as needed, and SetTipsBox reactivates them from a box's saved icon list.
	/// </summary>
	private List<UISprite> m_MoneySprites = new List<UISprite>();
	/// <summary>
	/// Label y captured in Awake so AdjustTips can put the label back once the stack empties.
	/// </summary>
	private float	m_TipsOriPos = 0;
	/// <summary>
	/// Label's x scale, used as the font size when converting printed text widths and line heights
	/// into local units.
	/// </summary>
	private float   m_fontSize;

	private Dictionary<Pay_Type, AtlasSpriteString> m_PayTypeSpriteDict = new Dictionary<Pay_Type, AtlasSpriteString>();

	/// <summary>
	/// Data for one queued dialog; m_bOkMode decides which buttons SetTipsBox shows and which
	/// handlers act, since each handler does nothing in the other mode.
	/// </summary>
	private abstract class TipsBoxElem
	{
	
		internal string m_strTips = string.Empty;
		internal string m_strOK = string.Empty;
		internal string m_strYes = string.Empty;
		internal bool    m_bOkMode = false;
		
		public abstract void TipsBoxOnOK();
		public abstract void TipsBoxOnYes();
		public abstract void TipsBoxOnNO();
		public abstract void TipsBoxOnCancel();
	}
	
	/// <summary>
	/// Tips entry whose callbacks take no argument; only this kind carries pay-type arguments and
	/// saved icon positions.
	/// </summary>
	private class TipsBoxNoData : TipsBoxElem
	{
		public TipsBoxNoData(string strTips, string strOK, CallBKNoData okCallback)
		{
			m_bOkMode = true;
			m_strTips = strTips;
			m_strOK = strOK;
			m_OkCallback = okCallback;
		}
		
		public TipsBoxNoData(string strTips, string strYes, CallBKNoData yesCallback, CallBKNoData noCallback, params PayTypeParams[] argus)
		{
			m_bOkMode = false;
			m_strTips = strTips;
			m_strYes = strYes;
			m_YesCallback = yesCallback;
			m_NoCallback = noCallback;
            m_Argus = argus;
		}
		
		public CallBKNoData m_OkCallback;
		public CallBKNoData m_YesCallback;
		public CallBKNoData m_NoCallback;
        public PayTypeParams[] m_Argus;
        /// <summary>
        /// Icon sprite and local position for each inline currency icon, recorded by ShowYesNoBox
        /// so SetTipsBox can redraw them whenever this box is on top again.
        /// </summary>
        public List<KeyValuePair<AtlasSpriteString, Vector3>> m_Icons;
		
		public override void TipsBoxOnOK()
		{
			if(m_bOkMode)
			{
				if(m_OkCallback != null)
				{
					m_OkCallback();
				}
			}
		}
		
		public override void TipsBoxOnYes()
		{
			if(!m_bOkMode)
			{
				if(m_YesCallback != null)
				{
					m_YesCallback();
				}
			}
		}
		
		public override void TipsBoxOnNO()
		{
			if(!m_bOkMode)
			{
				if(m_NoCallback != null)
				{
					m_NoCallback();
				}
			}
		}
		
		/// <summary>
		/// Cancel has no button of its own in either mode, so it falls back to OK in OK mode and to
		/// No in Yes/No mode; HideAllBox relies on this to resolve every pending box.
		/// </summary>
		public override void TipsBoxOnCancel()
		{
			if(m_bOkMode)
			{
				if(m_OkCallback != null)
				{
					m_OkCallback();
				}
			}else
			{
				if(m_NoCallback != null)
				{
					m_NoCallback();
				}
			}
		}
	}
	
	/// <summary>
	/// Same as TipsBoxNoData, but each callback receives the object passed in with it, so one
	/// handler can serve several boxes.
	/// </summary>
	private class TipsBoxWithData : TipsBoxElem
	{
		public TipsBoxWithData(string strTips, string strOK, CallBKWithData okCallback, object okData)
		{
			m_bOkMode = true;
			m_strTips = strTips;
			m_strOK = strOK;
			m_OkCallback = okCallback;
			m_OkData = okData;
		}
		
		public TipsBoxWithData(string strTips, string strYes, CallBKWithData yesCallback, object yesData, CallBKWithData noCallback, object noData)
		{
			m_bOkMode = false;
			m_strTips = strTips;
			m_strYes = strYes;
			m_YesCallback = yesCallback;
			m_NoCallback = noCallback;
			
			m_YesData = yesData;
			m_NoData = noData;
		}
		
		public CallBKWithData m_OkCallback;
		public CallBKWithData m_YesCallback;
		public CallBKWithData m_NoCallback;
		
		public object m_OkData;
		public object m_YesData;
		public object m_NoData;
		
		public override void TipsBoxOnOK()
		{
			if(m_bOkMode)
			{
				if(m_OkCallback != null)
				{
					m_OkCallback(m_OkData);
				}
			}
		}
		
		public override void TipsBoxOnYes()
		{
			if(!m_bOkMode)
			{
				if(m_YesCallback != null)
				{
					m_YesCallback(m_YesData);
				}
			}
		}
		
		public override void TipsBoxOnNO()
		{
			if(!m_bOkMode)
			{
				if(m_NoCallback != null)
				{
					m_NoCallback(m_NoData);
				}
			}
		}
		
		public override void TipsBoxOnCancel()
		{
			if(m_bOkMode)
			{
				if(m_OkCallback != null)
				{
					m_OkCallback(m_OkData);
				}
			}else
			{
				if(m_NoCallback != null)
				{
					m_NoCallback(m_NoData);
				}
			}
		}
	}
	
	/// <summary>
	/// Pending boxes, newest on top; only the top one is shown, and a box pushed while another is
	/// open hides the older one until the new one is answered.
	/// </summary>
	private Stack<TipsBoxElem> m_TipsBoxStack = new Stack<TipsBoxElem>();
		
	void Awake()
	{
		// Stored first so the static Show methods and the Messenger events can reach this
		// instance; DontDestroyOnLoad keeps it across scene loads.
		s_TipsBoxControl = this;
		GameObject.DontDestroyOnLoad(gameObject);
		
		// Each event name maps to one Show overload with a matching parameter list; OnDestroy must
		// remove exactly the same pairs.
		Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", ShowOKTipsBox);
		Messenger<string, string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2_2", ShowOKTipsBox);
		Messenger<string, CallBKWithData, object>.AddListener("TIPBOX_SHOW_OK_PARAM3", ShowOKTipsBox);
		Messenger<string, string, CallBKWithData, object>.AddListener("TIPBOX_SHOW_OK_PARAM4", ShowOKTipsBox);
		
		Messenger<string, CallBKNoData, CallBKNoData>.AddListener("TIPBOX_SHOW_YRSNO_PARAM3", ShowYesNoTipsBox);
		Messenger<string, string, CallBKNoData, CallBKNoData>.AddListener("TIPBOX_SHOW_YRSNO_PARAM4", ShowYesNoTipsBox);
		Messenger<string, CallBKWithData, object, CallBKWithData, object>.AddListener("TIPBOX_SHOW_YRSNO_PARAM5", ShowYesNoTipsBox);
		Messenger<string, string, CallBKWithData, object, CallBKWithData, object>.AddListener("TIPBOX_SHOW_YRSNO_PARAM6", ShowYesNoTipsBox);

		Messenger.AddListener("TIPBOX_Hide", HideAllTipsBox);
		
		GlobalFunc.SetFont(gameObject);
		// Starts hidden; HandleTips activates the object when a box is pushed.
		gameObject.SetActive(false);

        if (m_TipsLabel != null)
        {
            m_TipsOriPos = m_TipsLabel.cachedTransform.localPosition.y;
            m_fontSize = m_TipsLabel.cachedTransform.localScale.x;
        }

        Array.ForEach(m_PayTypeSprites, arg => m_PayTypeSpriteDict[arg.PayType] = arg.SpriteString);
	}
	
	void OnDestroy()
	{
		s_TipsBoxControl = null;
		
		Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", ShowOKTipsBox);
		Messenger<string, string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2_2", ShowOKTipsBox);
		Messenger<string, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_OK_PARAM3", ShowOKTipsBox);
		Messenger<string, string, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_OK_PARAM4", ShowOKTipsBox);
		
		Messenger<string, CallBKNoData, CallBKNoData>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM3", ShowYesNoTipsBox);
		Messenger<string, string, CallBKNoData, CallBKNoData>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM4", ShowYesNoTipsBox);
		Messenger<string, CallBKWithData, object, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM5", ShowYesNoTipsBox);
		Messenger<string, string,  CallBKWithData, object, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM6", ShowYesNoTipsBox);
		
		Messenger.RemoveListener("TIPBOX_Hide", HideAllTipsBox);
	}
	
	private static TipsBoxControlTemp s_TipsBoxControl = null;
	
	/// <summary>
	/// The static entry points do nothing if no instance exists. Overloads without a button text
	/// use the "All_OkYes" tips content.
	/// </summary>
	public static void ShowOKTipsBox(string strTips, CallBKNoData okCallback)
	{
        if (s_TipsBoxControl != null)
        {
            string strOK = SystemTips.GetTipsContent("All_OkYes");
            s_TipsBoxControl.ShowOKBoxNoData(strTips, strOK, okCallback);
        }
	}
	
	public static void ShowOKTipsBox(string strTips, string strOK, CallBKNoData okCallback)
	{
        if (s_TipsBoxControl != null)
        {
            s_TipsBoxControl.ShowOKBoxNoData(strTips, strOK, okCallback);
        }
	}
	
    public static void ShowOKTipsBox(string strTips, CallBKWithData okCallback, object okData)
    {
        if (s_TipsBoxControl != null)
        {
            string strOK = SystemTips.GetTipsContent("All_OkYes");
            s_TipsBoxControl.ShowOKBoxWithData(strTips, strOK, okCallback, okData);
        }
    }
		
    public static void ShowOKTipsBox(string strTips, string strOK, CallBKWithData okCallback, object okData)
    {
        if (s_TipsBoxControl != null)
        {
            s_TipsBoxControl.ShowOKBoxWithData(strTips, strOK, okCallback, okData);
        }
    }
	
    public static void ShowYesNoTipsBox(string strTips, CallBKNoData yesCallback, CallBKNoData noCallback)
    {
        if (s_TipsBoxControl != null)
        {
            string strYes = SystemTips.GetTipsContent("All_OkYes");
            s_TipsBoxControl.ShowYesNoBox(strTips, strYes, yesCallback, noCallback);
        }
    }

    /// <summary>
    /// Passes an empty argument array, so the text is shown as given, with no placeholder
    /// substitution and no icons.
    /// </summary>
    public static void ShowYesNoTipsBox(string strTips, string strYes, CallBKNoData yesCallback, CallBKNoData noCallback)
    {
        ShowYesNoTipsBox(strTips, strYes, yesCallback, noCallback, new PayTypeParams[0]);
    }

    public static void ShowYesNoTipsBox(string strTips, string strYes, CallBKNoData yesCallback, CallBKNoData noCallback, params PayTypeParams[] argus)
    {
        if (s_TipsBoxControl != null)
        {
            s_TipsBoxControl.ShowYesNoBox(strTips, strYes, yesCallback, noCallback, argus);
        }
    }
	
    public static void ShowYesNoTipsBox(string strTips, CallBKWithData yesCallback, object yesData, CallBKWithData noCallback, object noData)
    {
        if (s_TipsBoxControl != null)
        {
            string strYes = SystemTips.GetTipsContent("All_OkYes");
            s_TipsBoxControl.ShowYesNoBox(strTips, strYes, yesCallback, yesData, noCallback, noData);
        }
    }
	
    public static void ShowYesNoTipsBox(string strTips, string strYes, CallBKWithData yesCallback, object yesData, CallBKWithData noCallback, object noData)
    {
        if (s_TipsBoxControl != null)
        {
            s_TipsBoxControl.ShowYesNoBox(strTips, strYes, yesCallback, yesData, noCallback, noData);
        }
    }
    
    public static void HideAllTipsBox()
    {
        if (s_TipsBoxControl != null)
        {
            s_TipsBoxControl.HideAllBox();
        }
    }
	
	private void ShowOKBoxNoData(string strTips, string strOK, CallBKNoData okCallback)
	{
		TipsBoxNoData tipsBox = new TipsBoxNoData(strTips, strOK, okCallback);
		
		m_TipsBoxStack.Push(tipsBox);
		
		HandleTips();
	}
	
	private void ShowOKBoxWithData(string strTips, string strOK, CallBKWithData okCallback, object okData)
	{
		TipsBoxWithData tipsBox = new TipsBoxWithData(strTips, strOK, okCallback, okData);
		m_TipsBoxStack.Push(tipsBox);
		
		HandleTips();
	}
	
    /// <summary>
    /// Replaces each {i} placeholder in strTips with argus[i].Num followed by blank spaces as wide
    /// as the icon, and places the icon sprite over those spaces. An argument whose pay type has no
    /// mapping drops its placeholder and shows nothing.
    /// </summary>
    private void ShowYesNoBox(string strTips, string strYes, CallBKNoData yesCallback, CallBKNoData noCallback, params PayTypeParams[] argus)
    {
        List<KeyValuePair<AtlasSpriteString, Vector3>> icons = new List<KeyValuePair<AtlasSpriteString, Vector3>>();
        if (argus.Length > 0)
        {
            UISprite sprite = null;
            AtlasSpriteString spriteString = null;
            int i = 0;
            // Pool sprites are reused for as many arguments as the pool already holds; the second
            // loop creates sprites for the rest.
            int count = Mathf.Min(m_MoneySprites.Count, argus.Length);
            int curIndex = 0;
            int lastIndex = 0;
            float printedSize = 0f;
            float differSize = 0f;
            int lineCount = 0;
            
            StringBuilder sb = new StringBuilder();
            int space = 0;

            for (; i < count; i++)
            {
                curIndex = strTips.IndexOf("{" + i + "}");
                sb.Append(strTips.Substring(lastIndex, curIndex - lastIndex));
                lastIndex = curIndex + ("{" + i + "}").Length;
                m_PayTypeSpriteDict.TryGetValue(argus[i].PayType, out spriteString);
                if (spriteString != null)
                {
                    sprite = m_MoneySprites[i];
                    sprite.gameObject.SetActive(true);
                    sprite.atlas = spriteString.Atlas;
                    sprite.spriteName = spriteString.SpriteName;
                    sb.Append(argus[i].Num);

                    // Width of all text so far, including this number, in label units. Example:
                    // lineWidth 300 and width 420 give lineCount 1 and a remainder of 120, so the
                    // icon sits 60 units right of the label position and one m_fontSize lower.
                    printedSize = GlobalValue.s_UIFont.CalculatePrintedSize(sb.ToString(), true, UIFont.SymbolStyle.Colored).x * m_fontSize;
                    differSize = m_TipsLabel.lineWidth - printedSize;

                    lineCount = (int)(printedSize / m_TipsLabel.lineWidth);
                    printedSize -= lineCount * m_TipsLabel.lineWidth;

                    sprite.cachedTransform.localPosition = m_TipsLabel.cachedTransform.localPosition + new Vector3(0.5f * printedSize, -lineCount * m_fontSize);
                    sprite.cachedTransform.localScale = new Vector3(m_fontSize, m_fontSize, 1f);
                    icons.Add(new KeyValuePair<AtlasSpriteString, Vector3>(spriteString, sprite.cachedTransform.localPosition));

                    // Pads with (int)relativeSize.x spaces, so the following text and the next
                    // width measurement include the icon's gap.
                    space = (int)sprite.relativeSize.x;
                    sb.Append(new string(' ', space));
                }
            }

            count = argus.Length;
            for (; i < count; i++)
            {
                curIndex = strTips.IndexOf("{" + i + "}");
                sb.Append(strTips.Substring(lastIndex, curIndex - lastIndex));
                lastIndex = curIndex + ("{" + i + "}").Length;
                m_PayTypeSpriteDict.TryGetValue(argus[i].PayType, out spriteString);
                if (spriteString != null)
                {
                    // The pool is exhausted, so a new sprite is added under the panel and kept in
                    // m_MoneySprites for later boxes.
                    sprite = NGUITools.AddSprite(m_TipsPanel.gameObject, spriteString.Atlas, spriteString.SpriteName);
                    sb.Append(argus[i].Num);

                    printedSize = GlobalValue.s_UIFont.CalculatePrintedSize(sb.ToString(), true, UIFont.SymbolStyle.Colored).x * m_fontSize;
                    differSize = m_TipsLabel.lineWidth - printedSize;

                    lineCount = (int)(printedSize / m_TipsLabel.lineWidth);
                    printedSize -= lineCount * m_TipsLabel.lineWidth;

                    sprite.cachedTransform.localPosition = m_TipsLabel.cachedTransform.localPosition + new Vector3(0.5f * printedSize, -lineCount * m_fontSize);
                    sprite.cachedTransform.localScale = new Vector3(m_fontSize, m_fontSize, 1f);

                    space = (int)sprite.relativeSize.x;
                    sb.Append(new string(' ', space));
                    icons.Add(new KeyValuePair<AtlasSpriteString, Vector3>(spriteString, sprite.cachedTransform.localPosition));
                    m_MoneySprites.Add(sprite);
                }
            }

            // i now equals argus.Length, so this hides any pooled sprites beyond the arguments of
            // this box.
            count = m_MoneySprites.Count;
            for (; i < count; i++)
            {
                m_MoneySprites[i].gameObject.SetActive(false);
            }

            // Appends the text after the last placeholder.
            sb.Append(strTips.Substring(lastIndex));
            strTips = sb.ToString();
        }
		TipsBoxNoData tipsBox = new TipsBoxNoData(strTips, strYes, yesCallback, noCallback, argus);
		tipsBox.m_Icons = icons;
		m_TipsBoxStack.Push(tipsBox);
		
		HandleTips();
	}

	private void ShowYesNoBox(string strTips, string strYes, CallBKWithData yesCallback, object yesData, CallBKWithData noCallback, object noData)
	{
		TipsBoxWithData tipsBox = new TipsBoxWithData(strTips, strYes, yesCallback, yesData, noCallback, noData);
		m_TipsBoxStack.Push(tipsBox);
		
		HandleTips();
	}
	
	/// <summary>
	/// Resolves every pending box through its cancel handler, newest first, then hides the dialog
	/// without calling AdjustTips.
	/// </summary>
	private void HideAllBox()
	{
		while(m_TipsBoxStack.Count > 0)
		{
			TipsBoxElem tipsBox = m_TipsBoxStack.Pop();
			tipsBox.TipsBoxOnCancel();
		}
		
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Redraws the dialog from one entry. The first icon-count pooled sprites are restored from the
	/// entry's saved icons and the rest are hidden, so a box with data or without arguments shows
	/// no icons.
	/// </summary>
	private void SetTipsBox(TipsBoxElem tipsBox)
	{
		m_TipsLabel.text = tipsBox.m_strTips;
        m_TipsPanel.ResetPosition();

        TipsBoxNoData noData = tipsBox as TipsBoxNoData;
        int used = (noData != null && noData.m_Icons != null) ? noData.m_Icons.Count : 0;
        for (int k = 0; k < m_MoneySprites.Count; k++)
        {
            UISprite icon = m_MoneySprites[k];
            icon.gameObject.SetActive(k < used);
            if (k < used)
            {
                icon.atlas = noData.m_Icons[k].Key.Atlas;
                icon.spriteName = noData.m_Icons[k].Key.SpriteName;
                icon.cachedTransform.localPosition = noData.m_Icons[k].Value;
            }
        }
		
		if(tipsBox.m_bOkMode)
		{
			m_OkButton.gameObject.SetActive(true);
			m_YesButton.gameObject.SetActive(false);
			m_NoButton.gameObject.SetActive(false);
			
			m_OKLabel.text = tipsBox.m_strOK;
        }
        else
        {
			m_OkButton.gameObject.SetActive(false);
			m_YesButton.gameObject.SetActive(true);
			m_NoButton.gameObject.SetActive(true);
			
			m_YesLabel.text = tipsBox.m_strYes;
		}
	}
	
	/// <summary>
	/// When showing and the text fits without vertical scrolling, moves the label to the clip
	/// range's y plus twice the clip softness plus m_AdjustSize; when the text scrolls, the label
	/// keeps its current y. When hiding, restores the y saved in Awake.
	/// </summary>
	private void AdjustTips(bool isNeedRefresh)
	{
		if(m_TipsLabel != null)
        {
			Vector3 localPos = m_TipsLabel.cachedTransform.localPosition;
			
			if(isNeedRefresh)
            {
				if(!m_TipsPanel.shouldMoveVertically)
                {
					localPos.y = m_TipsPanel.panel.clipRange.y + m_TipsPanel.panel.clipSoftness.y * 2 + m_AdjustSize;				
				}
			}
            else
            {
				localPos.y = m_TipsOriPos;
			}
			
			m_TipsLabel.cachedTransform.localPosition = localPos;
		}
	}
	
	/// <summary>
	/// Called after each push or pop to show the new top entry, or to hide the dialog once the
	/// stack is empty.
	/// </summary>
	private void HandleTips()
	{
		if(m_TipsBoxStack.Count > 0)
		{
			gameObject.SetActive(true);
			
			TipsBoxElem tipsBox = m_TipsBoxStack.Peek();
			SetTipsBox(tipsBox);
			
			AdjustTips(true);
        }
        else
        {
			AdjustTips(false);
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Each click handler pops the top box even when the mode does not match, so a mismatched click
	/// discards the box without calling anything.
	/// </summary>
	private void OnClickOK()
	{
		if(m_TipsBoxStack.Count > 0)
		{
			// Popping before the callback lets the callback push a new box, which HandleTips then
			// shows instead of the one just answered.
			TipsBoxElem tipsBox = m_TipsBoxStack.Pop();
			tipsBox.TipsBoxOnOK();
		}
		
		HandleTips();
	}
	
	private void OnClickYes()
	{
		if(m_TipsBoxStack.Count > 0)
		{
			TipsBoxElem tipsBox = m_TipsBoxStack.Pop();
			tipsBox.TipsBoxOnYes();
		}
		
		HandleTips();
	}
	
	private void OnClickNo()
	{
		if(m_TipsBoxStack.Count > 0)
		{
			TipsBoxElem tipsBox = m_TipsBoxStack.Pop();
			tipsBox.TipsBoxOnNO();
		}
		
		HandleTips();
	}
	
	private void OnClickCancel()
	{
		if(m_TipsBoxStack.Count > 0)
		{
			TipsBoxElem tipsBox = m_TipsBoxStack.Pop();
			tipsBox.TipsBoxOnCancel();
		}
		
		HandleTips();
	}
}

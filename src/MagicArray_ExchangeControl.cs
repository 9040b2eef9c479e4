/*
 * Runs the magic array exchange panel: it requests the exchange list or a paid refresh from the
 * server, then feeds pages of the cached list to the page cell that asked for them. Server replies
 * arrive through handlers registered in Start; a list reply rebuilds the header labels and either
 * builds the paged list once or refreshes the current page. A page cell calls RequestSearch, which
 * starts a coroutine that waits until the list has been built before filling that cell. The
 * refresh button checks the player's currency before sending a refresh request, with optional
 * confirmation and shortfall prompts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Common;
using EResult = LoveDance.Client.Network.ErrorCode;
using MarkType = LoveDance.Client.Common.Money_Type;

/// <summary>
/// Keeps the exchange unit waiting for data and a list-built flag that gate page filling, so the
/// order of server replies and cell searches matters.
/// </summary>
public class MagicArray_ExchangeControl : NetMonoBehaviour
{
  
    [SerializeField] private MagicArray_TipsControl m_TipsCtrl;
    [SerializeField] private MagicArray_ExchangeList m_ExchangeList;
    [SerializeField] private UILabel m_LabelLWCoinName;
    [SerializeField] private UILabel m_LabelLWCoinCount;
    [SerializeField] private UISprite m_ExchangeSprite;
    [SerializeField] private UISprite m_ExchangeBindSprite;

    /// <summary>
    /// Set by both list requests and cleared by the next page search, so the first page shown after
    /// a fresh list or refresh is always page 0.
    /// </summary>
    bool m_bShowFirstPage = false;
    private bool m_bNeedTips = true;
  
    /// <summary>
    /// Passed to ReinitList as its page argument; it is reset to 2 before each first build of the
    /// list.
    /// </summary>
    private int m_nPageCount = 2;

    /// <summary>
    /// False until the first list reply has built the list; InitList waits on it, and
    /// ClearExchangeInfo resets it so the next reply builds the list again.
    /// </summary>
    private bool m_bListInit = false;
    /// <summary>
    /// The page cell whose search is pending or was last served; InitList fills this cell once the
    /// list is ready.
    /// </summary>
    private MagicArray_ExchangeUnit m_ExchangeUnit = null;


    public void RequestExchangeList()
    {
        // Sent with the current bind flag; waiting ends on either the list reply or the
        // refresh-fail message.
        m_bShowFirstPage = true;

        GameMsg_C2S_RequestExchangeList msg = new GameMsg_C2S_RequestExchangeList();
        msg.m_nIsBindExchange = GetIsBindExchange();
        NetworkMgr.SendMsg(msg);

        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestExchangeListRes,GameMsgType.MSG_S2C_RequestRefreshExchangeListFail);
    }

    public void RequestRefreshExchangeList()
    {
        // Unlike the plain list request, this also sends the current magic array index, and it
        // shares the same reply and fail messages.
        m_bShowFirstPage = true;

        GameMsg_C2S_RequestRefreshExchangeList msg = new GameMsg_C2S_RequestRefreshExchangeList();
        msg.m_nIsBindExchange = GetIsBindExchange();
        msg.m_nMagicArrayId = MagicArrayData.m_nCurMagicArrayIndex;
        NetworkMgr.SendMsg(msg);
      
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestExchangeListRes, GameMsgType.MSG_S2C_RequestRefreshExchangeListFail);
    }

    /// <summary>
    /// Index is the server-side exchange slot carried by the clicked item; the result comes back
    /// through OnGetExchangeItemRes.
    /// </summary>
    public void RequestExchangeItem(ushort index)
    {
        GameMsg_C2S_RequestDoExchangeItem msg = new GameMsg_C2S_RequestDoExchangeItem();
        msg.m_nIndex = index;
        msg.m_nIsBindExchange = GetIsBindExchange();
        NetworkMgr.SendMsg(msg);
    }

    /// <summary>
    /// Called on close; hiding the cell also makes it call DestorySearch, so the unit reference
    /// ends up null either way.
    /// </summary>
    public void ClearExchangeInfo()
    {
        m_LabelLWCoinName.text = string.Empty;
        m_LabelLWCoinCount.text = string.Empty;
        m_bListInit = false;
        if (m_ExchangeUnit != null)
        {
            m_ExchangeUnit.OnCellHide();
            m_ExchangeUnit = null;
        }
    }

    /// <summary>
    /// The argument is ignored; any pending unit is dropped, whichever unit calls this.
    /// </summary>
    public void DestorySearch(MagicArray_ExchangeUnit exchangeUnit)
    {
        m_ExchangeUnit = null;
    }

    /// <summary>
    /// Page and page size come from the cell itself; the page may be overridden to 0 if a new list
    /// was just requested.
    /// </summary>
    public void RequestSearch(MagicArray_ExchangeUnit exchangeUnit)
    {
        m_ExchangeUnit = exchangeUnit;
        RequestExchangeList(exchangeUnit.ExchangePage, exchangeUnit.ExchangeCount);
    }


    /// <summary>
    /// True only when the current magic array index is 3. This value goes into every request and
    /// picks which currency sprite is shown.
    /// </summary>
    public bool GetIsBindExchange()
    {
        return MagicArrayData.m_nCurMagicArrayIndex == 3;
    }

    void Start()
    {
        // The list handler ignores the message body and reads the already updated MagicArrayData.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestExchangeListRes, OnGetExchangeList);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestDoExchangeItemRes, OnGetExchangeItemRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestRefreshExchangeListFail,OnRefreshFail);
    }

    private void OnGetExchangeList(GameMsgBase msg)
    {
        InitExchangeInfo();
    }

    private void OnGetExchangeItemRes(GameMsgBase msg)
    {
        // The header and list are only rebuilt on success, but a tip is shown for every result,
        // keyed by appending the numeric error type to the tip name.
        GameMsg_S2C_RequestDoExchangeItemRes res = msg as GameMsg_S2C_RequestDoExchangeItemRes;
        if (res != null)
        { 
           if(res.m_nErrorType == (byte)EResult.Success)
           {
               InitExchangeInfo();
           }

           string content = SystemTips.GetTipsContent("MagicArray_ExchangeRes_" + res.m_nErrorType.ToString());
           TipsBoxMgr.ShowOKTipsBox(content, null);   
        }
    }

    private void OnRefreshFail(GameMsgBase msg)
    {
        GameMsg_S2C_RequestRefreshExchangeListFail res = msg as GameMsg_S2C_RequestRefreshExchangeListFail;
        if (res != null)
        {
            if (res.m_nErrorType != (byte)EResult.Success)
            {
                string content = SystemTips.GetTipsContent("MagicArray_RefreshExchangeRes_" + res.m_nErrorType.ToString());

                // Error type 4 gets a Yes/No box whose second button leads to recharge; every
                // other failure code gets a plain OK box.
                if (res.m_nErrorType == 4)
                {
                    string button2Text = SystemTips.GetTipsContent("Goods_Recharge");
                    TipsBoxMgr.ShowYesNoTipsBox(content, button2Text, DoRecharge, null);
                }
                else
                {
                    TipsBoxMgr.ShowOKTipsBox(content, null);   
                }
            }
        }
    }

    void RequestExchangeList(int page,int count)
    {
        // Consumes the first-page flag. For example, a cell asking for page 2 right after a
        // refresh is served page 0 instead.
        if(m_bShowFirstPage)
        {
            page = 0;
        }
        m_bShowFirstPage = false;
        List<MagicArrayExchangeInfo> listExchangeInfo = MagicArrayData.GetExchangListBytePage(page, count);
        // Cancels any earlier InitList still waiting, so only the latest search fills a cell. The
        // total passed is the full cached list length, not the page slice.
        StopAllCoroutines();
        StartCoroutine(InitList(page,MagicArrayData.m_ListExchangeInfo.Count, listExchangeInfo)); 
    }

    private IEnumerator InitList(int page, int totle, List<MagicArrayExchangeInfo> exchangeList)
    {
        // Polls once per frame until InitExchangeInfo has built the list.
        while (!m_bListInit)
        {
            yield return null;
        }

        m_ExchangeUnit.InitExchanges(page, totle, exchangeList);
    }

    private void InitExchangeInfo()
    {
        string itemName = string.Empty;       
        CItemInfo itemInfo = ItemDataMgr.GetByID(MagicArrayData.m_nExchangeItemID);
        if(itemInfo!=null)
        {
            itemName = itemInfo.m_strName;
            SwitchExchangeSprite();
        }
        // If the exchange item id is unknown, the name stays empty and the sprites are left as
        // they were.
        m_LabelLWCoinName.text = SystemTips.GetTipsContent("MagicArray_ExchangeTips",new string[]{string.Empty,itemName});

        uint hasCount = 0;
        PlayerBase player = CommonLogicData.MainPlayer;
        if(player!=null&&player.RoleItem!=null)
        {
            // Counts every copy of the exchange item the player holds; with no player or inventory
            // the label shows 0.
            hasCount = player.RoleItem.GetAllItemTotalCount(MagicArrayData.m_nExchangeItemID);
        }
        m_LabelLWCoinCount.text =  hasCount.ToString();

        // After the first reply only the visible page is refreshed; the first reply builds the
        // grid and only then sets m_bListInit, which lets a waiting InitList go ahead.
        if (m_bListInit)
        {
            m_ExchangeList.RefreshCurrent();
        }
        else
        {           
            m_nPageCount = 2;
            m_ExchangeList.ReinitList(m_nPageCount);
            m_bListInit = true;
        }
    }

    void OnClickCloseBtn()
    {
        ClearExchangeInfo();
        gameObject.SetActive(false);
    }

    private void OnClickRefreshBtn()
    {
        // The required amount is boxed into the tip box data and unboxed by CheckMoney, so it has
        // to stay a uint.
        uint needCount = (uint)MagicArrayData.m_nExchangeMoneyCount;
        // With tips turned off through SetNeedShowTips, the confirmation is skipped and the money
        // check runs at once.
        if (m_bNeedTips)
        {
            string moneyName = GetMoneyName(MagicArrayData.m_nExchangeMoneyType);
            string strCount = MagicArrayData.m_nExchangeMoneyCount.ToString();
            string strRefreshTips = SystemTips.GetTipsContent("MagicArray_RefreshExchange", new string[] { string.Empty, strCount, moneyName });
            m_TipsCtrl.gameObject.SetActive(true);
            m_TipsCtrl.ShowTipBoxWithData(strRefreshTips, CheckMoney, needCount,null,null,gameObject);
        }
        else
        {
            CheckMoney(needCount);
        }
    }

    private void SwitchExchangeSprite()
    {
        bool isBindExchange = GetIsBindExchange();
        UIUtils.SetActive(m_ExchangeSprite, !isBindExchange);
        UIUtils.SetActive(m_ExchangeBindSprite, isBindExchange);      
    }

    private string GetMoneyName(byte moneyType)
    {
        // Any money type other than the three handled gives an empty name in the refresh tip.
        string moneyName = string.Empty;
        if (moneyType == (byte)MarkType.MONEY_TICKET)
        {
            moneyName = SystemTips.GetTipsContent("Goods_Mcoin");

        }
        else if(moneyType == (byte)MarkType.MONEY_TICKET_BIND)
        {
            moneyName = SystemTips.GetTipsContent("Goods_MbindCoin");

        }
        else if(moneyType == (byte)MarkType.MONEY_GOLD)
        {
            moneyName = SystemTips.GetTipsContent("Goods_Gold");
        }

        return moneyName;
    }
  
    private uint GetMoneyPlayerCount(byte moneyType)
    {
        // Gives 0 when there is no main player or attributes, or when the money type is not one of
        // the three handled.
        uint count = 0;
        PlayerBase player = CommonLogicData.MainPlayer;
        if(player!=null&&player.RoleAttr!=null)
        {
            if (moneyType == (byte)MarkType.MONEY_TICKET)
            {
                count = player.RoleAttr.Pt;
            }
            else if (moneyType == (byte)MarkType.MONEY_TICKET_BIND)
            {
                count = player.RoleAttr.PtBind;
            }
            else if (moneyType == (byte)MarkType.MONEY_GOLD)
            {
                count = player.RoleAttr.Money;
            }
        }
		
        return count;
    }

    void CheckMoney(System.Object moneyCost)
    {
        uint needCount = (uint)moneyCost;
        uint playerCount = GetMoneyPlayerCount(MagicArrayData.m_nExchangeMoneyType);
        // Enough money sends the refresh at once. Otherwise the shortfall is computed without
        // underflow, since playerCount is less than needCount here; for example, needing 50 with
        // 20 held gives a shortfall of 30.
        if(playerCount >= needCount)
        {
            RequestRefreshExchangeList();             
        }
        else
        {
            string tipStr = string.Empty;

            uint lackCount = needCount - playerCount;        
            if (MagicArrayData.m_nExchangeMoneyType == (byte)MarkType.MONEY_TICKET)
            {
                // A ticket shortfall goes to the recharge prompt and no refresh is sent.
                RequestRecharge();          
            }
            else if (MagicArrayData.m_nExchangeMoneyType == (byte)MarkType.MONEY_TICKET_BIND)
            {
                tipStr = SystemTips.GetTipsContent("MagicArray_NotEnoughMBbind", new string[] { string.Empty, lackCount.ToString() });

                // For bind tickets and gold, answering Yes still sends the refresh request, so the
                // server decides the outcome. Unhandled money types do nothing.
                TipsBoxMgr.ShowYesNoTipsBox(tipStr, RequestRefreshExchangeList, null);
            }
            else if (MagicArrayData.m_nExchangeMoneyType == (byte)MarkType.MONEY_GOLD)
            {
                tipStr = SystemTips.GetTipsContent("MagicArray_NotEnoughGlodCoin", new string[] { string.Empty, lackCount.ToString() });

                TipsBoxMgr.ShowYesNoTipsBox(tipStr, RequestRefreshExchangeList, null);
            }
        }
    }


    private void RequestRecharge()
    {
        string tipStr = string.Empty;

        // The recharge prompt appears only when the recharge function switch is on and charging is
        // open; otherwise a plain not-enough-money box is shown.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) &&
            SystemSetting.IsOpenCharge())
        {
            tipStr = SystemTips.GetTipsContent("MagicArray_NotEnoughMB");

            string button2Text = SystemTips.GetTipsContent("Goods_Recharge");
            TipsBoxMgr.ShowYesNoTipsBox(tipStr, button2Text, DoRecharge, null);
        }
        else
        {
            tipStr = SystemTips.GetTipsContent("MagicArray_NotEnoughMoney");
            TipsBoxMgr.ShowOKTipsBox(tipStr, null);
        }
    }

    void DoRecharge()
    {
        MainLogic.RequestRecharge();
    }

    /// <summary>
    /// Controls whether OnClickRefreshBtn shows the cost confirmation before checking money.
    /// </summary>
    public void SetNeedShowTips(bool need)
    {
       this.m_bNeedTips = need;
    }

}

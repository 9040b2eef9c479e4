/*
 * Defines the actions run from item tip jump entries. The abstract base holds the parsed jump data
 * and the target window flag. A static factory maps each EItemTips_jump value to a constructor
 * lambda, and CreateJumpControl picks the one for the data's target. Some subclasses open their
 * window at once through OpenTarget, which hides the listed windows and then shows the target.
 * Others send a request and set OnMsgHandle so the owning window finishes the jump when the reply
 * arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Data;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Logic.ClothDecompose;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.StarMentor;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Data.Item;

public abstract class ItemTips_jump
{
    //EJumpTarget，只有EJumpTarget类型，而没有subParam类型，但是配表是有“|”，因为这边是按"|"去分割解析的，所以在配表时，还是加上“|”
    static Dictionary<EItemTips_jump, CallbackReturn<ItemTips_jump, ItemTips_jumpData>> s_JupmFactory;

    /// <summary>
    /// Returns null or empty on success or when the result is deferred. Otherwise it returns text
    /// that the window resolves through SystemTips and shows.
    /// </summary>
    public abstract string Jump();

    /// <summary>
    /// The static constructor fills the factory once before first use. Dictionary.Add throws on a
    /// repeated key, so each target can be registered only once.
    /// </summary>
    static ItemTips_jump()
    {
        s_JupmFactory = new Dictionary<EItemTips_jump, CallbackReturn<ItemTips_jump, ItemTips_jumpData>>();

        #region mall
        s_JupmFactory.Add(EItemTips_jump.JumpToMall, (ItemTips_jumpData t) =>
        {
            return new ItemTips_jumpMall(t);
        });
        #endregion
        #region activity
        s_JupmFactory.Add(EItemTips_jump.JumpToActivity, (ItemTips_jumpData t) =>
        {
            return new ItemTips_jumpActivity(t);
        });
        #endregion
        #region mishu
        s_JupmFactory.Add(EItemTips_jump.JumpToQuest, (ItemTips_jumpData t) =>
        {
            return new ItemTips_jumpQuest(t);
        });
        #endregion
        #region 魔法阵
        s_JupmFactory.Add(EItemTips_jump.JumpToMagicArry, (ItemTips_jumpData t) =>
        {
            return new ItemTips_jumpMagicArray(t);
        });
        #endregion
        #region 服装分解
        s_JupmFactory.Add(EItemTips_jump.JumpToClothesDecompose, (ItemTips_jumpData t) =>
        {
            // Clothes decompose and lantern share ItemTips_JumpImp and differ only in the window
            // flag.
            return new ItemTips_JumpImp(t, UIFlag.ui_clothdecompose);
        });
        #endregion
        #region starMentor
        s_JupmFactory.Add(EItemTips_jump.JumpToStarMentor, (ItemTips_jumpData t) =>
        {
            return new ItemTips_JumpStarMentor(t);
        });
        #endregion
        #region 星探
        s_JupmFactory.Add(EItemTips_jump.JumpToStarFollow, (ItemTips_jumpData t) =>
        {
            // Star follow passes a fixed StarShowParam with m_IsShowScene set to false as the
            // window data, instead of the sub-parameter.
            StarShowParam param = new StarShowParam();
            param.m_IsShowScene = false;
            return new ItemTips_JumpExData(t, UIFlag.ui_starshow, param);
        });
        #endregion
        #region 灯笼
        s_JupmFactory.Add(EItemTips_jump.JumpToLantern, (ItemTips_jumpData t) =>
        {
            return new ItemTips_JumpImp(t, UIFlag.ui_lanternshop);
        });
        #endregion
        #region 少儿探索
        s_JupmFactory.Add(EItemTips_jump.JumpToChildExplore, (ItemTips_jumpData t) =>
        {
            return new ItemTips_JumpChildExplore(t);
        });
        #endregion
    }

    public ItemTips_jump(ItemTips_jumpData t, UIFlag f)
    {
        JumpData = t;
        TargetUIFlag = f;
    }

    public EItemTips_jump JumpType
    {
        get { return JumpData != null ? JumpData.m_target : EItemTips_jump.None; }
    }
    public UIFlag TargetUIFlag { get; private set; }

    public ItemTips_jumpData JumpData { get; private set; }
    public CallbackReturn<bool, GameMsgBase> OnMsgHandle { get; protected set; }     //执行完某个操作之后，收到消息的响应之后执行的操作，一般是关闭itemTip窗口，跳转界面等

    /// <summary>
    /// True by default, so the window closes the tip before calling Jump.
    /// </summary>
    public virtual bool HideOnClick { get { return true; } }

    protected void OpenTarget(object exData)
    {
        OpenOtherUI(exData);
    }

    /// <summary>
    /// 这个方法中才是真正的跳转到其它界面的操作
    /// </summary>
    /// <param name="exData"></param>
    private void OpenOtherUI(object exData)
    {
        if (JumpData == null)
        {
            return;
        }
        // Each listed window is hidden only if it is currently showing.
        if (JumpData.m_hideWnd != null)
        {
            UIFlag wnd = UIFlag.none;
            for (int i = 0; i < JumpData.m_hideWnd.Length; i++)
            {
                wnd = JumpData.m_hideWnd[i];
                if (UIMgr.IsUIShowing(wnd))
                {
                    UIMgr.HideUI(wnd);
                }
            }
        }
        // When the recorded previous window is the target itself, none is passed as the second
        // argument. Example: m_preWnd ui_mall with target ui_mall gives none. The last argument
        // still receives m_preWnd.
        UIFlag jumpingFlag = (UIFlag)(JumpData.m_preWnd == TargetUIFlag ? UIFlag.none : JumpData.m_preWnd);
        UIMgr.ShowUISync(TargetUIFlag, jumpingFlag, exData, JumpData.m_preWnd);
    }

    public static ItemTips_jump CreateJumpControl(ItemTips_jumpData t)
    {
        ItemTips_jump ret = null;
        // Returns null for null data or an unregistered target, which leaves the list entry's
        // JumpCtrl null.
        if (t == null || null == s_JupmFactory || !s_JupmFactory.ContainsKey(t.m_target))
        {
            return null;
        }
        CallbackReturn<ItemTips_jump, ItemTips_jumpData> cb = s_JupmFactory[t.m_target];
        if (null == cb)
        {
            return null;
        }
        ret = cb(t);
        return ret;
    }
}


/// <summary>
/// /商城跳转
/// </summary>
public class ItemTips_jumpMall : ItemTips_jump
{
    public ItemTips_jumpMall(ItemTips_jumpData t) : base(t, UIFlag.ui_mall)
    {
        // This changes the shared jump data itself, so the cart below is always called with none
        // as the previous window.
        t.m_preWnd = UIFlag.none;
    }

    public override string Jump()
    {
        string tips = string.Empty;
        if (string.IsNullOrEmpty(JumpData.m_ExtraData))
        {
            tips = "Recharge_MallUintCantFind";
        }
        else
        {
            //ExtraData为商城商品ID数组，多个ID用“/”连接

            string[] goodsIDs = JumpData.m_ExtraData.Split('/');
            uint goodsID = 0;
            bool isValid = false;
            List<uint> lstValidsIDs = new List<uint>();
            for (int i = 0, length = goodsIDs.Length; i < length; i++)
            {
                if (uint.TryParse(goodsIDs[i], out goodsID))    //字符是否转换成功
                {
                    if (MallGoodsData.GetMallGoods(goodsID) != null)
                    {
                        CItemInfo item = ItemDataMgr.GetByID(goodsID);
                        if (item != null)
                        {
                            isValid = true;
                            lstValidsIDs.Add(goodsID);
                        }
                    }
                }
                else
                {
                    Debug.LogError("ItemTips_jumpMall.Jump : the config of extraData has non numerical character!");
                }
            }
            if (isValid)
            {
                CartControl.CallMallCart(CartControl.CartType.Mall, lstValidsIDs, this.JumpData.m_preWnd);
            }
            else
            {
                tips = "Recharge_MallUintCantFind";
            }
        }
        return tips;
    }
}

/// <summary>
/// 活动跳转
/// </summary>
public class ItemTips_jumpActivity : ItemTips_jump
{
    public ItemTips_jumpActivity(ItemTips_jumpData t) : base(t, UIFlag.ui_activitycenter)
    {
    }

    public override string Jump()
    {
        string tips = null;
        ActCenWndParam wndparam = null;
        if (AllActivityData.m_AllActList != null)
        {
            foreach (AllActivityInfo info in AllActivityData.m_AllActList)
            {
                // The cast to byte truncates, so a sub-parameter of 258 matches activity type 2.
                if (info != null && info.m_ActivityType == (byte)JumpData.m_subParam)
                {
                    wndparam = new ActCenWndParam();
                    wndparam.m_ActType = (byte)JumpData.m_subParam;
                    break;
                }
            }
            if (wndparam == null)
            {
                tips = "itemJumpError_activityInvalid";
            }
        }
        else
        {
            tips = "itemJumpError_activityInvalid";
        }
        if (string.IsNullOrEmpty(tips))
        {
            // Opens the activity center with a parameter selecting the matched activity type.
            OpenTarget(wndparam);
        }
        return tips;
    }
}

/// <summary>
/// 秘术跳转
/// </summary>
public class ItemTips_jumpQuest : ItemTips_jump
{
    public ItemTips_jumpQuest(ItemTips_jumpData t) : base(t, UIFlag.ui_mishu)
    {
    }
    public override string Jump()
    {
        // The sub-parameter is boxed and passed as the window data.
        OpenTarget(JumpData.m_subParam);
        return null;
    }
}

/// <summary>
/// 魔法阵跳转
/// </summary>
public class ItemTips_jumpMagicArray : ItemTips_jump
{
    public ItemTips_jumpMagicArray(ItemTips_jumpData t) : base(t, UIFlag.ui_magicarray)
    {
        // Set in the constructor so that the window can store it when the entry is clicked.
        OnMsgHandle = OnSyncMagicArrayConfig;
    }

    public override bool HideOnClick { get { return false; } }

    public override string Jump()
    {
        // When the magic array switch is off, nothing is sent and null is returned, so no message
        // is shown and the tip stays open.
        if(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray))
        {
            GameMsg_C2S_RequestMagicArrayConfig msg = new GameMsg_C2S_RequestMagicArrayConfig();
            NetworkMgr.SendMsg(msg);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
        }

        return null;
    }

    private bool OnSyncMagicArrayConfig(GameMsgBase msg)
    {
        // Returning false for other message types keeps the handler pending in the window.
        if (msg == null || msg.getMsgType() != GameMsgType.MSG_S2C_SyncMagicArrayConfig)
        {
            return false;
        }
        if(MagicArrayData.IsOpen && MagicArrayData.GetMagicArrayInfoByIndex((ushort)JumpData.m_subParam) != null)
        {
            // The tip is closed here because HideOnClick is false for this jump.
            UIMgr.CloseUI(UIMgr.GetUIWnd(UIFlag.ui_itemtip));
            OpenTarget(JumpData.m_subParam);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("MagicArray_NotOpen"));
        }

        // Returns true whether or not the array is open, so the window drops the handler after
        // this reply.
        return true ;
    }
}
/// <summary>
/// 分解服装跳转
/// </summary>
public class ItemTips_JumpImp : ItemTips_jump
{
    public ItemTips_JumpImp(ItemTips_jumpData data, UIFlag flag) : base(data, flag)
    {
    }

    public override string Jump()
    {
        // Only the clothes decompose target checks an open state; the lantern target always opens.
        if (TargetUIFlag == UIFlag.ui_clothdecompose && !ClothDecomposeData.IsOpen)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("ClothCompose_EventNotOpen"));
        }
        else
        {
            OpenTarget(JumpData.m_subParam);
        }
        return null;
    }
}

/// <summary>
/// 带附加数据的跳转
/// </summary>
public class ItemTips_JumpExData : ItemTips_jump
{
    object m_ExData ;
    public ItemTips_JumpExData(ItemTips_jumpData data, UIFlag flag, object exData) : base(data, flag)
    {
        m_ExData = exData;
    }

    public override string Jump()
    {
        OpenTarget(m_ExData);
        return null;
    }
}

/// <summary>
/// 星伴君跳转
/// </summary>
public class ItemTips_JumpStarMentor : ItemTips_jump
{
    public ItemTips_JumpStarMentor(ItemTips_jumpData data) : base(data, UIFlag.ui_starmentor)
    {
        // Set in the constructor; despite its name, this handler finishes the jump on
        // MSG_S2C_GetParcloseBriefInfoResult.
        OnMsgHandle = OnSyncMagicArrayConfig;
    }

    public override bool HideOnClick { get { return false; } }

    public override string Jump()
    {
        if (!SystemManager.SysMgr.GetFunctionState(FunctionSwitch.StarMentor))
        {
            return "StarMentor_NotOpen";
        }
        InstanceBase<StarMentorMsgSender>.Instance.EnterStarMentor();
        return null;
    }

    private bool OnSyncMagicArrayConfig(GameMsgBase msg)
    {
        if (msg == null || msg.getMsgType() != GameMsgType.MSG_S2C_GetParcloseBriefInfoResult)
        {
            return false;
        }
        // If the world or star mentor score window is showing, the scene switch is skipped, but
        // true is still returned so the handler is cleared.
        if (UIMgr.IsUIShowing(UIFlag.ui_world) || UIMgr.IsUIShowing(UIFlag.ui_starmentor_score))
        {
            return true;
        }
        SceneSwitchMgr.TrySwitch(new StarMentorSceneSwitch());
        return true;
    }
}

/// <summary>
/// 少儿探索跳转
/// </summary>
public class ItemTips_JumpChildExplore : ItemTips_jump
{
    public ItemTips_JumpChildExplore(ItemTips_jumpData t) : base(t, UIFlag.ui_childexplore)
    {
    }

    public override string Jump()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp))
        {
            // Opens the window only when at least one child record exists, passing no window data.
            if (ChildData.ChildAttrList.Count > 0)
            {
                OpenTarget(null);
            }
            else
            {
                return SystemTips.GetTipsContent("ChildExplore_NoChild");
            }
        }
        else
        {
            return SystemTips.GetTipsContent("ChildUse_Not_Open");
        }
        return null;
    }
}

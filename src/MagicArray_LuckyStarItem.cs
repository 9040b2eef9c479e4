/*
 * Shows one lucky star entry (VIP badge, role name, reward goods and a photo loaded over frames)
 * and opens that role's info card when clicked; data is cleared and the photo released on disable
 * or destroy.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Logic.VIP;
using LoveDance.Client.Common;

public class MagicArray_LuckyStarItem : OverlappedItemBase
{
    [SerializeField] private Glob_UIPhoto m_Photo;
    [SerializeField] private UISprite m_spriteVip;
    [SerializeField] private UILabel m_labelRoleName;
    [SerializeField] private GlobUI_GoodsItem m_GoodsItem;

    private CoroutineHelper m_PhotoCoroutine;

    /// <summary>
    /// Created lazily so the helper is bound to this item and LoadPhoto on first use.
    /// </summary>
    private CoroutineHelper PhotoCoroutine
    {
        get
        {
            if (m_PhotoCoroutine == null)
            {
                m_PhotoCoroutine = new CoroutineHelper(this, LoadPhoto);
            }
            return m_PhotoCoroutine;
        }
    }
    private MagicArrayLuckyStarInfo m_luckyStarInfo;
   
    public override void InitItem(object data)
    {
        m_luckyStarInfo = (MagicArrayLuckyStarInfo)data;
        FillData();
    }

    public override void RefreshItem()
    {
        FillData();
    }

    public override void DestroyItem()
    {
        Release();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    { 
        
    }

    void OnDisable()
    {
        Release();
    }

    void FillData()
    {
        // The photo load starts before the null check, but LoadPhoto does nothing without data.
        PhotoCoroutine.StartCoroutine(true);
        if(m_luckyStarInfo!=null)
        {
            // The VIP badge is hidden at level 0, and its scale is matched to the chosen sprite.
            UIUtils.SetActive(m_spriteVip, m_luckyStarInfo.m_nVipLv == 0 ? false : true);
            m_spriteVip.spriteName = VIPData.GetVIPSpriteName(true, m_luckyStarInfo.m_nVipLv);
            m_spriteVip.cachedTransform.localScale = GlobalFunc.SpriteScale(m_spriteVip.atlas, m_spriteVip.spriteName);

            m_labelRoleName.text = m_luckyStarInfo.m_strRoleName;
            m_GoodsItem.InitGlobItem( m_luckyStarInfo.m_ItemElem);
        }
        else
        {
            Debug.LogError("magicArray luckystarInfo is null");
        }
    }
    IEnumerator LoadPhoto()
    {
        IEnumerator itor = null;

        if (m_Photo != null && m_luckyStarInfo!=null)
        {
            itor = m_Photo.LoadPhoto(m_luckyStarInfo.m_nRoleId, m_luckyStarInfo.SexType, PhotoType.PHOTO_128Age);
            // Steps the photo loader once per frame until it finishes.
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }
    /// <summary>
    /// Stops any photo load in progress before releasing the photo, then clears the data so clicks
    /// do nothing.
    /// </summary>
    void Release()
    {
        PhotoCoroutine.StopCoroutine();
        if (m_Photo != null)
        {
            m_Photo.ReleasePhoto();
        }

        m_luckyStarInfo = null;
    }
    void OnClickItemSelf()
    { 
        if(m_luckyStarInfo!=null)
        {
            MainLogic.RequestViewInfocard(m_luckyStarInfo.m_nRoleId);
        }
    }
}

/*
 * Shows one music-list reward: an item reward or a currency amount, with an amount label and an
 * icon loaded asynchronously. InitItem tries both data types, and RefreshItem looks up the item
 * info for whichever one matched, with the item reward taking priority. RefreshItem then starts an
 * icon load through IconLoader. The texture name of that request is kept in m_LoadTextureName, so
 * the same name and callback can be released before the next request or in DestroyItem.
 * LoadIconFinish is the load callback: it applies the texture, or the default one, and hides the
 * loading indicator.
 */
using UnityEngine;
using LoveDance.Client.Loader;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.MusicList;
using LoveDance.Client.Logic.MusicList;
using LoveDance.Client.Logic.Ress;

    public class MusicListColRewardItem : OverlappedItemBase
    {
        #region Variables
            [SerializeField]
            private UILabel m_OtherLabel;
            [SerializeField]
            private UITexture m_IconSprite;
            [SerializeField]
            private Texture2D m_DefaultTexture;
            [SerializeField]
            private GameObject m_LoadingTexture;

            /// <summary>
            /// Icon name currently requested from IconLoader; while non-empty it must be released
            /// with LoadIconFinish before a new request and on destroy.
            /// </summary>
            private string m_LoadTextureName;
            private RewardItemElem m_Elem;
            private NumericalInfoImpl m_MoneyPair;
        #endregion

        #region Public Method
            public override void InitItem(object data)
            {
                // The casts decide which kind of reward this is; if data is neither type, both
                // stay null and RefreshItem only logs an error.
                m_Elem = data as RewardItemElem;
                m_MoneyPair = data as NumericalInfoImpl;
                RefreshItem();
            }
            public override void RefreshItem()
            {
                CItemInfo itemInfo = null;

                if (m_Elem != null)
                {
                    itemInfo = ItemDataMgr.GetByID(m_Elem.ItemId);

                    if (itemInfo != null)
                    {
                        // Clothing shows its remaining duration instead of a count.
                        if (itemInfo.IsCloth())
                        {
                            m_OtherLabel.text = GetTimeStr(m_Elem.m_nMatune, itemInfo);
                        }
                        else
                        {
                            m_OtherLabel.text = "x" + m_Elem.Count;
                        }
                    }
                }
                else if (m_MoneyPair != null)
                {
                    // Currency rewards are mapped to an item info by coin type, which supplies the
                    // icon.
                    itemInfo = ItemDataMgr.GetByNumType(m_MoneyPair.CoinType);

                    if (itemInfo != null)
                    {
                        m_OtherLabel.text = "x" + m_MoneyPair.Value;
                    }
                }

                // When no item info was found, the label and icon keep whatever a previous use of
                // this item set.
                if (itemInfo != null)
                {
                    EnableLoadingTexture(true);
                    // The earlier request is released first, so a reused item doesn't keep an old
                    // texture referenced or get a late callback for it.
                    if (!string.IsNullOrEmpty(m_LoadTextureName))
                    {
                        IconLoader.ReleaseTexture(m_LoadTextureName, LoadIconFinish);
                        m_LoadTextureName = null;
                    }
                    m_LoadTextureName = itemInfo.m_strIcon;
                    IconLoader.LoadTextureAsync(m_LoadTextureName, LoadIconFinish);
                }
                else
                {
                    Debug.LogError("StarShowRewardUnit.RefreshItem m_Elem can not find");
                }
            }
            public override void DestroyItem()
            {
                if (m_IconSprite != null)
                {
                    SetIcon(m_DefaultTexture);
                }

                if (!string.IsNullOrEmpty(m_LoadTextureName))
                {
                    IconLoader.ReleaseTexture(m_LoadTextureName, LoadIconFinish);
                    m_LoadTextureName = null;
                }
            }
            /// <summary>
            /// The controller and grid are not used by this item.
            /// </summary>
            public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
            {
            }

            #endregion

        #region Private Method
            /// <summary>
            /// Formats a duration: 0 means use the item's own m_nMatune, -1 gives the "forever"
            /// text, and any other negative value returns the initial single space. With days
            /// present, only days and hours are shown; otherwise hours and minutes. For example, 2
            /// days 3 hours 15 minutes gives " 2&lt;day&gt;3&lt;hour&gt;", and 0 hours 40 minutes
            /// gives " 40&lt;minute&gt;".
            /// </summary>
            private string GetTimeStr(int validTime, CItemInfo itemInfo)
            {
                string timeStr = " ";
                // Zero is handled inside this branch, so it falls through to the item's default
                // duration rather than the -1 check.
                if (validTime >= 0)
                {
                    if (validTime == 0)
                    {
                        validTime = (int)itemInfo.m_nMatune;
                    }

                    GameTime gameTime = new GameTime(validTime);

                    if (gameTime.Day > 0)
                    {
                        timeStr = timeStr + gameTime.Day.ToString() + SystemTips.GetTipsContent("ItemBag_Day");
                        if (gameTime.Hour > 0)
                        {
                            timeStr = timeStr + gameTime.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                        }
                    }
                    else
                    {
                        if (gameTime.Hour > 0)
                        {
                            timeStr = timeStr + gameTime.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                        }
                        if (gameTime.Minute > 0)
                        {
                            timeStr = timeStr + gameTime.Minute.ToString() + SystemTips.GetTipsContent("ItemBag_Minute");
                        }
                    }
                }
                else if (validTime == -1)
                {
                    timeStr = SystemTips.GetTipsContent("ItemBag_Forever");
                }

                return timeStr;
            }
            /// <summary>
            /// Callback from IconLoader with the loaded texture key; it may run after RefreshItem
            /// has already asked for another icon.
            /// </summary>
            private void LoadIconFinish(string strKey)
            {
                Texture _obj = IconLoader.GetTexture(strKey);
                if (_obj != null)
                {
                    // The old height is captured before SetIcon rescales, so head borders can keep
                    // it.
                    float _sizey = m_IconSprite.cachedTransform.localScale.y;
                    SetIcon(_obj);

                    if (HeadBorderMgr.IsHeadBorder(strKey))
                    {
                        // Ratio of old to new height, applied to x and y. For example, an old y of
                        // 100 and a new y of 50 give a ratio of 2, so the icon is doubled back to
                        // a height of 100 with its width scaled the same.
                        _sizey = _sizey / m_IconSprite.cachedTransform.localScale.y;
                        m_IconSprite.cachedTransform.localScale = Vector3.Scale(m_IconSprite.cachedTransform.localScale, new Vector3(_sizey, _sizey, 1));
                    }
                }
                else if (m_DefaultTexture != null)
                {
                    SetIcon(m_DefaultTexture);
                }


                // The loading indicator is hidden in every case, even when neither a texture nor a
                // default is available.
                EnableLoadingTexture(false);
            }
            private void EnableLoadingTexture(bool isEnable)
            {
                if (m_LoadingTexture != null)
                {
                    m_LoadingTexture.SetActive(isEnable);
                }
            }
            /// <summary>
            /// The sprite's scale is derived from the texture itself, so every icon change also
            /// resizes the widget.
            /// </summary>
            private void SetIcon(Texture spName)
            {
                m_IconSprite.mainTexture = spName;
                m_IconSprite.cachedTransform.localScale = CommonFunc.GetTextureScale(spName);
            }
        #endregion
    }

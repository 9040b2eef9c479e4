/*
 * Small data types for cloth dyeing: a serialized icon-and-color entry, an item record with dyeing
 * info, a usable flag and a mutable Checked flag, a transform paired with a callback, and three
 * colors that report whether the current color can go back to the default or to the cached player
 * color.
 */
using UnityEngine;
using System;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Tips;

[Serializable]
public class HSV
{
    [SerializeField]
    private AtlasSpriteString m_IconString;
    [SerializeField]
    private Color m_Hue = Color.white;
    public Color Hue
    {
        get { return m_Hue; }
    }
    public AtlasSpriteString IconString
    {
        get { return m_IconString; }
    }
}

public class ItemUseableInfo
{
    public CItemInfo ItemInfo
    {
        get;
        private set;
    }
    public CDyeingInfo DyeingInfo
    {
        get;
        private set;
    }
    public bool IsUseable
    {
        get;
        private set;
    }

    public bool Checked
    {
        get;
        set;
    }

    public ItemUseableInfo(CItemInfo itemInfo, CDyeingInfo dyeingInfo, bool useable)
    {
        ItemInfo = itemInfo;
        DyeingInfo = dyeingInfo;
        IsUseable = useable;
        // Every record starts unchecked; only Checked can change after construction.
        Checked = false;
    }
}

public class ClothDyeingHandler
{
    public ClothDyeingHandler(Transform transform, Callback<ItemUseableInfo> callback)
    {
        Transform = transform;
        Callback = callback;
    }

    public Transform Transform
    {
        get;
        private set;
    }

    public Callback<ItemUseableInfo> Callback
    {
        get;
        private set;
    }
}

public class ClothDyeingPair
{
    public Color CachePlayerColor = Color.white;
    public Color DefaultColor = Color.white;
    public Color CurColor = Color.white;

    /// <summary>
    /// 是否可以恢复为默认颜色
    /// </summary>
    public bool CanDefault
    {
        get
        {
            // All three colors start white, so this stays false until CurColor changes, e.g.
            // setting CurColor to red makes it true.
            return DefaultColor != CurColor;
        }
    }

    /// <summary>
    /// 是否可以重置为onWear的颜色
    /// </summary>
    public bool CanReset
    {
        get
        {
            // Same comparison, made against CachePlayerColor instead of DefaultColor.
            return CachePlayerColor != CurColor;
        }
    }
}

using System.Collections.Generic;

/// <summary>
/// The icon sprite of each game function that a level opens, by its function id.
/// </summary>
public class FunIconHelper
{
    public enum UnlockGameFun : byte
    {
        None = 0,
        FresherReward = 1,
        FresherQuest = 2,
        Puzzle = 3,
        MagicArray = 4,
        CatTreasure = 5,
        FirstRechange = 6,
        TotalRechange = 7,
        DailyConsume = 8,
        Exchange = 9,
        OnlineTime = 10,
        StarShow = 11,
        Activity = 12,
        Welfare = 13,
        TotalConsume = 14,
        OneYuan = 15,
        LoveFund = 16,
        MonthCard = 17,
        LWStar = 18,
        MusicList = 19,
        ClothDyeing = 20,
        StarLevel = 21,
        DiamondLeague = 22,
        SelectionGame = 23,
        Adventure = 24,
        ThemeActivity = 25,
        SpecialDiscount = 26,
    }

    private static FunIconHelper s_Instance = null;

    private Dictionary<UnlockGameFun, string> m_SpriteNames = new Dictionary<UnlockGameFun, string>();

    public static FunIconHelper Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new FunIconHelper();
            }
            return s_Instance;
        }
    }

    private FunIconHelper()
    {
        m_SpriteNames[UnlockGameFun.FresherReward] = "7tianle";
        m_SpriteNames[UnlockGameFun.FresherQuest] = "7rimubiao";
        m_SpriteNames[UnlockGameFun.Puzzle] = "t_pintu";
        m_SpriteNames[UnlockGameFun.MagicArray] = "t_xingyunmofa";
        m_SpriteNames[UnlockGameFun.CatTreasure] = "t_modebaozhang";
        m_SpriteNames[UnlockGameFun.FirstRechange] = "t_shouchong";
        m_SpriteNames[UnlockGameFun.TotalRechange] = "t_leijichongzhi";
        m_SpriteNames[UnlockGameFun.DailyConsume] = "t_meirixiaofei";
        m_SpriteNames[UnlockGameFun.Exchange] = "t_duihuan";
        m_SpriteNames[UnlockGameFun.OnlineTime] = "t_leijizaixian";
        m_SpriteNames[UnlockGameFun.StarShow] = "t_minxingxiuchang";
        m_SpriteNames[UnlockGameFun.Activity] = "t_huodong";
        m_SpriteNames[UnlockGameFun.Welfare] = "t_fuli";
        m_SpriteNames[UnlockGameFun.TotalConsume] = "t_leijichongzhi";
        m_SpriteNames[UnlockGameFun.OneYuan] = "t_1yuangou";
        m_SpriteNames[UnlockGameFun.LoveFund] = "t_lianaijijin";
        m_SpriteNames[UnlockGameFun.MonthCard] = "t_yueka";
        m_SpriteNames[UnlockGameFun.LWStar] = "t_lianwuzhixin";
        m_SpriteNames[UnlockGameFun.MusicList] = "t_yingyuebang";
        m_SpriteNames[UnlockGameFun.ClothDyeing] = "t_mohuanranfang";
        m_SpriteNames[UnlockGameFun.StarLevel] = "t_fushishengxing";
        m_SpriteNames[UnlockGameFun.DiamondLeague] = "t_zuanshiliansai";
        m_SpriteNames[UnlockGameFun.SelectionGame] = "t_pingxuansai";
        m_SpriteNames[UnlockGameFun.Adventure] = "t_xiaoliandmx";
        m_SpriteNames[UnlockGameFun.ThemeActivity] = "t_zhutihuodong";
        m_SpriteNames[UnlockGameFun.SpecialDiscount] = "t_chaozhitehui";
    }

    /// <summary>
    /// Null for a function without an icon.
    /// </summary>
    public string GetFunIconSpriteName(UnlockGameFun fun)
    {
        string spriteName = null;
        m_SpriteNames.TryGetValue(fun, out spriteName);
        return spriteName;
    }
}

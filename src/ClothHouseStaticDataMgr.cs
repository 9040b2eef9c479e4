/*
 * Reads cloth-house entries from an XQFileStream and serves them as a list.
 * ClothHouseStaticDataMgr creates a fresh list and passes it to the base class's _Load. Each
 * ClothHouseInfo reads its header fields and then two reward blocks, storing the first for male
 * and the second for female. Each reward block reads an array of CItemReward records into
 * RewardItems.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;

public class ClothHouseInfo : IPushFunctionInfo, IStaticDataBase, IXQFileLoadable
{
    public ushort m_ID;
    public uint ID
    {
        get { return m_ID; }
    }
    
    public string m_strName;

    public string StrName
    {
        get { return m_strName; }
    }
    
    public string m_strSynopsis;

    public string StrSynopsis
    {
        get { return m_strSynopsis; }
    }
    
    public JumpType m_JumpType;

    public JumpType JumpTargetType
    {
        get { return m_JumpType; }
    }
    
    public string m_strIconName;

    public string StrIconName
    {
        get { return m_strIconName; }
    }
    
    public byte m_IconType;

    public byte IconType
    {
        get { return m_IconType; }
    }

    public bool IsRecommend
    {
        get { return false; }
    }

    public string m_StrMaleItems;
    public string m_StrFemaleItems;

    public IRewardBase m_MaleItems;

    public IRewardBase m_FemaleItems;


    /// <summary>
    /// Created by Load with only the male and female keys; it stays null until Load succeeds.
    /// </summary>
    private Dictionary<Sex_Type, IRewardBase> m_RewardDic;

    private IRewardBase[] m_RewardArr;

    /// <summary>
    /// Indexes the dictionary directly, so it works only after Load has succeeded and only for the
    /// two sexes Load adds.
    /// </summary>
    public IRewardBase GetCompleteReward(Sex_Type sexType)
    {
        return m_RewardDic[sexType];
    }


    /// <summary>
    /// The stream order is ID, name, synopsis, jump type byte, icon name, icon type byte, male
    /// reward, then female reward. Returns false and leaves every field unchanged when the stream
    /// is null or not open.
    /// </summary>
    public bool Load(XQFileStream file)
    {
        if ((null != file) && (file.IsOpen()))
        {
            m_ID = file.ReadUShort();
            m_strName = file.ReadString();
            m_strSynopsis = file.ReadString();
            m_JumpType = (JumpType)file.ReadByte();
            m_strIconName = file.ReadString();
            m_IconType = file.ReadByte();
            m_RewardDic = new Dictionary<Sex_Type, IRewardBase>();
            m_RewardDic.Add(Sex_Type.SexType_Male,
                file.ReadIXQFileLoadable<ClothHouseInfoReward>());
            m_RewardDic.Add(Sex_Type.SexType_Female, 
                file.ReadIXQFileLoadable<ClothHouseInfoReward>());
            return true;
        }
        return false;
    }
}

public class ClothHouseInfoReward : IRewardBase, IXQFileLoadable
{
    public IList<IItemBriefInfo> RewardItems { get; private set; }
    public int Money { get; set; }
    public int BindMoney { get; set; }

    /// <summary>
    /// Returns true even for a null stream. RewardItems stays null when the stream is null or the
    /// array read yields null. Money and BindMoney are not read here.
    /// </summary>
    public bool Load(XQFileStream file)
    {
        if (null != file)
        {
            var itemRewards = file.ReadArray<CItemReward>();
            if (null != itemRewards)
            {
                RewardItems = new List<IItemBriefInfo>(itemRewards);
            }
        }
        return true;
    }
}

public class ClothHouseStaticDataMgr : StaticDataMgrBase
{
    private List<ClothHouseInfo> m_ClothHouseList;

    public ClothHouseStaticDataMgr()
    {
    }

    public List<ClothHouseInfo> ClothHouseList
    {
        get { return m_ClothHouseList; }
    }

    /// <summary>
    /// Returns true in every case. When the stream is null or closed, no list is created and
    /// ClothHouseList keeps its previous value.
    /// </summary>
    public bool Load(XQFileStream file)
    {
        if ((null != file) && (file.IsOpen()))
        {
            m_ClothHouseList = new List<ClothHouseInfo>();
            _Load(file, m_ClothHouseList);

        }
        return true;
    }
}

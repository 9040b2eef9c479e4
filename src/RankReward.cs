/*
 * Holds one reward tier for a contiguous rank range: the low and high rank, the two currency
 * amounts, the item rewards and a display text built from the range. The parameterless and
 * items-only constructors cover every rank from 0 to int.MaxValue.
 */
using UnityEngine;
using LoveDance.Client.Common;

public class RankReward
{
	public int mLowRank;
	public int mHighRank;
	public uint mMoney;
	public uint mBindMoney;
	public IItemBriefInfo[] mRewards;
	public string mRankDesc;

	public RankReward()
	{
		mLowRank = 0;
		mHighRank = int.MaxValue;
		mMoney = 0;
		mBindMoney = 0;
		mRewards = null;
		mRankDesc = null;
	}

    public RankReward(int low, int high, uint money, uint mbcoin, IItemBriefInfo[] rewards, string format)
    {
        mLowRank = low;
        mHighRank = high;
        mMoney = money;
        mBindMoney = mbcoin;
        mRewards = rewards;
        // The format receives the low rank as {0} and the high rank as {1}; for example, low 4,
        // high 10 and "{0}-{1}" give "4-10". A null format makes string.Format throw.
        mRankDesc = string.Format(format, mLowRank, mHighRank);
    }

    public RankReward(int low, int high, IItemBriefInfo[] rewards, string format)
    {
        mLowRank = low;
        mHighRank = high;
        mMoney = 0;
        mBindMoney = 0;
        mRewards = rewards;
        mRankDesc = string.Format(format, mLowRank, mHighRank);
    }

    public RankReward(IItemBriefInfo[] rewards, string format)
    {
        mLowRank = 0;
        mHighRank = int.MaxValue;
        mMoney = 0;
        mBindMoney = 0;
        mRewards = rewards;
        mRankDesc = string.Format(format, mLowRank, mHighRank);
    }
}

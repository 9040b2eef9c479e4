/*
 * Caches the selection ranking list keyed by rank so the UI can look up one rank at a time;
 * Serialize rebuilds the table from a list, GetRankingDataInfo reads it, and ClearDatas empties
 * it.
 */
using LoveDance.Client.Network.Selection;
using System.Collections.Generic;

namespace LoveDance.Client.Logic.Selection
{
	public class SelectionRankingData
	{
		private static Dictionary<ushort, SelectionRankingInfo> s_SelectionRankingInfoDic = new Dictionary<ushort, SelectionRankingInfo>();

		/// <summary>
		/// Clears first, so only the given list remains; a repeated rank keeps the later entry.
		/// </summary>
		public static void Serialize(List<SelectionRankingInfo> infos)
		{
			s_SelectionRankingInfoDic.Clear();
			int count = infos.Count;
			SelectionRankingInfo info = null;
			for (int i = 0; i < count; i++)
			{
				info = infos[i];
				if (!s_SelectionRankingInfoDic.ContainsKey(info.Rank))
				{
					s_SelectionRankingInfoDic.Add(info.Rank, info);
				}
				else
				{
					s_SelectionRankingInfoDic[info.Rank] = info;
				}
			}
		}

		public static SelectionRankingInfo GetRankingDataInfo(ushort level)
		{
			SelectionRankingInfo info = null;
			// An unknown rank yields null.
			s_SelectionRankingInfoDic.TryGetValue(level, out info);
			return info;
		}

		public static void ClearDatas()
		{
			s_SelectionRankingInfoDic.Clear();
		}

	}
}

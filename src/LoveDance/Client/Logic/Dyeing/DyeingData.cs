using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Network.Dyeing;

namespace LoveDance.Client.Logic.Dyeing
{
    /// <summary>
    /// The player's dyed clothes and dye plans as the server reports them: the colour of each dyed
    /// part by item id, and each plan slot with its saved colour.
    /// </summary>
    public class DyeingData
    {
        // item id -> the colour of each part, as the server packs it
        private static Dictionary<uint, Color[]> s_DyedColors = new Dictionary<uint, Color[]>();

        private static List<DyeingPlanInfo> s_DyePlanList = new List<DyeingPlanInfo>();

        /// <summary>
        /// The plan slots the server sent, by plan id; a slot is usable once a colour is saved in it.
        /// </summary>
        public static List<DyeingPlanInfo> DyePlanList
        {
            get { return s_DyePlanList; }
        }

        /// <summary>
        /// The server's full data replaces what was kept. A plan whose colour is 0 holds nothing
        /// yet.
        /// </summary>
        public static void SaveDyedClothData(DyeingClothInfo[] clothInfos, Dictionary<uint, int> plans)
        {
            s_DyedColors.Clear();
            if (clothInfos != null)
            {
                for (int i = 0; i < clothInfos.Length; i++)
                {
                    if (clothInfos[i] == null || clothInfos[i].DyePartColors == null)
                    {
                        continue;
                    }
                    int[] partColors = clothInfos[i].DyePartColors;
                    Color[] colors = new Color[partColors.Length];
                    for (int j = 0; j < partColors.Length; j++)
                    {
                        colors[j] = ColorUtility.GetColor(partColors[j]);
                    }
                    s_DyedColors[clothInfos[i].ItemId] = colors;
                }
            }

            s_DyePlanList.Clear();
            if (plans != null)
            {
                foreach (KeyValuePair<uint, int> pair in plans)
                {
                    DyeingPlanInfo info = new DyeingPlanInfo();
                    info.PlanId = pair.Key;
                    info.IsUseable = pair.Value != 0;
                    info.Color = ColorUtility.GetColor(pair.Value);
                    s_DyePlanList.Add(info);
                }
                s_DyePlanList.Sort((a, b) => { return a.PlanId.CompareTo(b.PlanId); });
            }
        }

        /// <summary>
        /// The colour the player dyed the part of the cloth; false, with the dye table's colour of
        /// that part (white when the table has none), when the part was never dyed.
        /// </summary>
        public static bool GetDyeingColor(uint itemId, int partIndex, out Color color)
        {
            Color[] colors = null;
            if (s_DyedColors.TryGetValue(itemId, out colors) && partIndex >= 0 && partIndex < colors.Length)
            {
                color = colors[partIndex];
                return true;
            }

            GetTableColor(itemId, partIndex, out color);
            return false;
        }

        /// <summary>
        /// A dye the server confirmed.
        /// </summary>
        public static void SetDyeingColor(uint itemId, int partIndex, Color color)
        {
            if (partIndex < 0)
            {
                return;
            }
            Color[] colors = null;
            if (!s_DyedColors.TryGetValue(itemId, out colors))
            {
                colors = new Color[0];
            }
            if (partIndex >= colors.Length)
            {
                Color[] grown = new Color[partIndex + 1];
                for (int i = 0; i < grown.Length; i++)
                {
                    if (i < colors.Length)
                    {
                        grown[i] = colors[i];
                    }
                    else
                    {
                        GetTableColor(itemId, i, out grown[i]);
                    }
                }
                colors = grown;
            }
            colors[partIndex] = color;
            s_DyedColors[itemId] = colors;
        }

        /// <summary>
        /// A plan the server saved; a plan id not seen before is added.
        /// </summary>
        public static void RefreshDyePlanInfo(uint planId, Color color)
        {
            DyeingPlanInfo info = s_DyePlanList.Find((p) => { return p.PlanId == planId; });
            if (info == null)
            {
                info = new DyeingPlanInfo();
                info.PlanId = planId;
                s_DyePlanList.Add(info);
                s_DyePlanList.Sort((a, b) => { return a.PlanId.CompareTo(b.PlanId); });
            }
            info.IsUseable = true;
            info.Color = color;
        }

        /// <summary>
        /// The colour saved in the plan; black for a plan not saved.
        /// </summary>
        public static Color GetColorByPlanId(uint planId)
        {
            DyeingPlanInfo info = s_DyePlanList.Find((p) => { return p.PlanId == planId; });
            if (info != null && info.IsUseable)
            {
                return info.Color;
            }
            return Color.black;
        }

        private static bool GetTableColor(uint itemId, int partIndex, out Color color)
        {
            color = Color.white;
            CDyeingInfo dyeingInfo = StaticData.ClothDyeDataMgr.GetClothDyeInfo(itemId);
            if (dyeingInfo != null && dyeingInfo.Colors != null && partIndex >= 0 && partIndex < dyeingInfo.Colors.Length)
            {
                color = dyeingInfo.Colors[partIndex];
                return true;
            }
            return false;
        }
    }
}

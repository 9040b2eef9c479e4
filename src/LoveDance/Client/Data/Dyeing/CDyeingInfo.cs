/*
 * Loads one cloth dyeing plan row: its ID and name, a color list parsed from a single
 * '|'-separated string of comma-separated channel values, two material lists stored under indices
 * 0 and 1, and a default effect ID. A byte column between the colors and the materials is read and
 * discarded. DyeingPlanInfo is a plain holder that pairs a plan ID with a usable flag and a color.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Data.Dyeing
{
    public class CDyeingInfo : IStaticDataBase, IXQFileLoadable
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint ID
        {
            get;
            private set;
        }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        public Color32[] Colors
        {
            get;
            private set;
        }

        /// <summary>
        /// Equals the number of '|' segments in the color cell, not the discarded count byte, so it
        /// always matches Colors.Length.
        /// </summary>
        public int ColorBlock
        {
            get;
            private set;
        }

        /// <summary>
        /// 染色材料列表
        /// </summary>
        private Dictionary<int, List<CItemReward>> DyeMatDict = new Dictionary<int, List<CItemReward>>();

        /// <summary>
        /// 默认特效ID
        /// </summary>
        public uint DefaultEffectID
        {
            get;
            set;
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file) // keep codestrip
        {
            if (file != null)
            {
                ID = file.ReadUInt();
                Name = file.ReadString();
                ReadColor(file);
                file.ReadByte(); // 染色颜色数量（废弃）
                // Indices 0 and 1 are the only keys written, and GetDyeMatList returns null for
                // any other index.
                DyeMatDict[0] = CItemReward.CreateRewardList(file.ReadString(), '|', ',');
                DyeMatDict[1] = CItemReward.CreateRewardList(file.ReadString(), '|', ',');
                DefaultEffectID = file.ReadUInt();//添加默认特效读取
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据索引获得染色材料列表
        /// </summary>
        public List<CItemReward> GetDyeMatList(int index)
        {
            List<CItemReward> reward = null;
            DyeMatDict.TryGetValue(index, out reward);
            return reward;
        }

        /// <summary>
        /// 读取颜色数据
        /// </summary>
        private void ReadColor(XQFileStream file)
        {
            string cColor = file.ReadString();
            cColor = cColor.Trim();
            // Splitting an empty cell still yields one empty segment, so ColorBlock is at least 1;
            // that segment produces opaque white.
            string[] colorArr = cColor.Split('|');
            string[] colorNode = null;
            byte[] color = null;
            ColorBlock = colorArr.Length;
            Colors = new Color32[ColorBlock];
            for (int i = 0; i < ColorBlock; i++)
            {
                colorNode = colorArr[i].Split(',');
                // Channels missing from a segment stay 255, but one that fails to parse becomes 0.
                // For example, "255,0,0" gives (255,0,0,255) and "abc" gives (0,255,255,255).
                color = new byte[] { 255, 255, 255, 255 };
                // At most four values are used per segment, and any extra values are ignored.
                for (int j = 0, len = Mathf.Min(colorNode.Length, color.Length); j < len; j++)
                {
                    byte.TryParse(colorNode[j], out color[j]);
                }
                Color32 co = new Color32(color[0], color[1], color[2], color[3]);
                Colors[i] = co;
            }
        }
    }

    public class DyeingPlanInfo
    {
        public uint PlanId;

        /// <summary>
        /// 对应方案是否可用
        /// </summary>
        public bool IsUseable;

        /// <summary>
        /// 可染色颜色
        /// </summary>
        public Color Color = Color.black;
    }
}

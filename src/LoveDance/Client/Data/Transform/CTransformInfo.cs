/*
 * Holds one transform look: an ID and a name followed by twenty-two item slot values, read in
 * declaration order from an XQFileStream. ClothItems gives the slot values as a list, leaving out
 * Suit. IsTransform reports whether the whole-outfit slot is set.
 */
using System;
using System.Collections.Generic;

using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Transform
{
    public class CTransformInfo : IStaticDataBase
    {
        /// <summary>
        /// ID
        /// </summary>
        public uint ID { get; set; }

        /// <summary>
        /// 变身形象名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 头发
        /// </summary>
        public uint Hair { get; set; }

        /// <summary>
        /// 脸型
        /// </summary>
        public uint Face { get; set; }

        /// <summary>
        /// 衣服
        /// </summary>
        public uint Body { get; set; }

        /// <summary>
        ///手套
        /// </summary>
        public uint Gloves { get; set; }

        /// <summary>
        /// 裤子
        /// </summary>
        public uint Leg { get; set; }

        /// <summary>
        /// 帽子
        /// </summary>
        public uint Cap { get; set; }

        public uint Facial_Content { get; set; }

        public uint Shoulders { get; set; }

        public uint Wing { get; set; }

        public uint LeftHand { get; set; }

        public uint RightHand { get; set; }

        public uint Wrist { get; set; }

        public uint Hip { get; set; }

        public uint Socks { get; set; }

        public uint Feet { get; set; }

        /// <summary>
        /// 皮肤
        /// </summary>
        public uint Skin { get; set; }

        /// <summary>
        /// 套装
        /// </summary>
        public uint AllCloth { get; set; }

        /// <summary>
        /// Read by Load between AllCloth and TwoHandTatto, but not included in ClothItems.
        /// </summary>
        public uint Suit { get; set; }

        public uint TwoHandTatto { get; set; }

        public uint TwoLegTatto { get; set; }

        public uint BodyTatto { get; set; }

        public uint LegWear { get; set; }
        
        /// <summary>
        /// Builds a new list of 21 slot values on every get, in a fixed slot order. Zero values are
        /// kept, so positions stay stable.
        /// </summary>
        public List<UInt32> ClothItems
        {
            get
            {
                return new List<uint>()
                {
                    Hair,
                    Face,
                    Body,
                    Gloves,
                    Leg,
                    Cap,
                    Facial_Content,
                    Shoulders,
                    Wing,
                    LeftHand,
                    RightHand,
                    Wrist,
                    Hip,
                    Socks,
                    Feet,
                    Skin,
                    AllCloth,
                    TwoHandTatto,
                    TwoLegTatto,
                    BodyTatto,
                    LegWear
                };
            }
        }

        /// <summary>
        /// True only when the whole-outfit slot is nonzero. For example, AllCloth 0 gives false
        /// whatever the other slots hold.
        /// </summary>
        public bool IsTransform
        {
            get { return 0 != AllCloth; }
        }

        /// <summary>
        /// The read order is the record layout: ID, name, then each slot. Suit is read after
        /// AllCloth. Moving any read shifts all later values.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            ID = xFs.ReadUInt();
            Name = xFs.ReadString();
            Hair = xFs.ReadUInt();
            Face = xFs.ReadUInt();
            Body = xFs.ReadUInt();
            Gloves = xFs.ReadUInt();
            Leg = xFs.ReadUInt();
            Cap = xFs.ReadUInt();
            Facial_Content = xFs.ReadUInt();
            Shoulders = xFs.ReadUInt();
            Wing = xFs.ReadUInt();
            LeftHand = xFs.ReadUInt();
            RightHand = xFs.ReadUInt();
            Wrist = xFs.ReadUInt();
            Hip = xFs.ReadUInt();
            Socks = xFs.ReadUInt();
            Feet = xFs.ReadUInt();
            Skin = xFs.ReadUInt();
            AllCloth = xFs.ReadUInt();
            Suit = xFs.ReadUInt();
            TwoHandTatto = xFs.ReadUInt();
            TwoLegTatto = xFs.ReadUInt();
            BodyTatto = xFs.ReadUInt();
            LegWear = xFs.ReadUInt();
            return true;
        }
    }
}

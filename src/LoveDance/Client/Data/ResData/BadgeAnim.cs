/*
 * A badge animation record read from a stream: an id followed by four animation names, one winner
 * and one loser name for each sex. GetAnims picks the pair that matches a sex.
 */
using LoveDance.Client.Common;
using UnityEngine;


namespace LoveDance.Client.Data.ResData
{
    public class BadgeAnim : IStaticDataBase, IXQFileLoadable
    {
        public uint ID { get; set; }

        public string BoyWinerAnim;
        public string BoyLoserAnim;
        public string GirlWinerAnim;
        public string GirlLoserAnim;

        /// <summary>
        /// Fields are read in stream order, so this sequence must match the file layout. The method
        /// always returns true.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            ID = xFs.ReadUInt();
            BoyWinerAnim = xFs.ReadString();
            BoyLoserAnim = xFs.ReadString();
            GirlWinerAnim = xFs.ReadString();
            GirlLoserAnim = xFs.ReadString();
            return true;
        }

        /// <summary>
        /// Element 0 is the winner animation and element 1 the loser. Any value other than Male
        /// gets the girl pair.
        /// </summary>
        public string[] GetAnims(Sex_Type sexType)
        {
            string[] anim = new string[2];

            if (sexType == Sex_Type.Male)
            {
                anim[0] = BoyWinerAnim;
                anim[1] = BoyLoserAnim;
            }
            else
            {
                anim[0] = GirlWinerAnim;
                anim[1] = GirlLoserAnim;
            }

            return anim;
        }
    }
}

using System.Collections.Generic;

namespace LoveDance.Client.Data.LWStar
{
    /// <summary>
    /// A star privilege: its id, name, the times a day it may be used and the kinds of player it
    /// may be used on (one tab of the like panel each).
    /// </summary>
    public class CLWStarPrivilegeInfo
    {
        public byte PrivilegeID;
        public string Name = string.Empty;
        public int UseTimes;
        public List<byte> TargetTypeList = new List<byte>();
    }
}

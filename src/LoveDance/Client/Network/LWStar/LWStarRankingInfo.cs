namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// One line of the fame ranking: role id, then name.
    /// </summary>
    public class LWStarRankingInfo : IDoDecode
    {
        public uint mRoleId;
        public string mRoleName = string.Empty;

        public void doDecode(NetReadBuffer DataIn)
        {
            mRoleId = DataIn.GetUInt();
            mRoleName = DataIn.GetPerfixString();
        }
    }
}

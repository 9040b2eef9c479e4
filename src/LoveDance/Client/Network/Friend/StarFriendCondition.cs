/*
 * Decodes one star friend condition: a uint index, tip text, a uint parameter and a second string
 * stored in head. Empty is a shared instance with default fields.
 */
namespace LoveDance.Client.Network.Friend
{
	public class StarFriendCondition
	{
  		public uint m_Index;		//条件子ID
 		public string m_Tip;		//条件说明
        public uint m_Param;
        public string head;
		public StarFriendCondition()
		{
		}

        public static readonly StarFriendCondition Empty = new StarFriendCondition();

	    public void doDecode(NetReadBuffer DataIn)
	    {
	        m_Index = DataIn.GetUInt();
	        m_Tip = DataIn.GetPerfixString();
	        m_Param = DataIn.GetUInt();
	        head = DataIn.GetPerfixString();
        }
	}
}

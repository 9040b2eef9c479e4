/*
 * Decodes one progress entry: a ushort cast straight to StarFriendCompeleteCondition, a uint
 * progress value and a finished flag. Empty is a shared default instance.
 */
using LoveDance.Client.Common;


namespace LoveDance.Client.Network.Friend
{
	public class StarFriendProgress
	{
        public StarFriendCompeleteCondition m_Condition;	
 		public uint m_Progress;								
 		public bool m_Finished;							
		public StarFriendProgress()
		{
		}

	    public static readonly StarFriendProgress Empty = new StarFriendProgress();

	    public void doDecode(NetReadBuffer DataIn)
	    {
	        m_Condition = (StarFriendCompeleteCondition) DataIn.GetUShort();
	        m_Progress = DataIn.GetUInt();
	        m_Finished = DataIn.GetBool();
	    }
	}
}

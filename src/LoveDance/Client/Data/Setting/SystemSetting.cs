using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Setting
{
	/// <summary>
	/// Switches of this client build: recharge is offered, the resource configs are checked and
	/// fetched over WWW (from where Servers.ini's [WWWDownload] url points), and no initial child
	/// equipment resource is configured. No table or message of the client carries these switches.
	/// </summary>
	public class SystemSetting
	{
		public static bool IsOpenCharge()
		{
			return true;
		}

		public static bool IsWWWDownLoadOpen
		{
			get { return true; }
		}

		/// <summary>
		/// The resource of the equipment a child of this sex wears in the slot before it has any;
		/// null when none is configured.
		/// </summary>
		public static string GetInitChildEquipResStr(ChildItemType type, bool isBoy)
		{
			return null;
		}
	}
}

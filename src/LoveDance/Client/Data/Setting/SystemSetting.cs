using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Setting
{
	/// <summary>
	/// Switches of this client build: recharge is offered, resources are not downloaded over WWW
	/// (everything ships in the run folder), and no initial child equipment resource is configured.
	/// No first-commit table or message carries these switches.
	/// </summary>
	public class SystemSetting
	{
		public static bool IsOpenCharge()
		{
			return true;
		}

		public static bool IsWWWDownLoadOpen
		{
			get { return false; }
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

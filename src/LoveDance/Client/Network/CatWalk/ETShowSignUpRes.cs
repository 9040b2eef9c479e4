/*
 * Byte-sized show sign-up results: zero is success, and values one to six name refusal reasons.
 */
namespace LoveDance.Client.Network.CatWalk
{
	public enum ETShowSignUpRes : byte
	{
		ETShowSignUpRes_Success,
		ETShowSignUpRes_NoGroup,
		ETShowSignUpRes_NoRight,
		ETShowSignUpRes_SignedUp,
		ETShowSignUpRes_NotSigningUpStage,
		ETShowSignUpRes_NotEnoughResources,
		ETShowSignUpRes_InDismissing
	}
}

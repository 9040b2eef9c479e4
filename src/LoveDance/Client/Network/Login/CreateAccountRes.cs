/*
 * Byte results of account creation; zero is NONE, so success has the value one.
 */
namespace LoveDance.Client.Network.Login
{
	public enum CreateAccountRes : byte
	{
		NONE,
		CREATE_SUCCESS,
		INVALID_PASSWORD_LENGTH,
		INVALID_NAME_LENGTH,
		CONTAIN_INVALID_WORDS,
		INVALID_NAME_OR_PASSWORD,
		DUPLICATED_ACCOUNT_NAME,
		DUPLICATED_ACCOUNT_UUID
	}
}

/*
 * Multi-factor methods numbered 0 to 5; None is 0 and so is the default.
 */
namespace PsrApi.Data.Enums
{
	public enum PsrMultiFactorAuthType
	{
		None,
		GoogleAuthenticator,
		RsaSecurIdToken,
		SafeNetOtp,
		Pki,
		Yubico
	}
}

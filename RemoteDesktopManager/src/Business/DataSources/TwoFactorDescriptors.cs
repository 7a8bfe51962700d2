/*
 * Describes each second-factor kind by passing its TwoFactorAuthenticationType value and display
 * name to the base descriptor. Only None, Google Authenticator and Yubikey override checks; the
 * others rely on the base. Google Authenticator checks a time-based code for the application lock,
 * with the key from LockManager, or for a data source, with the key from its TwoFactorInfo. It
 * prompts for the code, strips the spaces and verifies it against the normalized Base32 key with
 * OtpNet.
 */
using System;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using OtpNet;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class NoTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public NoTwoFactorDescriptor() : base(TwoFactorAuthenticationType.None, "None") { }

        /// <summary>
        /// With no second factor, the data source check always passes.
        /// </summary>
        public override bool ValidateDataSourceMode(TwoFactorInfo info)
        {
            return true;
        }
    }

    /// <summary>
    /// Time-based one-time passwords (RFC 6238, 30 s, 6 digits) from the shared key: the code the
    /// user types is checked against the current step and one step either side.
    /// </summary>
    public class GoogleAuthenticatorTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public GoogleAuthenticatorTwoFactorDescriptor() : base(TwoFactorAuthenticationType.GoogleAuthenticator, "Google Authenticator") { }

        /// <summary>
        /// When no lock key is set there is nothing to check, so the check passes without a prompt.
        /// </summary>
        public override bool ValidateApplicationMode()
        {
            string key = LockManager.GoogleAuthenticatorKey;
            return string.IsNullOrEmpty(key) || PromptAndVerify(key);
        }

        /// <summary>
        /// Unlike the application check, a missing info or key fails here.
        /// </summary>
        public override bool ValidateDataSourceMode(TwoFactorInfo info)
        {
            return info != null && !string.IsNullOrEmpty(info.Key) && PromptAndVerify(info.Key);
        }

        /// <summary>
        /// This normalizes the key the same way VerifyCode does, so a computed code matches what
        /// verification expects.
        /// </summary>
        public static string ComputeCode(string key, DateTime utcTime)
        {
            return new Totp(Base32Encoding.ToBytes(NormalizeKey(key))).ComputeTotp(utcTime);
        }

        public static bool VerifyCode(string key, string code)
        {
            // A blank key or code fails here instead of reaching Base32 decoding.
            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(code))
            {
                return false;
            }

            var totp = new Totp(Base32Encoding.ToBytes(NormalizeKey(key)));
            // The window of one step either side accepts a code from about 30 s before to 30 s
            // after its own step. Example: a code for 12:00:00–12:00:29 passes from 11:59:30 to
            // 12:00:59.
            return totp.VerifyTotp(code.Replace(" ", string.Empty).Trim(), out long _, new VerificationWindow(1, 1));
        }

        private static string NormalizeKey(string key)
        {
            // Example: " abcd-efgh== " loses its spaces, dashes and trailing '=' and becomes
            // "ABCDEFGH".
            return key.Replace(" ", string.Empty).Replace("-", string.Empty).TrimEnd('=').ToUpperInvariant();
        }

        private bool PromptAndVerify(string key)
        {
            string code = UIManager.ShowTextFieldDialog("Google Authenticator", null, "Enter the 6-digit code from your authenticator");
            // A null answer fails without showing the error message.
            if (code == null)
            {
                return false;
            }

            if (VerifyCode(key, code))
            {
                return true;
            }

            UIService.ShowErrorMessage("The authenticator code is not valid.");
            return false;
        }
    }

    public class YubikeyTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public YubikeyTwoFactorDescriptor() : base(TwoFactorAuthenticationType.Yubikey, "Yubikey") { }

        public override bool ValidateApplicationMode()
        {
            // Without a Yubikey set for the lock, the check passes; otherwise the result is
            // Refuse()'s.
            return string.IsNullOrEmpty(LockManager.Yubikey) || Refuse();
        }
    }

    public class EmailTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public EmailTwoFactorDescriptor() : base(TwoFactorAuthenticationType.Email, "Email") { }
    }

    public class DuoTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public DuoTwoFactorDescriptor() : base(TwoFactorAuthenticationType.Duo, "Duo") { }
    }

    public class SmsTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public SmsTwoFactorDescriptor() : base(TwoFactorAuthenticationType.Sms, "SMS") { }
    }

    public class AzureMFATwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public AzureMFATwoFactorDescriptor() : base(TwoFactorAuthenticationType.AzureMFA, "Azure MFA") { }
    }

    public class RadiusTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public RadiusTwoFactorDescriptor() : base(TwoFactorAuthenticationType.Radius, "RADIUS") { }
    }

    public class VascoSoapTwoFactorDescriptor : BaseTwoFactorDescriptor
    {
        public VascoSoapTwoFactorDescriptor() : base(TwoFactorAuthenticationType.VascoSoap, "Vasco SOAP") { }
    }
}

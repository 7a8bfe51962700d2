using System;
using System.Security.Cryptography;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>The outcome of a one-time password generation.</summary>
    public class OTPResult
    {
        public OTPResult(OTPResultStatus status, string code = null)
        {
            Status = status;
            Code = code;
        }

        public OTPResultStatus Status { get; }

        public string Code { get; }
    }

    /// <summary>
    /// Time-based one-time passwords (RFC 6238 over RFC 4226 HMAC codes) from the OTP settings of
    /// an entry: base32 key, time step in seconds, code size (digits) and hash algorithm.
    /// </summary>
    public static class OtpHelper
    {
        private const int DefaultTimeStep = 30;
        private const int DefaultDigits = 6;

        /// <summary>The code for the current time, or the status that prevented it.</summary>
        public static OTPResult Generate(OTPInfo otpInfo)
        {
            if (otpInfo == null)
            {
                return new OTPResult(OTPResultStatus.CredentialEntryNotFound);
            }

            return Generate(otpInfo.Key, otpInfo.TimeStep, FromOTPCodeSize(otpInfo.CodeSize), FromOTPHashAlgorithm(otpInfo.HashAlgorithm), DateTimeOffset.UtcNow);
        }

        /// <summary>
        /// The code for the entry's OTP settings; with prompt, settings that ask the user for the
        /// code show the prompt (an empty answer cancels).
        /// </summary>
        public static OTPResult Generate(Connection connection, bool resolveCredential, bool prompt)
        {
            var otpInfo = GetOTPInfo(connection, out var status, resolveCredential);
            if (otpInfo == null)
            {
                return new OTPResult(status);
            }

            if (otpInfo.NeedsPrompt)
            {
                if (!prompt)
                {
                    return new OTPResult(OTPResultStatus.UserCancelled);
                }

                string code = UIService.ShowLoginPassword(Properties.UIResources.gbOneTimePassword);
                return string.IsNullOrEmpty(code) ? new OTPResult(OTPResultStatus.UserCancelled) : new OTPResult(OTPResultStatus.Success, code);
            }

            return Generate(otpInfo);
        }

        public static OTPResult Generate(string base32Key, int timeStep, int digits, string hashAlgorithm, DateTimeOffset time)
        {
            byte[] key;
            try
            {
                key = FromBase32(base32Key);
            }
            catch (FormatException)
            {
                return new OTPResult(OTPResultStatus.EmptyKey);
            }

            if (key.Length == 0)
            {
                return new OTPResult(OTPResultStatus.EmptyKey);
            }

            try
            {
                long counter = time.ToUnixTimeSeconds() / (timeStep > 0 ? timeStep : DefaultTimeStep);
                return new OTPResult(OTPResultStatus.Success, Hotp(key, counter, digits > 0 ? digits : DefaultDigits, hashAlgorithm));
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
                return new OTPResult(OTPResultStatus.OTPGenerationError);
            }
        }

        /// <summary>
        /// The combine mode the entry inherits: the first parent folder whose mode is set; with
        /// none, it stays InheritFromSetting and the password is left as is.
        /// </summary>
        public static OTPCombineMode GetInheritedOTPCombineMode(Connection connection)
        {
            var parent = connection?.ParentLegacy;
            while (parent != null)
            {
                OTPCombineMode mode = parent.OTP.CombineMode;
                if (mode != OTPCombineMode.InheritFromSetting)
                {
                    return mode;
                }

                parent = parent.ParentLegacy;
            }

            return OTPCombineMode.InheritFromSetting;
        }

        /// <summary>
        /// The OTP settings of the entry: those resolved before, else the entry's own credential
        /// OTP settings. Null with CredentialEntryNotFound when it has none.
        /// </summary>
        public static OTPInfo GetOTPInfo(Connection connection, out OTPResultStatus status, bool resolveCredential)
        {
            status = OTPResultStatus.CredentialEntryNotFound;
            if (connection == null)
            {
                return null;
            }

            OTPInfo resolved = connection.OTP.ResolvedOTPInfo;
            if (resolved != null)
            {
                status = OTPResultStatus.Success;
                return resolved;
            }

            if (!resolveCredential && connection.ConnectionType != ConnectionType.Credential && connection.ConnectionType != ConnectionType.DataEntry)
            {
                return null;
            }

            string key = connection.Credentials.OTPKey;
            if (string.IsNullOrEmpty(key))
            {
                status = OTPResultStatus.EmptyKey;
                return null;
            }

            status = OTPResultStatus.Success;
            return new OTPInfo
            {
                Key = key,
                TimeStep = connection.Credentials.OTPTimeStep,
                CodeSize = connection.Credentials.OTPCodeSize,
                HashAlgorithm = connection.Credentials.OTPHashAlgorithm,
                QRCodeAccountName = connection.Credentials.OTPQRCodeAccountName,
                QRCodeApplicationName = connection.Credentials.OTPQRCodeApplicationName
            };
        }

        /// <summary>
        /// The OTP settings to use for the entry: the cached ones when given, else those of the
        /// entry. False when they cannot be read.
        /// </summary>
        public static bool TryResolveConnectionOTPInfo(Connection connection, out OTPInfo otpInfo, out OTPResultStatus status, OTPInfo cachedOTPInfo = null)
        {
            if (cachedOTPInfo != null)
            {
                otpInfo = cachedOTPInfo;
                status = OTPResultStatus.Success;
                return true;
            }

            otpInfo = GetOTPInfo(connection, out status, true);
            return status == OTPResultStatus.Success || status == OTPResultStatus.CredentialEntryNotFound;
        }

        /// <summary>The number of digits of a code size setting (6 when it is not 6 to 8).</summary>
        public static int FromOTPCodeSize(int codeSize)
        {
            return codeSize >= 6 && codeSize <= 8 ? codeSize : DefaultDigits;
        }

        /// <summary>The HMAC hash name of a hash algorithm setting: "SHA1", "SHA256" or "SHA512".</summary>
        public static string FromOTPHashAlgorithm(string hashAlgorithm)
        {
            string name = hashAlgorithm ?? string.Empty;
            if (name.IndexOf("512", StringComparison.Ordinal) >= 0) return "SHA512";
            if (name.IndexOf("256", StringComparison.Ordinal) >= 0) return "SHA256";
            return "SHA1";
        }

        private static string Hotp(byte[] key, long counter, int digits, string hashAlgorithm)
        {
            byte[] message = BitConverter.GetBytes(counter);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(message);
            }

            byte[] hash;
            switch (hashAlgorithm)
            {
                case "SHA512":
                    hash = HMACSHA512.HashData(key, message);
                    break;
                case "SHA256":
                    hash = HMACSHA256.HashData(key, message);
                    break;
                default:
                    hash = HMACSHA1.HashData(key, message);
                    break;
            }

            int offset = hash[hash.Length - 1] & 0x0F;
            int binary = ((hash[offset] & 0x7F) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
            int modulo = 1;
            for (int i = 0; i < digits; i++)
            {
                modulo *= 10;
            }

            return (binary % modulo).ToString().PadLeft(digits, '0');
        }

        private static byte[] FromBase32(string value)
        {
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567";
            string clean = (value ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty).TrimEnd('=').ToUpperInvariant();
            var output = new byte[clean.Length * 5 / 8];
            int buffer = 0;
            int bits = 0;
            int index = 0;

            foreach (char c in clean)
            {
                int digit = alphabet.IndexOf(c);
                if (digit < 0)
                {
                    throw new FormatException("Not a base32 key.");
                }

                buffer = (buffer << 5) | digit;
                bits += 5;
                if (bits >= 8)
                {
                    output[index++] = (byte)(buffer >> (bits - 8));
                    bits -= 8;
                }
            }

            return output;
        }
    }
}

using System.Security;

namespace Daldevel.Utils
{
    public static class SecretStringUtils
    {
        /// <summary>
        /// A read-only secure string holding the value; null stays null.
        /// </summary>
        public static SecureString ToSecretString(this string value)
        {
            return FromString(value);
        }

        /// <summary>
        /// A read-only secure string holding the value; null stays null.
        /// </summary>
        public static SecureString FromString(string value)
        {
            if (value == null)
            {
                return null;
            }

            var secure = value.ToSecureString();
            secure.MakeReadOnly();
            return secure;
        }
    }
}

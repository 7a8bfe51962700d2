// Stands in for PasswordManagerAccess.Common (the password-manager access library, served by no registry): storage and the refusal of sign-in.
using System;
using System.Collections.Generic;

namespace PasswordManagerAccess.Common
{
    /// <summary>Where a client keeps values between sign-ins (remembered devices, tokens).</summary>
    public interface ISecureStorage
    {
        string LoadString(string name);

        void StoreString(string name, string value);
    }

    /// <summary>
    /// Keeps values only as long as this object lives, so nothing survives to a later run.
    /// </summary>
    public class NullStorage : ISecureStorage
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public string LoadString(string name)
        {
            return values.TryGetValue(name, out var value) ? value : null;
        }

        public void StoreString(string name, string value)
        {
            if (value == null)
                values.Remove(name);
            else
                values[name] = value;
        }
    }

    /// <summary>
    /// Thrown when a vendor's sign-in is asked for: the vendor services are not reachable from
    /// this build, so every sign-in is refused.
    /// </summary>
    public class SignInUnavailableException : Exception
    {
        public SignInUnavailableException(string service)
            : base(service + " sign-in is not available here.")
        {
            Service = service;
        }

        public string Service { get; }
    }
}

/*
 * Holds an entry's passwords and sensitive values and encrypts or decrypts them in place with a
 * key the caller passes. PasswordFields and SensitiveFields list each secret as a getter/setter
 * pair. Transform runs an encrypt or decrypt over the non-empty ones. The ArePasswordsEncrypted
 * and AreSensitivesEncrypted flags keep a second call from encrypting cipher text again, and each
 * Encrypt and Decrypt method repeats itself on Children with the same key. HostPassword routes to
 * RDP, Terminal or a private field depending on ConnectionType, and SafePassword wraps it through
 * EntrySecret.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Kernel;
using Newtonsoft.Json;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The passwords and sensitive values of an entry, and their encryption with per-entry keys
    /// (a hub keeps an entry's passwords and sensitive values encrypted with keys of their own).
    /// </summary>
    public partial class Connection
    {
        /// <summary>The entry's password, clear text in memory.</summary>
        [XmlIgnore]
        [JsonIgnore]
        public string HostPassword { get => ConnectionType == ConnectionType.RDP ? RDP.Password : IsHostInTerminal ? Terminal.Password : hostPassword; set { if (ConnectionType == ConnectionType.RDP) RDP.Password = value; else if (IsHostInTerminal) Terminal.Password = value; else hostPassword = value; } }

        /// <summary>
        /// Backs HostPassword only for the types whose password is kept neither in RDP nor in
        /// Terminal.
        /// </summary>
        private string hostPassword;

        /// <summary>The stored form of HostPassword.</summary>
        public string SafePassword
        {
            // Reads through HostPassword, so the protected value follows the same per-type
            // routing.
            get => EntrySecret.Protect(HostPassword);
            // The unprotected value goes to the store chosen by the ConnectionType current at that
            // moment.
            set => HostPassword = EntrySecret.Unprotect(value);
        }

        /// <summary>The password a data source in clear-text password mode writes beside the encrypted one.</summary>
        public string ClearTextPassword { get; set; }

        /// <summary>The password of the entries of an old format, kept to seed the password history.</summary>
        public string OldPassword { get; set; }

        /// <summary>True while the passwords hold cipher text of EncryptPasswords.</summary>
        public bool ArePasswordsEncrypted { get; set; }

        /// <summary>True while the sensitive values hold cipher text of EncryptSensitives.</summary>
        public bool AreSensitivesEncrypted { get; set; }

        /// <summary>Sets the password where the entry keeps it; false when it is already that password.</summary>
        public bool SetPassword(string password)
        {
            // Credential entries keep their password in Credentials, not in HostPassword.
            // Returning false tells the caller nothing changed.
            if (IsCredentialType() || ConnectionType == ConnectionType.Credential)
            {
                if (Credentials.Password == password)
                {
                    return false;
                }

                Credentials.Password = password;
                return true;
            }

            // This is plain string equality, so null and "" count as different: setting "" over
            // null returns true.
            if (HostPassword == password)
            {
                return false;
            }

            HostPassword = password;
            return true;
        }

        public void ClearPasswordHistory()
        {
            // Sets an empty array rather than null. PasswordFields also accepts a null history.
            MetaInformation.PasswordHistory = new PasswordHistory[0];
        }

        public bool IsAnyPasswordEncrypted()
        {
            // Needs both the flag and at least one non-empty field, so an entry flagged as
            // encrypted but holding no passwords reports false.
            return ArePasswordsEncrypted && PasswordFields().Any(f => !string.IsNullOrEmpty(f.Get()));
        }

        public bool IsAnySensitiveEncrypted()
        {
            return AreSensitivesEncrypted && SensitiveFields().Any(f => !string.IsNullOrEmpty(f.Get()));
        }

        /// <summary>Encrypts the passwords (and the password history) with the key; the sub-connections' too.</summary>
        public void EncryptPasswords(byte[] key)
        {
            // When the flag is already set, the method returns before the loop, so the children
            // are not visited either.
            if (ArePasswordsEncrypted)
            {
                return;
            }

            // Only non-empty values are encrypted (see Transform), so empty passwords stay empty.
            Transform(PasswordFields(), v => v.EncryptWithKeyAsBase64String(key));
            ArePasswordsEncrypted = true;
            foreach (var child in Children)
            {
                child.EncryptPasswords(key);
            }
        }

        /// <summary>
        /// Decrypts the passwords; with ForceResolveSensitives set, the sensitive values too
        /// (else they stay encrypted until DecryptSensitives).
        /// </summary>
        public void DecryptPasswords(byte[] passwordKey, byte[] sensitiveKey)
        {
            // Unlike encryption, children are still visited when this entry's passwords are
            // already clear.
            if (ArePasswordsEncrypted)
            {
                Transform(PasswordFields(), v => v.DecryptWithKeyAsUtf8String(passwordKey));
                ArePasswordsEncrypted = false;
            }

            // A null sensitiveKey leaves the sensitive values encrypted even with
            // ForceResolveSensitives set.
            if (ForceResolveSensitives && AreSensitivesEncrypted && sensitiveKey != null)
            {
                DecryptSensitives(sensitiveKey);
            }

            // Each child gets both keys, and its own flags decide what it decrypts.
            foreach (var child in Children)
            {
                child.DecryptPasswords(passwordKey, sensitiveKey);
            }
        }

        public void EncryptSensitives(byte[] key)
        {
            if (AreSensitivesEncrypted)
            {
                return;
            }

            // Works like EncryptPasswords: check the flag, transform the non-empty values, set the
            // flag, then do the same for the children.
            Transform(SensitiveFields(), v => v.EncryptWithKeyAsBase64String(key));
            AreSensitivesEncrypted = true;
            foreach (var child in Children)
            {
                child.EncryptSensitives(key);
            }
        }

        public void DecryptSensitives(byte[] key)
        {
            if (AreSensitivesEncrypted)
            {
                // Reverses EncryptSensitives field by field, so it needs the same key that was
                // used to encrypt. The flag is cleared only after the last field.
                Transform(SensitiveFields(), v => v.DecryptWithKeyAsUtf8String(key));
                AreSensitivesEncrypted = false;
            }

            foreach (var child in Children)
            {
                child.DecryptSensitives(key);
            }
        }

        /// <summary>
        /// Writes each result back through the field's setter. Null and empty values are skipped,
        /// so transform is never called with them.
        /// </summary>
        private static void Transform(IEnumerable<SecretField> fields, Func<string, string> transform)
        {
            foreach (var field in fields)
            {
                var value = field.Get();
                if (!string.IsNullOrEmpty(value))
                {
                    field.Set(transform(value));
                }
            }
        }

        /// <summary>Every password the entry holds.</summary>
        private IEnumerable<SecretField> PasswordFields()
        {
            // Reads the backing field, not HostPassword, so the RDP and Terminal passwords listed
            // below are transformed once, not twice, for RDP and terminal entries.
            yield return new SecretField(() => hostPassword, v => hostPassword = v);
            yield return new SecretField(() => ClearTextPassword, v => ClearTextPassword = v);
            yield return new SecretField(() => OldPassword, v => OldPassword = v);
            yield return new SecretField(() => RDP.Password, v => RDP.Password = v);
            yield return new SecretField(() => RDP.GatewayPassword, v => RDP.GatewayPassword = v);
            yield return new SecretField(() => Web.WebBrowserPassword, v => Web.WebBrowserPassword = v);
            yield return new SecretField(() => Terminal.Password, v => Terminal.Password = v);
            yield return new SecretField(() => Terminal.ProxyPassword, v => Terminal.ProxyPassword = v);
            yield return new SecretField(() => TerminalMac.Password, v => TerminalMac.Password = v);
            yield return new SecretField(() => ITerm.Password, v => ITerm.Password = v);
            yield return new SecretField(() => Putty.Password, v => Putty.Password = v);
            yield return new SecretField(() => Putty.ProxyPassword, v => Putty.ProxyPassword = v);
            yield return new SecretField(() => Credentials.Password, v => Credentials.Password = v);

            // A null history or password list yields no fields. Each item gets a pair bound to
            // that item, so the setter writes into the array's own object.
            foreach (var history in MetaInformation.PasswordHistory ?? new PasswordHistory[0])
            {
                var item = history;
                yield return new SecretField(() => item.Password, v => item.Password = v);
            }

            foreach (var item in Credentials.PasswordList ?? new PasswordListItem[0])
            {
                var listItem = item;
                yield return new SecretField(() => listItem.Password, v => listItem.Password = v);
            }
        }

        /// <summary>The sensitive values: notes, keys, pass phrases, hidden custom fields.</summary>
        private IEnumerable<SecretField> SensitiveFields()
        {
            // Kept apart from PasswordFields so the two sets can use different keys (see
            // DecryptPasswords).
            yield return new SecretField(() => DataEntry.ClearTextSecureNote, v => DataEntry.ClearTextSecureNote = v);
            yield return new SecretField(() => Credentials.PrivateKeyData, v => Credentials.PrivateKeyData = v);
            yield return new SecretField(() => Credentials.PrivateKeyPassPhrase, v => Credentials.PrivateKeyPassPhrase = v);
            yield return new SecretField(() => Credentials.PrivateKeyOverridePassword, v => Credentials.PrivateKeyOverridePassword = v);
            yield return new SecretField(() => Credentials.OTPKey, v => Credentials.OTPKey = v);
            yield return new SecretField(() => Credentials.ClearTextConnectionString, v => Credentials.ClearTextConnectionString = v);
            yield return new SecretField(() => Terminal.PrivateKeyPassPhrase, v => Terminal.PrivateKeyPassPhrase = v);
            yield return new SecretField(() => Terminal.SSHGatewayPrivateKeyPassPhrase, v => Terminal.SSHGatewayPrivateKeyPassPhrase = v);
            yield return new SecretField(() => ITerm.PrivateKeyPassPhrase, v => ITerm.PrivateKeyPassPhrase = v);
            yield return new SecretField(() => OTP.Key, v => OTP.Key = v);

            foreach (var field in MetaInformation.CustomFieldEntities ?? new CustomFieldEntity[0])
            {
                var entity = field;
                // Only custom fields marked hidden count as sensitive, and visible ones stay clear
                // text. Changing CustomFieldHidden between encrypting and decrypting changes which
                // values are transformed.
                if (entity.CustomFieldHidden)
                {
                    yield return new SecretField(() => entity.CustomFieldValue, v => entity.CustomFieldValue = v);
                }
            }
        }

        /// <summary>
        /// A getter/setter pair over one secret, so Transform can rewrite values held in different
        /// sub-objects and arrays the same way.
        /// </summary>
        private sealed class SecretField
        {
            public SecretField(Func<string> get, Action<string> set)
            {
                Get = get;
                Set = set;
            }

            public Func<string> Get { get; }

            public Action<string> Set { get; }
        }
    }
}

/*
 * Creates, seals and opens item secrets with keys held in memory. Login fills Keys with the user's
 * private key, and DecryptDataRight uses it to open a right key into an item's private key, with
 * which Open yields the plain value. EncryptContainerItem and EncryptRightKeysAndReturn work the
 * other way: they give an item a fresh key pair and seal its private key for every legitimate that
 * has a public key. Seal and Open must stay in step, because Open locates the IV and cipher only
 * from the RSA key size and a 16-byte IV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using PsrApi.Data;
using PsrApi.Data.Enums;
using PsrApi.Internals.EncryptionHelpers;

namespace PsrApi.Managers
{
    /// <summary>
    /// Secrets are sealed for an RSA public key: RSA-OAEP(SHA-256) of a fresh AES key, the IV, then
    /// PsrAes of the data. Each password item has its own key pair; a legitimate's right key is
    /// the item's private key sealed for the legitimate's public key.
    /// </summary>
    public class UserKeyManager : BaseManager
    {
        public class UserKey
        {
            public Guid Id { get; set; }
            public byte[] PrivateKey { get; set; }
        }

        private readonly RightManager _rightManager;

        /// <summary>
        /// Private keys this session can open rights with, matched by legitimate id. The list is
        /// empty until login and cleared on logout.
        /// </summary>
        internal List<UserKey> Keys { get; } = new List<UserKey>();

        internal UserKeyManager(PsrApi psrApi, RightManager rightManager) : base(psrApi)
        {
            _rightManager = rightManager;
        }

        /// <summary>
        /// Gives the item a new key pair and its value encrypted; returns the private key, or null
        /// when there is no plain text (the item keeps its value).
        /// </summary>
        public byte[] EncryptContainerItem(PsrContainerItem item, string plaintext)
        {
            if (plaintext == null) return null;
            // The new pair replaces the item's public key. The private key is returned, not stored
            // on the item, so the caller has to hand it on, for example through
            // EncryptRightKeysAndReturn.
            using (var rsa = RSA.Create(2048))
            {
                item.PublicKey = rsa.ExportSubjectPublicKeyInfo();
                item.Value = Convert.ToBase64String(Seal(Encoding.UTF8.GetBytes(plaintext), item.PublicKey));
                return rsa.ExportPkcs8PrivateKey();
            }
        }

        public async Task<string> DecryptContainerItem(PsrContainerItem item, string reason)
        {
            // An item without its value is fetched again together with its secret, and reason is
            // passed to the server.
            if (item.Value == null)
            {
                item = await _psrApi.ServiceClient.GetContainerItemWithSecretValue(item.Id, reason);
            }
            // Tries each key in turn and asks the server for that legitimate's read right. The
            // first right key that opens gives the item's private key.
            foreach (var key in Keys)
            {
                var privateKey = DecryptDataRight(await _rightManager.GetLegitimateDataRight(item.Id, key.Id, PsrRights.RightRead));
                if (privateKey != null)
                {
                    return Encoding.UTF8.GetString(Open(Convert.FromBase64String(item.Value), privateKey));
                }
            }
            // Reached when Keys is empty or no key yields a right key that opens.
            throw new PsrApiException(PsrApiExceptionCode.RightInsufficientRight);
        }

        public async Task<IEnumerable<(Guid, Guid, byte[])>> EncryptRightKeysAndReturn(PsrContainerItem item, byte[] privateKey)
        {
            var rights = await _rightManager.GetLegitimateDataRights(item.Id, false, false);
            // Legitimates without a public key get no tuple. ToList seals every key once, here,
            // instead of on each enumeration.
            return rights.Where(r => r.LegitimatePublicKey != null)
                .Select(r => (item.Id, r.LegitimateId, EncryptDataRightKey(privateKey, r.LegitimatePublicKey))).ToList();
        }

        public byte[] EncryptDataRightKey(byte[] rightKey, byte[] publicKey)
        {
            // A null right key gives null instead of being sealed.
            return rightKey == null ? null : Seal(rightKey, publicKey);
        }

        public byte[] DecryptDataRight(PsrDataRight right)
        {
            // A null right, or a right for a legitimate that has no key here, gives null.
            var key = Keys.FirstOrDefault(k => k.Id == right?.LegitimateId);
            return right?.RightKey == null || key == null ? null : Open(right.RightKey, key.PrivateKey);
        }

        public async Task<byte[]> DecryptDataRightWithSeal(PsrData data, PsrDataRight right)
        {
            // Needs a right with SealId set and a logged-in CurrentUser. The seal's private key
            // arrives sealed for the user and is opened with the user's own key, and that seal key
            // then opens the right key.
            var sealKey = await _psrApi.ServiceClient.GetSealKey(right.SealId.Value, _psrApi.CurrentUser.Id);
            var sealPrivateKey = DecryptDataRight(new PsrDataRight { LegitimateId = _psrApi.CurrentUser.Id, RightKey = sealKey?.PrivateKey });
            return sealPrivateKey == null || right.RightKey == null ? null : Open(right.RightKey, sealPrivateKey);
        }

        internal static byte[] Seal(byte[] data, byte[] publicKey)
        {
            using (var rsa = RSA.Create())
            {
                rsa.ImportSubjectPublicKeyInfo(publicKey, out _);
                var key = RandomNumberGenerator.GetBytes(32);
                var aes = new PsrAes(key);
                // A fresh 32-byte AES key is made on each call. For a 2048-bit public key the
                // result is 256 bytes of RSA-OAEP ciphertext, then the IV, then the AES
                // ciphertext.
                return rsa.Encrypt(key, RSAEncryptionPadding.OaepSHA256).Concat(aes.Iv).Concat(aes.Encrypt(data)).ToArray();
            }
        }

        internal static byte[] Open(byte[] sealedData, byte[] privateKey)
        {
            using (var rsa = RSA.Create())
            {
                rsa.ImportPkcs8PrivateKey(privateKey, out _);
                // The key size in bytes marks where the RSA block ends; 2048 bits gives 256. The
                // next 16 bytes are read as the IV and the rest as cipher. A wrong private key
                // makes Decrypt throw a CryptographicException.
                var n = rsa.KeySize / 8;
                var key = rsa.Decrypt(sealedData.AsSpan(0, n).ToArray(), RSAEncryptionPadding.OaepSHA256);
                return new PsrAes(key, sealedData.AsSpan(n, 16).ToArray()).Decrypt(sealedData.AsSpan(n + 16).ToArray());
            }
        }
    }
}

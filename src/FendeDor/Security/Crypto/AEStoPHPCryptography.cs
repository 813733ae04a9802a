/*
 * Encrypts and decrypts text with a key and IV held on the instance. Both must be set before
 * Encrypt or Decrypt, through the string constructor, the properties or GenerateRandomKeys.
 * CreateAes copies them into a fresh Aes object for every call.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace FendeDor.Security.Crypto
{
    /// <summary>
    /// AES-256-CBC with PKCS7 padding over UTF-8 text, as PHP's openssl_encrypt does it; the
    /// ciphertext travels as URL-safe base64.
    /// </summary>
    public class AEStoPHPCryptography
    {
        public byte[] EncryptionKey { get; set; }

        public byte[] EncryptionIV { get; set; }

        public AEStoPHPCryptography()
        {
        }

        /// <param name="key">Base64 of the 32-byte key</param>
        /// <param name="iv">Base64 of the 16-byte IV</param>
        public AEStoPHPCryptography(string key, string iv)
        {
            EncryptionKey = Convert.FromBase64String(key);
            EncryptionIV = Convert.FromBase64String(iv);
        }

        public void GenerateRandomKeys()
        {
            // Each call makes new arrays, so arrays read from the properties earlier keep their
            // old bytes.
            EncryptionKey = new byte[32];
            EncryptionIV = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(EncryptionKey);
                random.GetBytes(EncryptionIV);
            }
        }

        public string Encrypt(string plainText)
        {
            using (var aes = CreateAes())
            using (var encryptor = aes.CreateEncryptor())
            {
                // PKCS7 always adds padding: 10 UTF-8 bytes become 16 cipher bytes, and exactly 16
                // become 32.
                var plain = Encoding.UTF8.GetBytes(plainText);
                return Utility.ToUrlSafeBase64(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public string Decrypt(string cipherText)
        {
            using (var aes = CreateAes())
            using (var decryptor = aes.CreateDecryptor())
            {
                // Surrounding whitespace is trimmed before decoding; a wrong key or IV usually
                // shows up as a CryptographicException when the padding is checked.
                var cipher = Utility.FromUrlSafeBase64(cipherText.Trim());
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        private Aes CreateAes()
        {
            var aes = Aes.Create();
            aes.KeySize = 256;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // The key's length, not the KeySize set above, decides the AES variant: a 16-byte key
            // turns this into AES-128.
            aes.Key = EncryptionKey;
            aes.IV = EncryptionIV;
            return aes;
        }
    }
}

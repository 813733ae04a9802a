/*
 * Checks the AES and RSA helpers used for server traffic against standard tools, not only against
 * themselves. AES output is compared with openssl output for fixed keys, and random keys are
 * checked for size and round trip. RSA output is decrypted with BouncyCastle using the test
 * server's private key.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using FendeDor.Security.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Xunit;

namespace FendeDor.Tests
{
    public class CryptoTests
    {
        // printf 'Ciao CalmeRia, però è già tardi' | openssl enc -aes-256-cbc -K <hex key> -iv <hex iv> -base64
        private const string OpensslCipher = "elSnikC1Bp2yxkZhuMSOjtpIJ2th71rJ-gGwOXI5b5xsyqk3T4tsH6yQi6h8kEUk";
        private const string Plain = "Ciao CalmeRia, però è già tardi";

        /// <summary>
        /// Keys are passed as Base64 of ASCII text. The 32 characters give a 32-byte AES-256 key
        /// and the 16 characters give the 16-byte IV.
        /// </summary>
        private static AEStoPHPCryptography KnownAes() => new AEStoPHPCryptography(
            System.Convert.ToBase64String(Encoding.ASCII.GetBytes("0123456789abcdef0123456789abcdef")),
            System.Convert.ToBase64String(Encoding.ASCII.GetBytes("abcdef9876543210")));

        [Fact]
        public void AesMatchesOpensslBothWays()
        {
            var aes = KnownAes();
            Assert.Equal(OpensslCipher, aes.Encrypt(Plain));
            Assert.Equal(Plain, aes.Decrypt(OpensslCipher));
        }

        [Fact]
        public void AesRandomKeysRoundTripAndRefuseAnotherKey()
        {
            var aes = new AEStoPHPCryptography();
            aes.GenerateRandomKeys();
            // A generated key has the AES-256 length of 32 bytes, and the IV has the 16-byte block
            // size.
            Assert.Equal(32, aes.EncryptionKey.Length);
            Assert.Equal(16, aes.EncryptionIV.Length);
            var cipher = aes.Encrypt("AES OK");
            Assert.Equal("AES OK", aes.Decrypt(cipher));
            // Decrypting with another key and IV is expected to end in a CryptographicException,
            // the usual result of the CBC padding check failing, rather than in wrong text.
            Assert.ThrowsAny<CryptographicException>(() => KnownAes().Decrypt(cipher));
        }

        [Fact]
        public void RsaEncryptsForTheCertificatesPrivateKey()
        {
            var rsa = new RSAtoPHPCryptography();
            rsa.LoadCertificateFromString(File.ReadAllText(TestPaths.ServerFile("server.crt")));
            var secret = Encoding.ASCII.GetBytes("0123456789abcdef0123456789abcdef");

            var cipher = rsa.Encrypt(secret);

            // The private key is read from PEM and applied through PKCS#1 v1.5 decoding. The bytes
            // match only if the helper encrypts with that same padding.
            var key = (ICipherParameters)new PemReader(new StringReader(File.ReadAllText(TestPaths.ServerFile("server.key")))).ReadObject();
            var engine = new Pkcs1Encoding(new RsaEngine());
            engine.Init(false, key);
            Assert.Equal(secret, engine.ProcessBlock(cipher, 0, cipher.Length));
        }

        [Fact]
        public void RsaRefusesTextWithoutCertificate()
        {
            // Loading a string that holds no certificate must raise a CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => new RSAtoPHPCryptography().LoadCertificateFromString("AES OK"));
        }
    }
}

using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace FendeDor.Security.Crypto
{
    /// <summary>
    /// RSA with PKCS#1 v1.5 padding under the public key of the server's X.509 certificate, which
    /// PHP's openssl_private_decrypt reads back.
    /// </summary>
    public class RSAtoPHPCryptography
    {
        private X509Certificate2 certificate;

        /// <summary>Loads a certificate in PEM ("-----BEGIN CERTIFICATE-----" ...).</summary>
        public void LoadCertificateFromString(string pem)
        {
            const string begin = "-----BEGIN CERTIFICATE-----", end = "-----END CERTIFICATE-----";
            int start = pem.IndexOf(begin, StringComparison.Ordinal);
            int stop = pem.IndexOf(end, StringComparison.Ordinal);
            if (start < 0 || stop < start)
                throw new CryptographicException("No PEM certificate found.");
            start += begin.Length;
            certificate = new X509Certificate2(Convert.FromBase64String(pem.Substring(start, stop - start).Trim()));
        }

        public byte[] Encrypt(byte[] data)
        {
            var rsa = (RSA)certificate.PublicKey.Key;
            return rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1);
        }
    }
}

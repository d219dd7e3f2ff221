using System;
using System.Security.Cryptography;
using System.Text;
using WELRENEX.Models;

namespace WELRENEX.Core
{
    /// <summary>
    /// Checks the licence server's RSA signature (SHA-256, PKCS#1 v1.5) over the raw payload text.
    /// </summary>
    public static class LicenseVerifier
    {
        /// <summary>
        /// The licence server's public key as RSA XML. The key belongs to the server, which this
        /// project does not have, so none is shipped and no reply verifies.
        /// </summary>
        private const string PublicKeyXml = "";

        /// <summary>
        /// False for a null reply, no key, bad Base64, a wrong signature or any other failure.
        /// </summary>
        public static bool Verify(CLicenseResponse AResponse)
        {
            if (AResponse == null || string.IsNullOrEmpty(PublicKeyXml))
                return false;
            try
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(PublicKeyXml);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(AResponse.payload), "SHA256", Convert.FromBase64String(AResponse.signature));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

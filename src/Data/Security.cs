using System;
using System.Security.Cryptography;
using System.Text;

namespace Garralor.Kiosk.Data
{
    /// <summary>
    /// The settings keep the PIN AES-encrypted, in Base64, with the key and IV below.
    /// </summary>
    public static class Security
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Garralor.Kiosk.Data.Security.Key");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("Garralor.Kiosk.I");

        public static string Decrypt(string cipherText)
        {
            byte[] cipher = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, IV))
            {
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}

/*
 * Converts strings to Base64 DES ciphertext and back, using one static key that the static
 * constructor loads before either method first runs. Both methods signal failure by returning an
 * empty string and putting the exception message in the shared static errorMsg, which any success
 * resets to empty. Callers must read errorMsg right after a call, because the next call overwrites
 * it.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace TA.Core.Security
{
    public class SecurityManager
    {
        private static byte[] key;
        internal static string errorMsg;

        public static string Encrypt(string plainText)
        {
            try
            {
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = key;
                provider.Mode = CipherMode.ECB;
                provider.Padding = PaddingMode.PKCS7;
                ICryptoTransform encryptor = provider.CreateEncryptor();
                // PKCS7 pads to the 8-byte DES block, so 5 input bytes become 8 and 8 become 16
                // (24 Base64 characters). Even an empty string yields one block, so an empty
                // result from Encrypt means failure.
                byte[] encryptedBytes = encryptor.TransformFinalBlock(
                    plainTextBytes, 0, plainTextBytes.Length);
                provider.Clear();
                errorMsg = "";
                return Convert.ToBase64String(encryptedBytes, 0, encryptedBytes.Length);
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
            }
            return "";
        }

        public static string Decrypt(string cipherText)
        {
            try
            {
                byte[] encryptedBytes = Convert.FromBase64String(cipherText);
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = key;
                provider.Mode = CipherMode.ECB;
                provider.Padding = PaddingMode.PKCS7;
                ICryptoTransform decryptor = provider.CreateDecryptor();
                byte[] decryptedBytes = decryptor.TransformFinalBlock(
                    encryptedBytes, 0, encryptedBytes.Length);
                provider.Clear();
                errorMsg = "";
                return Encoding.UTF8.GetString(decryptedBytes);
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
            }
            return "";
        }
        
        static SecurityManager()
        {
            key = Encoding.ASCII.GetBytes("KEY_HERE");
            errorMsg = "";
        }
    }
}

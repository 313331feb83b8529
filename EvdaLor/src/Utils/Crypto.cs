/*
 * Extension methods turn strings and ints into Base64 ciphertext and back. If NativeCrypto is set,
 * each method hands the text to it. Otherwise each call derives an AES-CBC key with PKCS7 padding
 * from the device id, salted with the device model, and runs it through PCLCrypto. A value
 * therefore decrypts only where the same NativeCrypto choice and device values are in effect as
 * when it was encrypted. The string-taking methods return null for null input.
 */
using System;
using System.Linq;
using System.Text;
using PCLCrypto;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    internal static class Crypto
    {
        /// <summary>
        /// When set, it takes over every method here, including the int ones, which pass it the
        /// number's text.
        /// </summary>
        public static ICrypto NativeCrypto { get; set; }

        public static string Encrypt(this string plainString)
        {
            if (plainString == null)
            {
                return null;
            }

            if (NativeCrypto != null)
            {
                return NativeCrypto.Encrypt(plainString);
            }

            // The key is rebuilt on every call from the same device values, so repeated calls on
            // one device get the same key.
            var key = GetKey(App.DeviceInfo.Id, GetSalt(App.DeviceInfo.Model));
            var bytesToEncrypt = Encoding.UTF8.GetBytes(plainString);
            var bytesEncrypted = WinRTCrypto.CryptographicEngine.Encrypt(key, bytesToEncrypt);
            var base64Encrypted = Convert.ToBase64String(bytesEncrypted);

            return base64Encrypted;
        }

        public static string DecryptString(this string encryptedString)
        {
            if (encryptedString == null)
            {
                return null;
            }

            if (NativeCrypto != null)
            {
                return NativeCrypto.Decrypt(encryptedString);
            }

            var key = GetKey(App.DeviceInfo.Id, GetSalt(App.DeviceInfo.Model));
            // Input must be Base64 like Encrypt's output; other text makes FromBase64String throw.
            var bytesToDecrypt = Convert.FromBase64String(encryptedString);
            var bytesDecrypted = WinRTCrypto.CryptographicEngine.Decrypt(key, bytesToDecrypt);

            return Encoding.UTF8.GetString(bytesDecrypted, 0, bytesDecrypted.Length);
        }

        /// <summary>
        /// Encrypts the number's ToString text so DecryptInt can parse it back; an int cannot be
        /// null, so there is no null check.
        /// </summary>
        public static string Encrypt(this int value) 
        {
            if (NativeCrypto != null)
            {
                return NativeCrypto.Encrypt(value.ToString());
            }

            var key = GetKey(App.DeviceInfo.Id, GetSalt(App.DeviceInfo.Model));
            var bytesToEncrypt = Encoding.UTF8.GetBytes(value.ToString());
            var bytesEncrypted = WinRTCrypto.CryptographicEngine.Encrypt(key, bytesToEncrypt);
            var base64Encrypted = Convert.ToBase64String(bytesEncrypted);

            return base64Encrypted;
        }

        public static int? DecryptInt(this string encryptedString)
        {
            if (encryptedString == null)
            {
                return null;
            }

            string str;
            if (NativeCrypto != null)
            {
                str = NativeCrypto.Decrypt(encryptedString);
            }
            else
            {
                var key = GetKey(App.DeviceInfo.Id, GetSalt(App.DeviceInfo.Model));
                var bytesToDecrypt = Convert.FromBase64String(encryptedString);
                var bytesDecrypted = WinRTCrypto.CryptographicEngine.Decrypt(key, bytesToDecrypt);
                str = Encoding.UTF8.GetString(bytesDecrypted, 0, bytesDecrypted.Length);
            }

            int val;
            // Text that does not parse as an int, such as a string encrypted with the string
            // Encrypt, gives null instead of throwing.
            if (!int.TryParse(str, out val))
            {
                return null;
            }

            return val;
        }

        private static ICryptographicKey GetKey(string password, byte[] salt)
        {
            // 1000 iterations yield 32 bytes of key material, which AES takes as a 256-bit key.
            var keyMaterial = PCLCrypto.NetFxCrypto.DeriveBytes.GetBytes(password, salt, 1000, 32);

            return WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7).CreateSymmetricKey(keyMaterial);
        }

        private static byte[] GetSalt(string deviceModel)
        {
            if (string.IsNullOrWhiteSpace(deviceModel))
            {
                deviceModel = "mobile_device";
            }

            var bytes = Encoding.UTF8.GetBytes(deviceModel).ToList();
            // Pads with zero bytes up to 8: a model whose UTF-8 form is 2 bytes gets 6 zeros
            // appended, while longer models are used whole.
            while (bytes.Count < 8)
            {
                bytes.Add(0);
            }

            return bytes.ToArray();
        }
    }
}
